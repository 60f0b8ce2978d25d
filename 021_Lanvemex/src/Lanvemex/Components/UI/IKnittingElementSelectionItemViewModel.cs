/*
 * View model for one entry in a knitting element selection list, a repository item whose Type says
 * which kind of entry it is: a real element, or a default, empty, not-found, change-directory or
 * folder-info entry. It carries element and folder view models, allowed types and subtypes, and
 * nullable knitting technology and mirror kind choices, each with its item list, selected item and
 * enable and visible flags.
 */
using System.Collections.Generic;

using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI
{
    public interface IKnittingElementSelectionItemViewModel : IRepositoryItem
    {
        IEnumerable<IKnittingElementSubTypesItemViewModel> AllowedKnittingElementSubTypes { get; set; }
        IEnumerable<IKnittingElementTypesItemViewModel> AllowedKnittingElementTypes { get; set; }
        IKnittingElementRegionItemViewModel CurrentKnittingElementRegionItemViewModel { get; }
        bool IsKnittingTechnologySelectionEnable { get; }
        bool IsKnittingTechnologyVisible { get; }
        bool IsMirrorKindSelectionEnable { get; }
        bool IsMirrorKindVisible { get; }
        bool IsVisible { get; }
        /// <summary>
        /// Nullable, so an entry can be without a key or id.
        /// </summary>
        UnionKeyOrId? KeyOrId { get; }
        INewKnittingElementComboBoxHelperConfiguration KnittingElementComboBoxHelperConfiguration { get; }
        IKnittingElementFolderViewModel KnittingElementFolderViewModel { get; set; }
        IKnittingElementItemViewModel KnittingElementItemViewModel { get; set; }
        Data.PatternData.KnittingTechnology? KnittingTechnology { get; set; }
        IEnumerable<IKnittingTechnologyItemViewModel> KnittingTechnologyItems { get; }
        MirrorKind? MirrorKind { get; set; }
        IEnumerable<IMirrorKindItemViewModel> MirrorKindItems { get; }
        ActionCommand RemoveM1SubstituteCommand { get; }
        IKnittingTechnologyItemViewModel SelectedKnittingTechnologyItemViewModel { get; set; }
        IMirrorKindItemViewModel SelectedMirrorKindItemViewModel { get; set; }
        ActionCommand ShowChangeDirectoryCommand { get; }
        KnittingElementSelectionItemType Type { get; set; }
    }
}
