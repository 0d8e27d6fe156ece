using System;
using IxleVel;
using Xunit;

namespace OfflineAPI.Tests
{
    public class IxleVelTests
    {
        [Fact]
        public void TextEncryptThenTextDecryptGivesTheTextBack()
        {
            string text = "A service password that spans several AES blocks: P@ssw0rd-1234567890";
            string cipher = new Encryption().TextEncrypt(text);

            Assert.NotEqual(text, cipher);
            Assert.Equal(text, new Decryption().TextDecrypt(cipher));
        }
        [Fact]
        public void SecondLayerUsesTheCurrentKeyWhoseEndDateIsOpen()
        {
            ARCOSEncryptionDecryption level = new ARCOSEncryptionDecryption("", 2);
            level.UDEKList.Add(new UDEKStorage { udek1 = level.EncryptText("first half", "", 1, null, null), udek2 = level.EncryptText("second half", "", 1, null, null), StartDate = new DateTime(2026, 1, 1), EndDate = null });
            DateTime on = new DateTime(2026, 6, 1);

            string cipher = level.EncryptText("secret", "", 2, on, null);
            Assert.NotEqual(level.EncryptText("secret", "", 1, on, null), cipher);
            Assert.Equal("secret", level.DecryptText(cipher, "", 2, on, null));
        }
        [Fact]
        public void IsCanDecryptTextIsTrueOnlyForTextThatDecrypts()
        {
            string cipher;
            using (System.Security.Cryptography.Aes aes = System.Security.Cryptography.Aes.Create())
            using (System.Security.Cryptography.ICryptoTransform encryptor = aes.CreateEncryptor(System.Text.Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_KEY_PLACEHOLDER_"), System.Text.Encoding.ASCII.GetBytes("IV_PLACEHOLDER__")))
            {
                byte[] plain = System.Text.Encoding.Unicode.GetBytes("secret");
                cipher = Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }

            Assert.True(new EncryptionDecryption("").IsCanDecryptText(cipher));
            Assert.False(new EncryptionDecryption("").IsCanDecryptText("not encrypted"));
        }
    }
}
