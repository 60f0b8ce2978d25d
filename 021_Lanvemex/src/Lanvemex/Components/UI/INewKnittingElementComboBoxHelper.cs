/*
 * Helper behind a knitting element combo box that exposes its configuration, the current folder
 * with its Guid FolderId, a key or id, the selection items with a ListCollectionView over them,
 * and the selected element with a SelectedKnittingElementChanged event. Drops arrive as a list of
 * strings, and CopyPasteWrapper holds a string and bool pair.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Data;

using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI
{
    [Guid("42F34C7F-E742-4E59-91D4-68E79A6F204D")]
    public interface INewKnittingElementComboBoxHelper : ICleanup
    {
        INewKnittingElementComboBoxHelperConfiguration Configuration { get; }
        Tuple<String, Boolean> CopyPasteWrapper { get; set; }
        IKnittingElementFolderViewModel CurrentFolder { get; }
        Guid FolderId { get; set; }
        UnionKeyOrId? KeyOrId { get; set; }
        IEnumerable<IKnittingElementSelectionItemViewModel> KnittingElementItems { get; }
        IKnittingElementSelectionItemViewModel SelectedKnittingElement { get; set; }
        ListCollectionView KnittingElementView { get; }

        void HandleKnittingElementDrop(IList<string> source);

        event EventHandler SelectedKnittingElementChanged;
    }
}
