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
    }
}
