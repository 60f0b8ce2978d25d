/*
 * Holds the fixed ids, attribute names, default texts and directory paths that the knitting
 * element store uses when it reads and writes its folder tree and databases. Each folder id is
 * built once, when the type is first initialized, by passing the result of A.HUJ.J for a numeric
 * argument to the Guid constructor; several ids pass the same argument as another.
 * LocalSubFolderIds adds one Guid per KnittingElementTypes value, generated on first access and
 * therefore different in every process. The remaining members are XML attribute names, a database
 * column and query text, and paths read from the application settings on each access.
 */
using System;
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.KnittingElement;


namespace Lanvemex.Components.Data.IO.KnittingElements
{
    public static class IoConstants
    {
        /// <summary>
        /// These are static readonly rather than const because a Guid cannot be a compile-time
        /// constant. They are evaluated in declaration order when the class is first used, and an
        /// exception in any one of them leaves the whole type unusable.
        /// </summary>
        public static readonly Guid BindOffFolderId =
          new Guid(A.HUJ.J(177841));
        public static readonly Guid BindOffVisibleRootFolderId = new Guid(A.HUJ.J(177914));
        public static readonly Guid CombThreadFolderId = new Guid(A.HUJ.J(177987));
        public static readonly Guid DbRootId = new Guid(A.HUJ.J(178060));
        public static readonly Guid DefaultDoublingId = new Guid(A.HUJ.J(178133));
        public static readonly Guid DefaultDrawingFolderId =
          new Guid(A.HUJ.J(178206));
        public static readonly Guid DefaultInverseDoublingId =
          new Guid(A.HUJ.J(178279));
        public static readonly Guid DefaultNeedleActionId = new Guid(A.HUJ.J(178352));
        public static readonly Guid DefaultPickupAfterPressOffId =
          new Guid(A.HUJ.J(178429));
        public static readonly Guid DefaultStartId = new Guid(A.HUJ.J(178502));
        public static readonly Guid DefaultJacquardIntarsiaTransitionEndId =
          new Guid(A.HUJ.J(178575));
        public static readonly Guid DoublingFolderId = new Guid(A.HUJ.J(178648));
        public static readonly Guid FadeOutFolderId = new Guid(A.HUJ.J(178721));
        /// <summary>
        /// Passes the same argument as FadeOutFolderId. Shape mark and both protection-row folders
        /// follow the same pattern, with the folder and its visible root built from one argument.
        /// </summary>
        public static readonly Guid FadeOutVisibleRootFolderId =
          new Guid(A.HUJ.J(178721));
        public static readonly Guid FillingElementFolderId = new Guid(A.HUJ.J(178794));
        public static readonly Guid FloatAndLockOnePartFolderId =
          new Guid(A.HUJ.J(178867));
        public static readonly Guid FloatAndLockTwoPartsFolderId =
          new Guid(A.HUJ.J(178940));
        public static readonly Guid InverseDoublingFolderId =
          new Guid(A.HUJ.J(179013));
        public static readonly Guid JacquardFolderId = new Guid(A.HUJ.J(179086));
        public static readonly Guid JacquardIntarsiaTransitionEndFolderId =
          new Guid(A.HUJ.J(179159));
        public static readonly Guid JacquardIntarsiaTransitionStartFolderId =
          new Guid(A.HUJ.J(179232));
        public static readonly Guid JacquardBlockTransitionStartFolderId =
          new Guid(A.HUJ.J(179305));
        public static readonly Guid JacquardBlockTransitionEndFolderId =
          new Guid(A.HUJ.J(179378));
        public static readonly Guid KnitInBetweenPiecesFolderId =
          new Guid(A.HUJ.J(179451));
        public static readonly Guid KnitYgHomeFolderId =
          new Guid(A.HUJ.J(179524));
        public static readonly Guid LocalRootId = new Guid(A.HUJ.J(179597));
        /// <summary>
        /// Both MultiStepNarrowing ids pass the same argument as DoublingFolderId. Both
        /// MultiStepWidening ids pass the same argument as InverseDoublingFolderId.
        /// </summary>
        public static readonly Guid MultiStepNarrowingFolderId =
          new Guid(A.HUJ.J(178648));
        public static readonly Guid MultiStepNarrowingVisibleRootFolderId =
          new Guid(A.HUJ.J(178648));
        public static readonly Guid MultiStepWideningFolderId =
          new Guid(A.HUJ.J(179013));
        public static readonly Guid MultiStepWideningVisibleRootFolderId =
          new Guid(A.HUJ.J(179013));
        public static readonly Guid NarrowingFolderId = new Guid(A.HUJ.J(179670));
        public static readonly Guid ImitatedNeckProcessingFolderId = new Guid(A.HUJ.J(179743));
        public static readonly Guid NarrowingVisibleRootFolderId =
          new Guid(A.HUJ.J(179816));
        public static readonly Guid PickupAfterPressOffFolderId =
          new Guid(A.HUJ.J(179889));
        public static readonly Guid ProtectionRowsKnotFolderId =
          new Guid(A.HUJ.J(179962));

