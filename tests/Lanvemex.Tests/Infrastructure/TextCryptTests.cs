using System;
using System.Security.Cryptography;
using Lanvemex.Components.Infrastructure;
using Xunit;

namespace Lanvemex.Tests.Infrastructure
{
    public class TextCryptTests
    {
        [Fact]
        public void PlaceholderKeyIsRefusedAsAWeakKey()
        {
            Assert.Throws<CryptographicException>(() => TextCrypt.Encrypt("text"));
            Assert.Throws<CryptographicException>(() => TextCryptLow.Decrypt("AAAAAAAAAAA="));
            Assert.Throws<FormatException>(() => TextCrypt.Decrypt("not base64!"));
        }
    }
}
