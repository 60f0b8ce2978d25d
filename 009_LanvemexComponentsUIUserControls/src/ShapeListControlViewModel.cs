/*
 * Presents the shape sizes of one IShapeData as navigation-bar groups, each listing the single
 * shapes of that size. Users can move shapes between sizes by drag and drop and open a non-modal
 * property dialog for one shape. Setting ShapeData calls Update, which clears and rebuilds the
 * group collection and a flat list of all shape items. Update then re-selects the previous group
 * by size id and the previous shape by metadata key. Event-aggregator messages that concern the
 * shown data call Update again. Cleanup must be called to end the aggregator subscription made in
 * the constructor.
 */
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls;
using Lanvemex.Components.UI.Dialogs;
using Lanvemex.Components.UI.Services;
using Lanvemex.Components.ViewModelFactory;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Lanvemex.Components.UI.UserControls
{
    [HelpTopic(HelpTopicId.Control_ShapeList)]
    public class ShapeListControlViewModel : ViewModelBase,
        IEventAggregatorConsumer<ShapeSizeChangedMessage>, IEventAggregatorConsumer<SingleShapeChangedMessage>,
        IEventAggregatorConsumer<ShapeDataChangedMessage>
    {
        #region private Members

        /// <summary>
        /// At most one property dialog exists at a time; the field stays set while it is open and
        /// is reset to null when it closes.
        /// </summary>
        private IPropertyDialog propertyDialog;
        private ShapeNavigationBarItem selectedShapeNavigationBarItem;
        private SingleShapeItem selectedSingleShapeItem;
        private IShapeData shapeData;
        /// <summary>
        /// Flat list of shape items across all sizes; the selected group's items are filtered from
        /// it by ShapeSizeGroupId.
        /// </summary>
        private readonly ObservableCollection<SingleShapeItem> singleShapeItems = new ObservableCollection<SingleShapeItem>();
        private ObservableCollection<ShapeNavigationBarItem> shapeNavigationBarItems = new ObservableCollection<ShapeNavigationBarItem>();

        #endregion

        public ShapeListControlViewModel()
        {
            // Registers for all three message types; Cleanup unsubscribes, and until it runs the
            // aggregator keeps delivering messages to this instance.
            EventAggregator.Subscribe(this);
            DropCommand = new ActionCommand<DragDropInformation>(OnDropCommandExecute);
            OpenPropertyCommand = new ActionCommand<SingleShapeItem>(OnOpenPropertyCommandExecute);
        }

        public ActionCommand<DragDropInformation> DropCommand { get; }

        /// <summary>
        /// True when the shown data has a grading; in that case the drop command does nothing.
        /// </summary>
        public bool IsTelrozo { get; private set; }

        public ActionCommand<SingleShapeItem> OpenPropertyCommand { get; set; }

        #region public Members

        public ShapeNavigationBarItem SelectedShapeNavigationBarItem
        {
            get
            {
                return selectedShapeNavigationBarItem;
            }

            set
            {
                selectedShapeNavigationBarItem = value;
                OnAutoPropertyChanged();
                // The filtered shape list depends on the selected group, so bindings are told to
                // read it again.
                OnPropertyChanged(() => SingleShapeItemsOfSelectedGroup);
            }
        }

        public SingleShapeItem SelectedSingleShapeItem
        {
            get
            {
                return selectedSingleShapeItem;
            }

            set
            {
                if (selectedSingleShapeItem == value)
                {
                    return;
                }

                selectedSingleShapeItem = value;
                OnAutoPropertyChanged();
            }
        }

        public IShapeData ShapeData
        {
            get { return shapeData; }
            set
            {
                if (shapeData == value)
                {
                    return;
                }
                shapeData = value;
                // A null value counts as having no grading. Update runs
                // before IsTelrozo is announced and before the first group is selected.
                IsTelrozo = shapeData?.Grading != null;
                Update();


                OnPropertyChanged(() => IsTelrozo);

                // Only the group's IsSelected flag is set here; SelectedShapeNavigationBarItem
                // itself is not assigned.
                var firstGroup = ShapeNavigationBarItems.FirstOrDefault();
                if (firstGroup != null)
                {
                    firstGroup.IsSelected = true;
                }
            }
        }

        public ObservableCollection<ShapeNavigationBarItem> ShapeNavigationBarItems
        {
            get => shapeNavigationBarItems;
            set
            {
                if (shapeNavigationBarItems == value)
                {
                    return;
                }

                shapeNavigationBarItems = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Builds a new collection on every read and also changes the selection.
        /// SelectedSingleShapeItem is pointed at the item with the same metadata key in the new
        /// list, or cleared if the shape is not in this group. Example: if the selected shape's key
        /// lives only in size 2 and the size 1 group is read, there is no match and the selection
        /// becomes null. Returns null when no group is selected.
        /// </summary>
        public ObservableCollection<SingleShapeItem> SingleShapeItemsOfSelectedGroup
        {
            get
            {
                if (SelectedShapeNavigationBarItem != null)
                {
                    var newList = new ObservableCollection<SingleShapeItem>(singleShapeItems.Where(item => item.ShapeSizeGroupId == SelectedShapeNavigationBarItem.ShapeSize.Id));

                    if (SelectedSingleShapeItem != null)
                    {
                        var itemFound = false;
                        // If several items share the key, the loop leaves the last one selected.
                        foreach (var singleShapeItem in newList.Where(item => item.SingleShape.MetaData.Key.Equals(SelectedSingleShapeItem.SingleShape.MetaData.Key)))
                        {
                            SelectedSingleShapeItem = singleShapeItem;
                            itemFound = true;
                        }

                        if (!itemFound)
                        {
                            SelectedSingleShapeItem = null;
                        }
                    }

                    return newList;
                }

                return null;
            }
        }

        #endregion

        #region IEventAggregatorConsumer Memebers

        /// <summary>
        /// Explicit interface implementation, so unlike the other two Handle methods it is not
        /// callable on the class directly.
        /// </summary>
        void IEventAggregatorConsumer<ShapeSizeChangedMessage>.Handle(ShapeSizeChangedMessage message)
        {
            switch (message.Kind)
            {
                case ShapeSizeChangedMessage.ChangeKind.Add:
                    {
                        // Value is cast to ISingleShape, so an Add message whose Value is another
                        // type throws here. A rebuild happens only if the added shape belongs to
                        // the shown data.
                        if (shapeData != ((ISingleShape)message.Value).ShapeData)
                        {
                            break;
                        }

                        Update();
                    }
                    break;
                case ShapeSizeChangedMessage.ChangeKind.Remove:
                    {
                        // Rebuild only if the removed size is one of the displayed groups,
                        // compared by reference.
                        if (!ShapeNavigationBarItems.Any(g => g.ShapeSize == message.Size))
                        {
                            break;
                        }

                        Update();
                    }
                    break;
                case ShapeSizeChangedMessage.ChangeKind.Name:
                    {
                        var group = ShapeNavigationBarItems.FirstOrDefault(g => g.ShapeSize == message.Size);
                        // Only the name on the group's size object is updated; no rebuild happens
                        // and the group's Title is not touched here.
                        if (group != null && group.ShapeSize.Name != message.Size.Name)
                        {
                            group.ShapeSize.Name = message.Size.Name;
                        }
                    }
                    break;
            }
        }

        public void Handle(SingleShapeChangedMessage message)
        {
            // Rebuild only when the changed shape is one currently listed.
            if (singleShapeItems.Any(s => s.SingleShape == message.SingleShape))
            {
                Update();
            }
        }

        public void Handle(ShapeDataChangedMessage message)
        {
            if (shapeData == message.ShapeData)
            {
                // The message is passed on so Update can select a newly added size.
                Update(message);
            }
        }

        #endregion

        #region private/internal Members

        /// <summary>
        /// Steps run in this order: clear both lists and rebuild them from shapeData. Then restore
        /// the group selection by size id and the shape selection by metadata key. For a
        /// ShapeSizeAdded message, select the new size. Finally raise change notifications. With
        /// null shapeData both lists stay empty and no notifications are raised.
        /// </summary>
        internal void Update(ShapeDataChangedMessage message = null)
        {
            ShapeNavigationBarItems.Clear();
            singleShapeItems.Clear();

            if (shapeData == null)
            {
                return;
            }

            // Numbering counts only unnamed sizes: sizes named "", "A" and null get titles "Noname
            // 1", "A" and "Noname 2".
            var cnt = 1;
            foreach (var shapeSize in shapeData.ShapeSizes)
            {
                var group = new ShapeNavigationBarItem
                {
                    Title = shapeSize.Name,
                    IconResource = "Shape16",
                    SelectedIconResource = "Shape16_White",
                    ShapeSize = shapeSize,
                    CanEditTitle = true
                };

                if (string.IsNullOrEmpty(group.Title))
                {
                    group.Title = "Noname " + cnt;
                    cnt++;
                }

                foreach (var singleShape in shapeSize.SingleShapes)
                {
                    var singleShapeItem = new SingleShapeItem(this)
                    {
                        Name = singleShape.MetaData.Name,
                        Image = singleShape.MetaData.ThumbnailImage,
                        SingleShape = singleShape,
                        ShapeSizeGroupId = shapeSize.Id,
                        ShapeData = shapeData
                    };
                    // Without a thumbnail, fallback icons are drawn at 64 and 16 pixels;
                    // SmallImage is set only in this case.
                    if (singleShapeItem.Image == null)
                    {
                        singleShapeItem.Image = ImageLibrary.LoadVectorGraphic("ShapeData32").CreateBitmap(64, 64);
                        singleShapeItem.SmallImage = ImageLibrary.LoadVectorGraphic("ShapeData16").CreateBitmap(16, 16);
                    }

                    if (singleShape.BaseShapeElement != null)
                    {
                        singleShapeItem.BaseShapeElement = new ShapeElementItem
                        {
                            Name = GetShapeElementTypeName(singleShape.BaseShapeElement.ShapeElementType),
                            Image = ImageLibrary.LoadVectorGraphic("SetInBackShapeType32").CreateBitmap(64, 64)
                        };
                    }

                    // ReSharper disable once LoopCanBePartlyConvertedToQuery
                    foreach (var element in singleShape.AdditionalShapeElements)
                    {
                        var item = new ShapeElementItem();
                        item.Name = GetShapeElementTypeName(element.ShapeElementType);
                        // A default icon is set first and then replaced per type. An element type
                        // not listed throws ArgumentOutOfRangeException and ends the rebuild with
                        // the lists partly filled.
                        item.Image = ImageLibrary.LoadVectorGraphic("ShapeData32").CreateBitmap(64, 64);
                        switch (element.ShapeElementType)
                        {
                            case ShapeElementType.SetIn:
                                item.Image = ImageLibrary.LoadVectorGraphic("SetInBackShapeType32").CreateBitmap(64, 64);
                                break;
                            case ShapeElementType.SetInBack:
                                item.Image = ImageLibrary.LoadVectorGraphic("SetInBackShapeType32").CreateBitmap(64, 64);
                                break;
                            case ShapeElementType.Neck:
                                item.Image = ImageLibrary.LoadVectorGraphic("VNeck32").CreateBitmap(64, 64);
                                break;
                            case ShapeElementType.Gore:
                                item.Image = ImageLibrary.LoadVectorGraphic("GoreShapeElement32").CreateBitmap(64, 64);
                                break;
                            case ShapeElementType.Hole:
                                item.Image = ImageLibrary.LoadVectorGraphic("HoleShapeElement32").CreateBitmap(64, 64);
                                break;
                            case ShapeElementType.SewArea:
                            case ShapeElementType.Text:
                                item.Image = ImageLibrary.LoadVectorGraphic("Dummy32").CreateBitmap(64, 64);
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }

                        singleShapeItem.ShapeElementItems.Add(item);
                    }

                    singleShapeItems.Add(singleShapeItem);
                }

                ShapeNavigationBarItems.Add(group);
            }

            // Old group objects were discarded by Clear, so the selection is matched again by size
            // id. If that size is gone, the first group is selected, or null when there are none.
            // Assigning the property also refreshes the filtered list, whose getter adjusts the
            // shape selection.
            if (SelectedShapeNavigationBarItem != null)
            {
                var itemFound = false;
                foreach (var itm in ShapeNavigationBarItems.Where(itm => itm.ShapeSize.Id == SelectedShapeNavigationBarItem.ShapeSize.Id))
                {
                    SelectedShapeNavigationBarItem = itm;
                    itemFound = true;
                }

                if (!itemFound)
                {
                    SelectedShapeNavigationBarItem = ShapeNavigationBarItems.FirstOrDefault();
                }
            }

            // The shape selection is matched by metadata key against the flat list across all
            // sizes.
            if (SelectedSingleShapeItem != null)
            {
                var itemFound = false;
                foreach (var singleShapeItem in singleShapeItems.Where(item => item.SingleShape.MetaData.Key.Equals(SelectedSingleShapeItem.SingleShape.MetaData.Key)))
                {
                    SelectedSingleShapeItem = singleShapeItem;
                    itemFound = true;
                }

                if (!itemFound)
                {
                    SelectedSingleShapeItem = null;
                }
            }

            if (message != null)
            {
                if (message.Kind == ShapeDataChangedMessage.ChangeKind.ShapeSizeAdded)
                {
                    if (message.Value is IShapeSize shapeSize)
                    {
                        // A newly added size becomes the selected group, overriding the restored
                        // selection. The result is null if no group has that id.
                        SelectedShapeNavigationBarItem = ShapeNavigationBarItems.FirstOrDefault(itm => itm.ShapeSize.Id == shapeSize.Id);
                    }
                }
            }

            // Notifications are raised once at the end, after both collections and selections are
            // settled.
            OnPropertyChanged(() => ShapeNavigationBarItems);
            OnPropertyChanged(() => SelectedShapeNavigationBarItem);
        }

        private string GetShapeElementTypeName(ShapeElementType shapeElementType)
        {
            var itemViewModelFactory = ViewModel.Factory.GetShapeElementTypeViewModel();
            // First throws InvalidOperationException when the factory has no entry for the given
            // type.
            var element = itemViewModelFactory.Items.First(c => c.Value == shapeElementType);
            return element.DisplayText;
        }

        /// <summary>
        /// Moves a shape to another size. Every shape with the same metadata key is removed from
        /// every size of shapeData, then the source shape is added to the target size, which
        /// becomes selected. Nothing happens when IsTelrozo is true or when the source or target is
        /// not of the expected item type.
        /// </summary>
        private void OnDropCommandExecute(DragDropInformation dropInfo)
        {
            if (!IsTelrozo)
            {
                var singleShapeItemSource = dropInfo.SourceItem as SingleShapeItem;
                var shapeSizeItemTarget = dropInfo.TargetItem as ShapeNavigationBarItem;

                if (singleShapeItemSource == null || shapeSizeItemTarget == null)
                {
                    return;
                }

                var metaDataKey = singleShapeItemSource.SingleShape.MetaData.Key.Key;
                foreach (var ishapeSize in shapeData.ShapeSizes)
                {
                    var singleshape = ishapeSize.SingleShapes.FirstOrDefault(p => p.MetaData.Key.Key == metaDataKey);
                    if (singleshape != null)
                    {
                        ishapeSize.RemoveSingleShape(singleshape);
                    }
                }

                // Adding comes after the removal loop, so dropping onto the shape's own size
                // removes it and adds it back.
                shapeSizeItemTarget.ShapeSize.AddSingleShape(singleShapeItemSource.SingleShape);
                SelectedShapeNavigationBarItem = shapeSizeItemTarget;
            }
        }

        /// <summary>
        /// If a dialog is already open it is only activated; its content stays on the shape it was
        /// opened for, even when another shape is passed.
        /// </summary>
        private void OnOpenPropertyCommandExecute(SingleShapeItem obj)
        {
            if (propertyDialog == null)
            {

                propertyDialog = DependencyInjectionFactory.GetInstance<IPropertyDialog>();
                propertyDialog.ShowCloseButton = true;

                var singleShapeProperties = new SingleShapeProperties();
                // Looks up the view model of obj's shape inside the shape-data view model; First
                // throws if no entry holds that shape.
                var singleShapeViewModel = ViewModel.Factory.GetShapeDataViewModel(shapeData).Items.First(itm => itm.SingleShapeCollection.Any(itm2 => itm2.SingleShape == obj.SingleShape)).SingleShapeCollection.First(itm => itm.SingleShape == obj.SingleShape);
                singleShapeProperties.Init(singleShapeViewModel, false);

                propertyDialog.PropertyContent = singleShapeProperties;

                propertyDialog.DoNonModal(Application.Current.MainWindow);
                // The Closed handler is attached only after DoNonModal has returned.
                propertyDialog.Closed += OnPropertyDialogClosed;
            }
            else
            {
                propertyDialog.Activate();
            }
        }

        /// <summary>
        /// Detaches the handler, cleans up the dialog and its content, and clears the field so the
        /// next command creates a fresh dialog.
        /// </summary>
        private void OnPropertyDialogClosed(object sender, EventArgs e)
        {
            var singleShapeProperties = propertyDialog.PropertyContent as SingleShapeProperties;
            propertyDialog.Closed -= OnPropertyDialogClosed;
            propertyDialog.Cleanup();
            singleShapeProperties?.Cleanup();
            propertyDialog = null;
        }

        #endregion

        public override void Cleanup()
        {
            EventAggregator.Unsubscribe(this);

            base.Cleanup();
        }

        public void DeleteShapeSize(IShapeSize shapeSize)
        {
            // When the presenter is not an IPatternData, the call does nothing.
            var presenterBase = ShapeData.Presenter as IPatternData;
            if (presenterBase != null)
            {
                var service = DependencyInjectionFactory.GetInstance<IApplicationService>();

                service.ShapeService.RemoveShapeSize(presenterBase, shapeSize);
            }
        }

        /// <summary>
        /// The new group is appended directly without calling Update. It is titled "NoName" and,
        /// unlike groups built by Update, CanEditTitle is not set.
        /// </summary>
        public void NewShapeSize()
        {
            var presenterBase = ShapeData.Presenter as IPatternData;
            if (presenterBase != null)
            {
                var service = DependencyInjectionFactory.GetInstance<IApplicationService>();

                var shapeSizeData = service.ShapeService.AddShapeSize(presenterBase);

                var newShapeSizeGroup = new ShapeNavigationBarItem
                {
                    Title = "NoName",
                    IconResource = "Shape16",
                    SelectedIconResource = "Shape16_White",
                    ShapeSize = shapeSizeData
                };

                ShapeNavigationBarItems.Add(newShapeSizeGroup);
                OnPropertyChanged(() => ShapeNavigationBarItems);
            }
        }

        public void RenameShapeSize(INavigationBarItem item)
        {
            // Only switches the item into title edit mode; the rename itself is not done here.
            item.IsTitleEditMode = true;
        }
    }
}
