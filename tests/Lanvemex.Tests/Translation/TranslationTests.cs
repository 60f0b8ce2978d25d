/*
 * Exercises the translation manager's lookups. A missing key yields a marked fallback text that
 * stays cached until ForceChangeLanguage clears the cache. Gid strings fall back along their
 * '|'-separated texts. The decoding resource manager, created by reflection over a resource set in
 * this test assembly, returns decoded, plain and empty values.
 */
using System;
using System.Resources;
using Lanvemex.Translation;
using Xunit;

namespace Lanvemex.Tests.Translation
{
    public class TranslationTests
    {
        [Fact]
        public void MissingTextFallsBackToItsKeyAndIsCachedUntilTheLanguageChanges()
        {
            ResourceString text = TranslationManager.Translation["Test_NoSuchText"];

            Assert.Equal("#KM Test_NoSuchText", text.ToString());
            // The indexer stores the fallback entry it built, so a key that was missing is now
            // present.
            Assert.True(TranslationManager.Translation.ContainsKey("Test_NoSuchText"));

            TranslationManager.ForceChangeLanguage();

            // ForceChangeLanguage empties the cache, so the fallback will be built again on the
            // next lookup.
            Assert.False(TranslationManager.Translation.ContainsKey("Test_NoSuchText"));
        }

        [Fact]
        public void TextsByIdFollowTheirFallbacks()
        {
            const string guid = "{0A1B2C3D-0000-4000-8000-00000000000A}";

            // With two texts after the id the second is returned, with one text that one, and with
            // none null; a string without the "gid:" prefix comes back unchanged.
            Assert.Equal("Hello", TranslationManager.GetTextByGID("gid:" + guid + "|Hallo|Hello"));
            Assert.Equal("Hallo", TranslationManager.GetTextByGID("gid:" + guid + "|Hallo"));
            Assert.Null(TranslationManager.GetTextByGID("gid:" + guid));
            Assert.Equal("no gid here", TranslationManager.GetTextByGID("no gid here"));
            Assert.Equal("KDB_0A1B2C3D-0000-4000-8000-00000000000A", TranslationManager.GetTextByKDB(new Guid(guid)));
            Assert.Equal("#KM Missing", TranslationManager.GetExtensionText("Missing"));
            Assert.Null(TranslationManager.GetTextById(TranslationCommandIds.Commands_Yes_KEReplaceDialog));
        }

        [Fact]
        public void EncodedResourceValuesAreDecoded()
        {
            Type type = typeof(TranslationManager).Assembly.GetType("Lanvemex.DecodeResourceManager");
            // The base name is the namespace-qualified name of the embedded resource, read from
            // this test assembly rather than from the manager's own.
            var manager = (ResourceManager)Activator.CreateInstance(type, "Lanvemex.Tests.Translation.EncodedTexts", typeof(TranslationTests).Assembly);

            Assert.Equal("Grüße", manager.GetString("Encoded"));
            Assert.Equal("plain", manager.GetString("Plain"));
            Assert.Equal(string.Empty, manager.GetString("Marker"));
        }
    }
}
