/*
 * Represents a local folder identified by a guid. Its display name comes from a translation key
 * tied to its knitting element type, or, when no type is given, from a lookup by the guid. Its
 * FullPath is just that name.
 */
using System;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// The local knitting element folder.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("LocalKnittingElementFolder Name = {Name} SubFolders={SubFolders.Count}")]
    public class LocalKnittingElementFolderViewModel : KnittingElementFolderViewModel
    {
        #region Fields

        /// <summary>
        /// The guid.
        /// </summary>
        private readonly Guid guid;

        /// <summary>
        /// The translation key.
        /// </summary>
        private readonly string translationKey;

        #endregion

        #region Constructors and Destructors

        public LocalKnittingElementFolderViewModel(KnittingElementTypes? knittingElementTypes, Guid guid)
        {
            KnittingElementTypes = knittingElementTypes;
            this.guid = guid;

            // Without a type, translationKey stays null, which makes Name fall back to
            // TranslationManager.GetTextByKDB with the guid.
            if (knittingElementTypes != null)
            {
                // Item2 of the pair returned for the type is used as the key; Name reads it
                // through the Translation indexer unless it is null or empty.
                translationKey = PathFinder.LocalSubFolderInfo(knittingElementTypes.Value).Item2;
            }
        }

        #endregion


        /// <summary>
        /// Always true, which sets these folders apart from database folders.
        /// </summary>
        public override bool IsLocalFolder { get; } = true;


        #region Properties

        /// <summary>
        /// Gets the id.
        /// </summary>
        public override Guid Id => guid;

        public KnittingElementTypes? KnittingElementTypes { get; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public override string Name => string.IsNullOrEmpty(translationKey) ? TranslationManager.GetTextByKDB(guid) : this.Translation[translationKey].ToString();

        /// <summary>
        /// Gets the full path.
        /// </summary>
        public override string FullPath => Name;

        #endregion
    }
}