        public static readonly Guid ProtectionRowsWithCombFolderId =
  new Guid(A.HUJ.J(180035));

        public static readonly Guid ProtectionRowsWithCombVisibleRootFolderId =
          new Guid(A.HUJ.J(180035));
        public static readonly Guid ProtectionRowsWithoutCombFolderId =
          new Guid(A.HUJ.J(180108));
        public static readonly Guid ProtectionRowsWithoutCombVisibleRootFolderId =
          new Guid(A.HUJ.J(180108));
        /// <summary>
        /// Unlike the other ids, this one is not generated: it is Guid.Empty, which is also what
        /// default(Guid) yields, so an unset Guid compares equal to the root.
        /// </summary>
        public static readonly Guid RootId = Guid.Empty;
        public static readonly Guid ShapeMarkFolderId = new Guid(A.HUJ.J(180181));
        public static readonly Guid ShapeMarkVisibleRootFolderId =
          new Guid(A.HUJ.J(180181));
        public static readonly Guid StartFolderId = new Guid(A.HUJ.J(180254));
        public static readonly Guid WideningFolderId = new Guid(A.HUJ.J(180327));
        public static readonly Guid WideningVisibleRootFolderId =
          new Guid(A.HUJ.J(180400));
        public static readonly Guid StartVisibleRootFolderId =
          new Guid(A.HUJ.J(180473));
        public static readonly Guid KnitInDefaultFolderId =
          new Guid(A.HUJ.J(180546));
        public static readonly Guid KnitOutDefaultFolderId =
          new Guid(A.HUJ.J(180619));
        public static readonly Guid KnitOutKnotDefaultFolderId =
          new Guid(A.HUJ.J(180692));
        public static readonly Guid FavoriteAllNeedlesFolderId =
          new Guid(A.HUJ.J(180765));
        public static readonly Guid FavoriteOneXOneFolderId =
          new Guid(A.HUJ.J(180838));
        public static readonly Guid FavoriteKwAllNeedlesFolderId =
          new Guid(A.HUJ.J(180911));
        public static readonly Guid FavoriteKwOneXOneFolderId =
          new Guid(A.HUJ.J(180984));

        public static readonly Guid DefaultProtectionRowsModuleWithComb = new Guid(A.HUJ.J(181057));

        // lokale 'virtuelle' unterordner
        private static readonly System.Collections.Generic.Dictionary<Lanvemex.Components.Data.PatternData.KnittingElement.KnittingElementTypes, System.Guid> localSubFolderIds = new System.Collections.Generic.Dictionary<Lanvemex.Components.Data.PatternData.KnittingElement.KnittingElementTypes, System.Guid>();

        /// <summary>
        /// Returns the shared static dictionary itself. On the first get in which its Count is at
        /// most A.CUJ.J(327420), it is filled with one entry per KnittingElementTypes value. Later
        /// gets return the same instance unchanged.
        /// </summary>
        public static System.Collections.Generic.Dictionary<Lanvemex.Components.Data.PatternData.KnittingElement.KnittingElementTypes, System.Guid> LocalSubFolderIds
        { 
          get 
          {
            if (localSubFolderIds.Count <= A.CUJ.J(327420))
            {
              foreach (KnittingElementTypes keyType in Enum.GetValues(typeof(KnittingElementTypes)))
              {
                // Guid.NewGuid gives a new value every run, so these ids differ from one process
                // to the next and are not suited for persisting or comparing across runs. Add
                // throws ArgumentException if a key is already present.
                localSubFolderIds.Add(keyType, Guid.NewGuid());
              }
            }
            return localSubFolderIds;
          }
        }
    
