/*
 * Declares the bindable model of knitting elements. The top-level IKnittingElementViewModel holds
 * read-only observable collections of element items and folders. Each element item exposes its
 * data, type and subtype, technologies and per-region view models, with an active region chosen by
 * Guid. A region item exposes row ids, color, thumbnail and the knit-in-out, narrowing, widening
 * and jacquard info view models. The subtype repository splits its items into jacquard, drawing
 * attribute and technic lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Media;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using IKnittingElementRegionData = Lanvemex.Components.Data.PatternData.State.IKnittingElementRegionData;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// IComparable lets element items be ordered against each other, for example when sorting a
    /// list.
    /// </summary>
    public interface IKnittingElementItemViewModel : IRepositoryItem, IRepositoryBindingBase, INotifyPropertyChanged, IComparable<IKnittingElementItemViewModel>
    {
        /// <summary>
        /// The active region is chosen by its Guid. ActiveRegionViewModel, which has no setter,
        /// exposes the matching region view model.
        /// </summary>
        System.Guid ActiveRegionId { get; set; }
        ShapeFlags ActiveShapeFlags { get; set; }

        DataColor Color { get; }
        bool IsFormModule { get; }
        string FilePath { get; }
        bool IsAutoTechnologyPossible { get; }
        bool IsChecked { get; }
        bool IsFirmware { get; }
        bool IsLocalKnittingElement { get; }
        bool IsM1Substitute { get; }
        bool IsNeedleAction { get; }
        bool IsOpenInSymbolView { get; set; }
        bool IsUsed { get; }
        bool IsValid { get; }
        /// <summary>
        /// Key or id of the element in a union type. The same UnionKeyOrId type is used by
        /// IKnittingElementViewModel.GetKnittingElementViewModel for lookup.
        /// </summary>
        UnionKeyOrId KeyOrId { get; }
        IKnittingElementData KnittingElement { get; }
        IKnittingElementHost KnittingElementHost { get; }
        KnittingElementSubTypes KnittingElementSubType { get; }
        KnittingElementTypes KnittingElementType { get; }
        /// <summary>
        /// Technologies are nullable, and GetMirrorKind and IsAutoMirrorKindPossible also take a
        /// nullable technology, so null is a value callers can pass.
        /// </summary>
        IEnumerable<Data.PatternData.KnittingTechnology?> KnittingTechnologies { get; }
        string Name { get; set; }
        /// <summary>
        /// Back link to the containing folder.
        /// </summary>
        IKnittingElementFolderViewModel ParentFolder { get; }
        IEnumerable<IKnittingElementRegionItemViewModel> KnittingElementRegionViewModels { get; }
        ImageSource ThumbnailImage { get; }
        IKnittingElementRegionItemViewModel ActiveRegionViewModel { get; }
        /// <summary>
        /// Returns nullable MirrorKind values for the given technology.
        /// </summary>
        IEnumerable<MirrorKind?> GetMirrorKind(Data.PatternData.KnittingTechnology? knittingTechnology);
        bool IsAutoMirrorKindPossible(Data.PatternData.KnittingTechnology? knittingTechnology);
    }

    /// <summary>
    /// Exposes the jacquard picture sides possible for a region as a list.
    /// </summary>
    public interface IKnittingElementJacquardInfoViewModel
    {
        IList<JacquardPictureSide> PossiblePictureSides { get; }
    }

    /// <summary>
    /// Knit-in-out facts for a region: whether an attribute sits in a separate row, and the
    /// repetition widths as integers.
    /// </summary>
    public interface IKnittingElementKnitInOutInfoViewModel : INotifyPropertyChanged
    {
        bool HasAttributeInSeparateRow { get; }
        IEnumerable<int> RepetitionsWidth { get; }
    }

    /// <summary>
    /// Each narrowing option is offered twice: as a list of raw enum values and as a list of item
    /// view models for binding.
    /// </summary>
    public interface IKnittingElementNarrowingInfoViewModel : INotifyPropertyChanged
    {
        IList<Data.PatternData.Shape.ShapeNarrowingLook> PossibleShapeNarrowingLook { get; }
        IList<IShapeNarrowingLookItemViewModel> PossibleShapeNarrowingLookItemViewModels { get; }
        IList<Data.PatternData.Shape.ShapeOverlapWidthNarrowing> PossibleShapeOverlapWidthNarrowing { get; }
        IList<IShapeOverlapWidthNarrowingItemViewModel> PossibleShapeOverlapWidthNarrowingItemViewModels { get; }
    }

    /// <summary>
    /// One region of an element. Its start and end rows are identified by settable Key32 ids, and
    /// its Index and Guid are settable too.
    /// </summary>
    public interface IKnittingElementRegionItemViewModel : INotifyPropertyChanged
    {
        Key32 AssociatedEndRowId { get; set; }
        Key32 AssociatedStartRowId { get; set; }
        DataColor Color { get; set; }
        System.Windows.Media.Imaging.BitmapSource ThumbnailImage { get; }
        System.Guid Id { get; set; }
        int Index { get; set; }
        IKnittingElementKnitInOutInfoViewModel KnittingElementKnitInOutInfoViewModel { get; }
        IKnittingElementNarrowingInfoViewModel KnittingElementNarrowingInfoViewModel { get; }
        IKnittingElementRegionData KnittingElementRegionData { get; }
        IKnittingElementWideningInfoViewModel KnittingElementWideningInfoViewModel { get; }
        SourceRegion RegionName { get; }
        IRegionizedKnittingElementData RegionizedKnittingElement { get; }
        IKnittingElementJacquardInfoViewModel KnittingElementJacquardInfoViewModel { get; }
    }

    /// <summary>
    /// Static repository item over KnittingElementSubTypes, with three flags grouping each subtype.
    /// </summary>
    public interface IKnittingElementSubTypesItemViewModel : IStaticRepositoryItem<KnittingElementSubTypes>
    {
        bool IsJacquardType { get; }
        bool IsDrawingAttributeType { get; }
        bool IsTechnicType { get; }
    }

    /// <summary>
    /// The three read-only lists sort the same subtype items by the flags on the item interface.
    /// </summary>
    public interface IKnittingElementSubTypesViewModel : IStaticRepository<IKnittingElementSubTypesItemViewModel>
    {
        IReadOnlyList<IKnittingElementSubTypesItemViewModel> DrawingAttributeTypes { get; }
        IReadOnlyList<IKnittingElementSubTypesItemViewModel> JacquardTypes { get; }
        IReadOnlyList<IKnittingElementSubTypesItemViewModel> TechnicTypes { get; }
    }

    /// <summary>
    /// Top-level element repository. ItemChanged carries both the element view model and a
    /// MetaDataChangedEvent, and Cleanup and OnLanguageChanged are explicit calls on it.
    /// </summary>
    public interface IKnittingElementViewModel : IRepositoryBase, IRepositoryBindingBase, INotifyPropertyChanged
    {
        ReadOnlyObservableCollection<IKnittingElementItemViewModel> Elements { get; }
        ReadOnlyObservableCollection<IKnittingElementFolderViewModel> Folders { get; }
        IKnittingElementsDataPresenter KnittingElementsDataPresenter { get; }

        event EventHandler<EventArgs<IKnittingElementItemViewModel, MetaDataChangedEvent>> ItemChanged;

        void RemoveM1Substitute(IKnittingElementItemViewModel knittingElementItemViewModel);
        /// <summary>
        /// Looks up an element view model by its UnionKeyOrId.
        /// </summary>
        IKnittingElementItemViewModel GetKnittingElementViewModel(UnionKeyOrId unionKeyOrId);
        void Cleanup();
        void OnLanguageChanged();
    }

    /// <summary>
    /// Widening counterpart of the narrowing info, with raw overlap-width values and their item
    /// view models.
    /// </summary>
    public interface IKnittingElementWideningInfoViewModel
    {
        IList<Data.PatternData.Shape.ShapeOverlapWidthWidening> PossibleShapeOverlapWidthWidening { get; }
        IList<IShapeOverlapWidthWideningItemViewModel> PossibleShapeOverlapWidthWideningItemViewModels { get; }
    }
}
