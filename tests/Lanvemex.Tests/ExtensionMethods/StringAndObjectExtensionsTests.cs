/*
 * Pins down the string and object helpers: which characters file names keep, how an escaped HTML
 * ampersand is decoded, how a first letter is capitalised and how a property is read by name.
 */
using System;
using Xunit;

namespace Lanvemex.Tests.ExtensionMethods
{
    public class StringAndObjectExtensionsTests
    {
        [Fact]
        public void FileNamesKeepOnlyLettersDigitsAndMathSymbols()
        {
            Assert.Equal("abtxt", "a b.txt".MakeMachineCompatibleFilename());
            Assert.Equal("Name21", "Name！".MakeMachineCompatibleFilename());
            // Only the slash is dropped here; the space and the dot stay, unlike in the
            // machine-compatible name above.
            Assert.Equal("a b.txt", "a/ b.txt".RemoveIllegalFilenameChars());
            Assert.Equal("Dark", "dark".ToUpperFirst());
        }

        [Fact]
        public void AnEscapedAmpersandIsDecodedOnlyOnce()
        {
            Assert.Equal("&#60;b", "&#38;#60;b".ConvertHtml2Ascii());
        }

        [Fact]
        public void PropertyValueIsReadByNameAndAMissingOneIsRejected()
        {
            var value = new Version(3, 34);

            Assert.Equal(34, value.GetPropertyValue("Minor"));
            Assert.Throws<ArgumentNullException>(() => value.GetPropertyValue("NoSuchProperty"));
        }
    }
}
