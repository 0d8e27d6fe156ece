using System;
using System.IO;
using DraraRel;
using IxleVel;
using Xunit;

namespace Desktop.Tests
{
    public class ConnectionParamTests
    {
        [Fact]
        public void ReadsTheEncryptedSettingFile()
        {
            EncryptionDecryption_F enc = new EncryptionDecryption_F();
            string appPath = Path.Combine(Path.GetTempPath(), "dbsetting-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(appPath, "DBSetting"));
            string user = enc.Encrypt_F("sa_test");
            File.WriteAllLines(Path.Combine(appPath, "DBSetting", "dbsetting.ini"), new[]
            {
                "[DBSetting]",
                "ServerIP=" + enc.Encrypt_F("127.0.0.1"),
                "ServerPort=" + enc.Encrypt_F("14330"),
                "ServerName=" + enc.Encrypt_F("localhost"),
                "UserName=" + user,
                "UserPassword=" + enc.Encrypt_F("pw"),
                "UseFallBackServer=" + enc.Encrypt_F("True"),
                "ServerIPFallbackServer=" + enc.Encrypt_F("127.0.0.2"),
                "PrimaryDatabase=" + enc.Encrypt_F("PAMDB"),
            });

            try
            {
                Assert.True(ConnectionParam.GetDBServerDetails_INI(appPath));
                Assert.Equal("127.0.0.1", ConnectionParam.ServerIP);
                Assert.Equal("14330", ConnectionParam.ServerPort);
                Assert.Equal("localhost", ConnectionParam.DataSource);
                Assert.Equal(user, ConnectionParam.UserName); // kept encrypted, as read
                Assert.True(ConnectionParam.IsFallBackServerAvailable);
                Assert.Equal("127.0.0.2", ConnectionParam.ServerIPFallBack);
                Assert.False(ConnectionParam.IsDRServerAvailable);
                Assert.Equal("PAMDB", ConnectionParam.DataBaseName);

                Assert.False(ConnectionParam.GetDBServerDetails_INI(appPath + "-missing"));
            }
            finally
            {
                Directory.Delete(appPath, true);
            }
        }
    }
}
