/*
 * Settings for a knitting element combo box helper: allowed element types and subtypes, which
 * extra entries show (default, empty, change directory, database folder), and the empty entry's
 * text resource. It also holds the change directory dialog's visible root, whether an M1 folder
 * may be added there, IsAutomaticAllowed, and filtering local elements by use.
 */
using System;
using System.Collections.Generic;

using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;

namespace Lanvemex.Components.UI
{
    public interface INewKnittingElementComboBoxHelperConfiguration
    {
        IList<KnittingElementSubTypes> AllowedKnittingElementSubTypes { get; set; }
        IList<KnittingElementTypes> AllowedKnittingElementTypes { get; set; }
        Boolean CanAddM1FolderInChangeDirectoryDialog { get; set; }
        Guid ChangeDirectoryVisibleRootId { get; set; }
        /// <summary>
        /// DefaultKeyOrId is non-nullable, while DefaultKeyOrIdValue and EmptyEntryKeyOrId beside
        /// it are nullable.
        /// </summary>
        UnionKeyOrId DefaultKeyOrId { get; set; }
        Nullable<UnionKeyOrId> DefaultKeyOrIdValue { get; set; }
        Nullable<UnionKeyOrId> EmptyEntryKeyOrId { get; set; }
        String EmptyEntryTextResource { get; set; }
        Boolean IsAutomaticAllowed { get; set; }
        Boolean DoFilterLocalKnittingElementsByUsed { get; set; }
        Boolean ShowChangeDirectoryEntry { get; set; }
        Boolean ShowDataBaseFolder { get; set; }
        Boolean ShowDefaultEntry { get; set; }
        Boolean ShowEmptyEntry { get; set; }
    }
}
