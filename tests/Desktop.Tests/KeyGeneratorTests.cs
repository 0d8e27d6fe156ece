using System;
using NormeDex;
using Xunit;

namespace Desktop.Tests
{
    public class KeyGeneratorTests
    {
        // An identifier and dates made up for the test; nothing in the code checks keys against them.
        [Theory]
        [InlineData(15, 3, 2031, 20, 6, 2031)]
        [InlineData(1, 1, 2031, 5, 1, 2031)]
        [InlineData(1, 1, 2031, 1, 2, 2031)]
        public void MakePasswordBreaksBackToTheDates(int d1, int m1, int y1, int d2, int m2, int y2)
        {
            KeyGenerator generator = new KeyGenerator("246813579");
            DateTime from = new DateTime(y1, m1, d1), to = new DateTime(y2, m2, d2);

            string key = generator.MakePassword(from, to);

            Assert.Equal(25, key.Length);
            Assert.Equal(from.ToString("ddMMyyyy") + "--" + to.ToString("ddMMyyyy"), generator.BreakPassword("246813579", key));
            Assert.Equal(from.ToString("ddMMyyyy"), generator.BreakPasswordFrom(key));
            Assert.Equal(to.ToString("ddMMyyyy"), generator.BreakPasswordTo(key));
        }

        [Fact]
        public void IdentifierMustHaveNineCharacters()
        {
            Assert.Throws<ArgumentException>(() => new KeyGenerator("12345").MakePassword(DateTime.Today, DateTime.Today));
        }
    }
}