        // The attributes of the elements in the store's tree (short names, as KnittingElementXNames
        // writes them; the long names are read as the older form) and the tag context that writes them.
        public const int TC_ELEMENT = 1;
        /// <summary>
        /// The id has no long form: there is no _ID counterpart, and XDocElementId reuses this
        /// short tag.
        /// </summary>
        public const string Tag_ID = "Id";
        public const string Tag_PARENTID = "Pid";
        public const string Tag_ANAME = "N";
        public const string Tag_AUTHOR = "At";
        public const string Tag_MODIFICATION = "Lm";
        public const string Tag_CREATED = "C";
        public const string _PARENTID = "ParentId";
        public const string _ANAME = "Name";
        public const string _AUTHOR = "Author";
        public const string _MODIFICATION = "LastModified";
        public const string _CREATED = "Created";
        /// <summary>
        /// XDocElementId and XDocParentId alias the short tags. Renaming Tag_ID or Tag_PARENTID
        /// therefore renames these XDoc attributes too.
        /// </summary>
        public const string XDocElementId = Tag_ID;
        public const string XDocParentId = Tag_PARENTID;
        /// <summary>
        /// The focus and filter attributes have a single spelling, with no short or older form.
        /// </summary>
        public const string XDocFocus = "Focus";
        public const string XDocFocusTerm = "FocusTerm";
        public const string XDocFilterLevel = "FilterLevel";

        // The folders' attributes: the recipe schema (under the name Load reads it, fabricType) and the parent
        // schema they were written in, the fabric type (as stored; the recipe's name is read as the older form),
        // and the mark of an empty folder.
        public const string FatRsRecipeSchema = "fabricType";
        public const string FatRsParentSchema = "ParentSchema";
        public const string StorageXTagFabricType = "FabricType";
        public const string RecipeFabricType = "Ft";
        public const string EmptyFolder = "EmptyFolder";
        /// <summary>
        /// This is the same literal that GetDefaultValue returns for FolderEmptyOnCreation, but the
        /// two are separate strings, so changing one does not change the other.
        /// </summary>
        public const string StorageXTagFolderEmptyToTrue = "True";

        // The folders' images: their gallery in the database, and the size of a folder's thumbnail.
        public const string GalleryImageColumn = "Image";
        public const int FolderThumbnailSize = 32;

        /// <summary>
        /// The folders' default values, as text.
        /// </summary>
        internal static string GetDefaultValue(DefaultValueType type)
        {
            // Maps each listed DefaultValueType to a literal text. Any value not listed falls
            // through to the default branch and gets the Gallery query instead of a plain value.
            switch (type)
            {
                case DefaultValueType.FolderEmptyOnCreation:
                    return "True";
                case DefaultValueType.FolderDefaultImage:
                    return "0";
                case DefaultValueType.FolderDefaultEmptyImage:
                    return "1";
                case DefaultValueType.GalleryImageNoId:
                    // GalleryImageNoId is the only negative value in this switch.
                    return "-1";
                default:
                    // This is a composite format string: the caller fills {0} with the gallery row
                    // ID, so string.Format(text, 5) gives SELECT [Image] FROM [Gallery] WHERE [ID]
                    // = 5. The [Image] column is the one GalleryImageColumn names.
                    return "SELECT [Image] FROM [Gallery] WHERE [ID] = {0}";
            }
        }

        // The folders of the store's databases: the shared data folder and the user's cache.
        public static string DatabaseDirectory => Lanvemex.Components.Infrastructure.ApplicationSettings.Directories.DataDirectory;
        /// <summary>
        /// Both paths are expression-bodied, so every read goes back to
        /// ApplicationSettings.Directories and reflects its current value rather than one captured
        /// at startup.
        /// </summary>
        public static string CacheDirectory => Lanvemex.Components.Infrastructure.ApplicationSettings.Directories.LocalUserStorage;
    }
}
