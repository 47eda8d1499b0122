/*
 * Tests that Encrypter gives a fixed cipher text for the same input, decrypts round trips back to
 * the original text, and raises exceptions for malformed input.
 */
using System;
using System.Security.Cryptography;
using AppServices;
using Xunit;

namespace Security.Tests
{
    public class EncrypterTests
    {
        [Fact]
        public void EncryptStringGivesKnownCipherText()
        {
            Assert.Equal("FArxn68zryw=", Encrypter.EncryptString("hello"));
        }

        [Fact]
        public void DecryptStringGivesBackClearText()
        {
            Assert.Equal("hello", Encrypter.DecryptString("FArxn68zryw="));
            // Round trips also cover non-ASCII characters and the empty string.
            foreach (string text in new[] { "Contraseña €", "" })
            {
                Assert.Equal(text, Encrypter.DecryptString(Encrypter.EncryptString(text)));
            }
        }

        [Fact]
        public void DecryptStringRejectsBadInput()
        {
            // Text that is not valid Base64 fails with a format error, while valid Base64 that
            // cannot be decrypted fails with a cryptographic error.
            Assert.Throws<FormatException>(() => Encrypter.DecryptString("not base64!"));
            Assert.Throws<CryptographicException>(() => Encrypter.DecryptString("AAAAAAAAAAA="));
        }
    }
}
