/*
 * Looks up themes by id. A known id string returns that same theme. A string that is not a GUID,
 * or a GUID matching no theme, returns the default theme, whose id must differ from the shape
 * theme's for that fallback to be visible.
 */
using System;
using Lanvemex.Components.UI.Theme;
using Xunit;

namespace Lanvemex.Tests.Theme
{
    public class SupportedThemesTests
    {
        [Fact]
        public void ASavedThemeIdIsFoundAndAnUnknownOneFallsBackToTheStandardMode()
        {
            ThemeInfo shape = SupportedThemes.MelnoroShapeTheme;

            Assert.Equal(shape.Id, SupportedThemes.GetThemeById(shape.Id.ToString()).Id);
            Assert.Equal(SupportedThemes.MelnoroDefaultTheme.Id, SupportedThemes.GetThemeById("not a guid").Id);
            Assert.Equal(SupportedThemes.MelnoroDefaultTheme.Id, SupportedThemes.GetThemeById(Guid.NewGuid()).Id);
            Assert.NotEqual(shape.Id, SupportedThemes.MelnoroDefaultTheme.Id);
        }
    }
}
