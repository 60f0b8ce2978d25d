/*
 * Checks how PathFinder splits local knitting element URLs of the form Local, folder, id, and
 * which folder name it gives each knitting element type. The URLs are built with the platform's
 * directory separator, so they match whatever separator is in use. All calls are static and need
 * no setup.
 */
using System;
using System.IO;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Xunit;

namespace Lanvemex.Tests.Data
{
    /// <summary>
    /// The local knitting element URLs (root, sub-folder, id) and the folder names that the
    /// knitting element lists show for them.
    /// </summary>
    public class PathFinderTests
    {
        private static readonly char Separator = Path.DirectorySeparatorChar;

        [Fact]
        public void LocalUrlGivesBackItsIdAndItsFolder()
        {
            Guid folder = Guid.NewGuid();
            Guid id = Guid.NewGuid();
            string url = "Local" + Separator + folder + Separator + id;

            Assert.Equal(id, PathFinder.ParseUrl4Guid(url));
            // A trailing separator after the id still gives the same id.
            Assert.Equal(id, PathFinder.ParseUrl4Guid(url + Separator));
            // The path part keeps everything up to and including the separator in front of the id.
            Assert.Equal("Local" + Separator + folder + Separator, PathFinder.ParseUrl4Path(url));
        }

        [Fact]
        public void UrlWithoutAnIdGivesNone()
        {
            // A last part that is not a GUID gives Guid.Empty rather than an exception.
            Assert.Equal(Guid.Empty, PathFinder.ParseUrl4Guid("Local" + Separator + "Drawing"));
            Assert.Equal(Guid.Empty, PathFinder.ParseUrl4Guid(null));
            Assert.Equal(string.Empty, PathFinder.ParseUrl4Path(null));
            // A URL with no separator at all has no folder part, so the result is empty.
            Assert.Equal(string.Empty, PathFinder.ParseUrl4Path("Local"));
        }

        [Fact]
        public void FolderNamesAreReadFromTheResourcesAndOtherKindsHaveNone()
        {
            Assert.Equal("Drawing", PathFinder.GetLocalSubFolderTranslation(KnittingElementTypes.DrawingModule));
            // Undefined falls back to the same folder name as DrawingModule.
            Assert.Equal("Drawing", PathFinder.GetLocalSubFolderTranslation(KnittingElementTypes.Undefined));
            Assert.Equal("Technic", PathFinder.GetLocalSubFolderTranslation(KnittingElementTypes.TechnicModule));
            Assert.Equal("Smx", PathFinder.GetLocalSubFolderTranslation(KnittingElementTypes.Smx));
            // Types without a folder of their own, such as StartElement, throw rather than give an
            // empty name.
            Assert.Throws<ArgumentOutOfRangeException>(() => PathFinder.GetLocalSubFolderTranslation(KnittingElementTypes.StartElement));
        }
    }
}
