/*
 * Lets a user edit default shape-line values: the binding-off step width, the fade-out, narrowing
 * and widening widths, the narrowing look, and four filling knitting elements. All values are
 * stored in an IDefaultShapeLineValuesViewModel, which this class wraps. Data flows both ways.
 * Edits from the setters or the four knitting-element combo box controllers are written into the
 * defaults inside a ChangeDefaultValues transaction. ItemChanged from the defaults is turned back
 * into PropertyChanged or a controller selection. When a shape element is attached, each edit also
 * publishes a ShapeEditorChangeInfoMessage, and Cleanup detaches the event subscriptions and
 * releases the controllers.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Tables;
using Lanvemex.Components.ViewModelFactory;
using System;
using System.Collections.ObjectModel;

namespace Lanvemex.Components.UI.UserControls
{
    [HelpTopic(HelpTopicId.Control_ShapeGradingDefaults)]
    public class ShapeGradingDefaultsViewModel : ViewModelBase
    {
        #region Constructors...
        /// <summary>
        /// Standalone variant: UseUpdateBusiness is false, so StartBusiness does nothing and
        /// GradingPropertiesDataViewModel stays null. The defaults must be assigned before Init,
        /// because Init seeds the controllers from them.
        /// </summary>
        public ShapeGradingDefaultsViewModel(IDefaultShapeLineValuesViewModel defaultShapeLineValuesViewModel)
        {
            DefaultShapeLineValuesViewModel = defaultShapeLineValuesViewModel;
            DefaultShapeLineValuesViewModel.ItemChanged += OnDefaultShapeLineValuesViewModelChanged;
            UseUpdateBusiness = false;
            Init();
        }

        /// <summary>
        /// Grading variant: the defaults come from the grading view model, and UseUpdateBusiness is
        /// true. Every edit therefore also runs the grading business update against this grading
        /// view model.
        /// </summary>
        public ShapeGradingDefaultsViewModel(IGradingPropertiesDataViewModel gradingPropertiesDataViewModel)
        {
            GradingPropertiesDataViewModel = gradingPropertiesDataViewModel;
            DefaultShapeLineValuesViewModel = GradingPropertiesDataViewModel.DefaultShapeLineValuesViewModel;
            DefaultShapeLineValuesViewModel.ItemChanged += OnDefaultShapeLineValuesViewModelChanged;
            UseUpdateBusiness = true;
            Init();
        } 
        #endregion

        #region Init...
        private void Init()
        {
            // The narrowing controller shows the change-directory entry, the database folder and
            // an empty entry. It may add an M1 folder, and it is rooted at the narrowing folder
            // ids.
            KnittingElementComboBoxControllerNarrowing = new KnittingElementComboBoxController();
            KnittingElementComboBoxControllerNarrowing.Init();
            KnittingElementComboBoxControllerNarrowing.CanAddM1Folder = true;
            KnittingElementComboBoxControllerNarrowing.Configuration.ShowChangeDirectoryEntry = true;
            KnittingElementComboBoxControllerNarrowing.Configuration.ShowDataBaseFolder = true;
            KnittingElementComboBoxControllerNarrowing.Configuration.ShowEmptyEntry = true;
            KnittingElementComboBoxControllerNarrowing.Configuration.ChangeDirectoryVisibleRootId = IoConstants.NarrowingVisibleRootFolderId;
            KnittingElementComboBoxControllerNarrowing.FolderId = IoConstants.NarrowingFolderId;
            KnittingElementComboBoxControllerNarrowing.SelectedKnittingElementChanged += OnNarrowingSelectedKeChanged;

            // Unlike narrowing, the multi-step narrowing controller hides the change-directory
            // entry, although a visible root id is still assigned.
            KnittingElementComboBoxControllerMultiStepNarrowing = new KnittingElementComboBoxController();
            KnittingElementComboBoxControllerMultiStepNarrowing.Init();
            KnittingElementComboBoxControllerMultiStepNarrowing.CanAddM1Folder = true;
            KnittingElementComboBoxControllerMultiStepNarrowing.Configuration.ShowChangeDirectoryEntry = false;
            KnittingElementComboBoxControllerMultiStepNarrowing.Configuration.ShowDataBaseFolder = true;
            KnittingElementComboBoxControllerMultiStepNarrowing.Configuration.ShowEmptyEntry = true;
            KnittingElementComboBoxControllerMultiStepNarrowing.Configuration.ChangeDirectoryVisibleRootId = IoConstants.MultiStepNarrowingVisibleRootFolderId;
            KnittingElementComboBoxControllerMultiStepNarrowing.FolderId = IoConstants.MultiStepNarrowingFolderId;
            KnittingElementComboBoxControllerMultiStepNarrowing.SelectedKnittingElementChanged += OnMultiStepNarrowingSelectedKeChanged;

            // The widening controller is configured the same way as narrowing, but against the
            // widening folder ids.
            KnittingElementComboBoxControllerWidening = new KnittingElementComboBoxController();
            KnittingElementComboBoxControllerWidening.Init();
            KnittingElementComboBoxControllerWidening.CanAddM1Folder = true;
            KnittingElementComboBoxControllerWidening.Configuration.ShowChangeDirectoryEntry = true;
            KnittingElementComboBoxControllerWidening.Configuration.ShowDataBaseFolder = true;
            KnittingElementComboBoxControllerWidening.Configuration.ShowEmptyEntry = true;
            KnittingElementComboBoxControllerWidening.Configuration.ChangeDirectoryVisibleRootId = IoConstants.WideningVisibleRootFolderId;
            KnittingElementComboBoxControllerWidening.FolderId = IoConstants.WideningFolderId;
            KnittingElementComboBoxControllerWidening.SelectedKnittingElementChanged += OnWideningSelectedKeChanged;

            // CanAddM1Folder is not set for fade-out, so it keeps whatever default the controller
            // has.
            KnittingElementComboBoxControllerFadeOut = new KnittingElementComboBoxController();
            KnittingElementComboBoxControllerFadeOut.Init();
            KnittingElementComboBoxControllerFadeOut.Configuration.ShowChangeDirectoryEntry = false;
            KnittingElementComboBoxControllerFadeOut.Configuration.ShowDataBaseFolder = true;
            KnittingElementComboBoxControllerFadeOut.Configuration.ShowEmptyEntry = true;
            KnittingElementComboBoxControllerFadeOut.Configuration.ChangeDirectoryVisibleRootId = IoConstants.FadeOutVisibleRootFolderId;
            KnittingElementComboBoxControllerFadeOut.FolderId = IoConstants.FadeOutFolderId;
            KnittingElementComboBoxControllerFadeOut.SelectedKnittingElementChanged += OnFadeOutSelectedKeChanged;

            // This runs only after all four controllers exist and their handlers are attached. It
            // copies the stored filling keys into them, and a null stored key leaves that
            // controller unchanged.
            UpdateKnittingElementHelper();
        }
        #endregion

        #region OnDefaultShapeLineValuesViewModelChanged...
        /// <summary>
        /// Routes each changed property of the defaults to the UI. Scalar values raise
        /// PropertyChanged for the wrapping property so bindings reread it through the getter.
        /// Filling keys are pushed into the matching controller. For example, if NarrowingWidth
        /// changes from 4 to 6, PropertyChanged for NarrowingWidth fires and the getter returns 6.
        /// Enum values not listed here are ignored.
        /// </summary>
        private void OnDefaultShapeLineValuesViewModelChanged(object sender, EventArgs<DefaultShapeLineValuesProperties> e)
        {
            switch (e.Argument)
            {
                case DefaultShapeLineValuesProperties.BindingOffFromStepWidth:
                    OnPropertyChanged(() => BindingOffFromStepWidth);
                    break;
                case DefaultShapeLineValuesProperties.FadeOutWidth:
                    OnPropertyChanged(() => FadeOutWidth);
                    break;
                case DefaultShapeLineValuesProperties.FadeOutFillingUnionKeyOrId:
                    // UpdateKeHelper skips null, so a fade-out filling cleared in the defaults
                    // leaves the combo box on its previous selection.
                    UpdateKeHelper(KnittingElementComboBoxControllerFadeOut, DefaultShapeLineValuesViewModel.FadeOutFillingUnionKeyOrId);
                    break;
                case DefaultShapeLineValuesProperties.NarrowingShapeNarrowingLook:
                    OnPropertyChanged(() => NarrowingShapeNarrowingLook);
                    break;
                case DefaultShapeLineValuesProperties.NarrowingWidth:
                    OnPropertyChanged(() => NarrowingWidth);
                    break;
                case DefaultShapeLineValuesProperties.NarrowingFillingUnionKeyOrId:
                    UpdateKeHelper(KnittingElementComboBoxControllerNarrowing, DefaultShapeLineValuesViewModel.NarrowingFillingUnionKeyOrId);
                    break;
                case DefaultShapeLineValuesProperties.WideningWidth:
                    OnPropertyChanged(() => WideningWidth);
                    break;
                case DefaultShapeLineValuesProperties.WideningFillingUnionKeyOrId:
                    UpdateKeHelper(KnittingElementComboBoxControllerWidening, DefaultShapeLineValuesViewModel.WideningFillingUnionKeyOrId);
                    break;
                case DefaultShapeLineValuesProperties.MultiStepNarrowingFillingUnionKeyOrId:
                    UpdateKeHelper(KnittingElementComboBoxControllerMultiStepNarrowing, DefaultShapeLineValuesViewModel.MultiStepNarrowingFillingUnionKeyOrId);
                    break;
            }
        }
        #endregion

        #region SelectedKeChanged...
        /// <summary>
        /// Acts only when the controller has a key or id. The new key is written and the business
        /// update is started inside one transaction, so both belong to the same change. The shape
        /// editor is notified afterwards, outside the transaction, and only when the defaults
        /// belong to a shape element. The last argument names the source of the message.
        /// </summary>
        private void OnFadeOutSelectedKeChanged(object sender, EventArgs e)
        {
            if (KnittingElementComboBoxControllerFadeOut.KeyOrId.HasValue)
            {
                TransactionManagerHelper.UseTransaction(TransactionId.ChangeDefaultValues, () =>
                {
                    DefaultShapeLineValuesViewModel.FadeOutFillingUnionKeyOrId = KnittingElementComboBoxControllerFadeOut.KeyOrId.Value;
                    StartBusiness(DefaultShapeLineValuesProperties.FadeOutFillingUnionKeyOrId);
                });

                if (DefaultShapeLineValuesViewModel.ShapeElementViewModel != null)
                {
                    EventAggregator.Publish(new ShapeEditorChangeInfoMessage(DefaultShapeLineValuesViewModel.ShapeElementViewModel.SingleShapeViewModel.SingleShape), false, "OnFadeOutSelectedKeChanged");
                }
            }
        }

        /// <summary>
        /// Follows the same flow as the fade-out handler, but for the multi-step narrowing filling.
        /// </summary>
        private void OnMultiStepNarrowingSelectedKeChanged(object sender, EventArgs e)
        {
            if (KnittingElementComboBoxControllerMultiStepNarrowing.KeyOrId.HasValue)
            {
                TransactionManagerHelper.UseTransaction(TransactionId.ChangeDefaultValues, () =>
                {
                    DefaultShapeLineValuesViewModel.MultiStepNarrowingFillingUnionKeyOrId = KnittingElementComboBoxControllerMultiStepNarrowing.KeyOrId.Value;
                    StartBusiness(DefaultShapeLineValuesProperties.MultiStepNarrowingFillingUnionKeyOrId);
                });

                if (DefaultShapeLineValuesViewModel.ShapeElementViewModel != null)
                {
                    EventAggregator.Publish(new ShapeEditorChangeInfoMessage(DefaultShapeLineValuesViewModel.ShapeElementViewModel.SingleShapeViewModel.SingleShape), false, "OnMultiStepNarrowingSelectedKeChanged");
                }
            }
        }

        /// <summary>
        /// Follows the same flow as the fade-out handler, but for the narrowing filling.
        /// </summary>
        private void OnNarrowingSelectedKeChanged(object sender, EventArgs e)
        {
            if (KnittingElementComboBoxControllerNarrowing.KeyOrId.HasValue)
            {
                TransactionManagerHelper.UseTransaction(TransactionId.ChangeDefaultValues, () =>
                {
                    DefaultShapeLineValuesViewModel.NarrowingFillingUnionKeyOrId = KnittingElementComboBoxControllerNarrowing.KeyOrId.Value;
                    StartBusiness(DefaultShapeLineValuesProperties.NarrowingFillingUnionKeyOrId);
                });

                if (DefaultShapeLineValuesViewModel.ShapeElementViewModel != null)
                {
                    EventAggregator.Publish(new ShapeEditorChangeInfoMessage(DefaultShapeLineValuesViewModel.ShapeElementViewModel.SingleShapeViewModel.SingleShape), false, "OnNarrowingSelectedKeChanged");
                }
            }
        }

        /// <summary>
        /// Follows the same flow as the fade-out handler, but for the widening filling.
        /// </summary>
        private void OnWideningSelectedKeChanged(object sender, EventArgs e)
        {
            if (KnittingElementComboBoxControllerWidening.KeyOrId.HasValue)
            {
                TransactionManagerHelper.UseTransaction(TransactionId.ChangeDefaultValues, () =>
                {
                    DefaultShapeLineValuesViewModel.WideningFillingUnionKeyOrId = KnittingElementComboBoxControllerWidening.KeyOrId.Value;
                    StartBusiness(DefaultShapeLineValuesProperties.WideningFillingUnionKeyOrId);
                });

                if (DefaultShapeLineValuesViewModel.ShapeElementViewModel != null)
                {
                    EventAggregator.Publish(new ShapeEditorChangeInfoMessage(DefaultShapeLineValuesViewModel.ShapeElementViewModel.SingleShapeViewModel.SingleShape), false, "OnWideningSelectedKeChanged");
                }
            }
        }
        #endregion

        #region Cleanup...
        /// <summary>
        /// Removing the ItemChanged handler stops the defaults object from holding a reference to
        /// this instance through its event. Each controller is then cleaned up in turn.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            DefaultShapeLineValuesViewModel.ItemChanged -= OnDefaultShapeLineValuesViewModelChanged;
            KnittingElementComboBoxControllerFadeOut.Cleanup();
            KnittingElementComboBoxControllerMultiStepNarrowing.Cleanup();
            KnittingElementComboBoxControllerNarrowing.Cleanup();
            KnittingElementComboBoxControllerWidening.Cleanup();
        }
        #endregion

        #region OnLanguageChanged...
        public override void OnLanguageChanged()
        {
            // Signals the whole defaults object as changed before the base handling, so bindings
            // that go through it re-evaluate after a language switch.
            OnPropertyChanged(() => DefaultShapeLineValuesViewModel);
            base.OnLanguageChanged();
        }
        #endregion

        #region StartBusiness...
        /// <summary>
        /// Does nothing in the standalone variant. Otherwise it resolves IShaping from the
        /// dependency injection factory on each call and passes the grading view model together
        /// with the property that changed.
        /// </summary>
        private void StartBusiness(DefaultShapeLineValuesProperties changedValue)
        {
            if (UseUpdateBusiness)
            {
                Lanvemex.DependencyInjectionFactory.GetInstance<Business.IShaping>().GradingPropertiesBusiness.UpdateDefaultShapeLineData(
                    GradingPropertiesDataViewModel, changedValue);
            }
        }
        #endregion

        #region UpdateKeHelper...
        /// <summary>
        /// Static helper that applies a stored key to a combo box helper. A null key leaves the
        /// current selection in place, and any other value replaces the helper's KeyOrId.
        /// </summary>
        private static void UpdateKeHelper(INewKnittingElementComboBoxHelper keComboBoxHelper, UnionKeyOrId? keAssignment)
        {
            if (keAssignment.HasValue)
            {
                keComboBoxHelper.KeyOrId = keAssignment.Value;
            }
        }
        #endregion

        #region UpdateKnittingElementHelper...
        private void UpdateKnittingElementHelper()
        {
            // Seeds the four controllers, in order: fade-out, multi-step narrowing, narrowing,
            // widening.
            UpdateKeHelper(KnittingElementComboBoxControllerFadeOut, DefaultShapeLineValuesViewModel.FadeOutFillingUnionKeyOrId);
            UpdateKeHelper(KnittingElementComboBoxControllerMultiStepNarrowing, DefaultShapeLineValuesViewModel.MultiStepNarrowingFillingUnionKeyOrId);
            UpdateKeHelper(KnittingElementComboBoxControllerNarrowing, DefaultShapeLineValuesViewModel.NarrowingFillingUnionKeyOrId);
            UpdateKeHelper(KnittingElementComboBoxControllerWidening, DefaultShapeLineValuesViewModel.WideningFillingUnionKeyOrId);
        }
        #endregion

        #region Items...
        /// <summary>
        /// These property initializers run before either constructor body, so each item list is
        /// fetched from the factory once per instance.
        /// </summary>
        public ReadOnlyObservableCollection<IRibTypeItemViewModel> RibTypeItems { get; } = ViewModel.Factory.GetRibTypeViewModel().Items;
        public ReadOnlyObservableCollection<IShapeNarrowingLookItemViewModel> ShapeNarrowingLookItems { get; } = ViewModel.Factory.GetShapeNarrowingLookViewModel().Items;
        public ReadOnlyObservableCollection<IShapeOverlapWidthWideningItemViewModel> ShapeOverlapWidthWideningItems { get; } = ViewModel.Factory.GetShapeOverlapWidthWideningViewModel().Items;
        #endregion

        #region Properties...
        /// <summary>
        /// Setter pattern shared by the scalar properties. Setting the current value does nothing:
        /// no transaction, no business update and no message. For example, 4 to 4 is skipped, while
        /// 4 to 6 writes, updates and publishes. This setter raises no PropertyChanged itself; that
        /// comes from OnDefaultShapeLineValuesViewModelChanged when the defaults report the change.
        /// </summary>
        public ushort BindingOffFromStepWidth
        {
            get { return DefaultShapeLineValuesViewModel.BindingOffFromStepWidth; }
            set
            {
                if (BindingOffFromStepWidth != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeDefaultValues, () =>
                    {
                        DefaultShapeLineValuesViewModel.BindingOffFromStepWidth = value;
                        StartBusiness(DefaultShapeLineValuesProperties.BindingOffFromStepWidth);
                    });

                    if (DefaultShapeLineValuesViewModel.ShapeElementViewModel != null)
                    {
                        EventAggregator.Publish(new ShapeEditorChangeInfoMessage(DefaultShapeLineValuesViewModel.ShapeElementViewModel.SingleShapeViewModel.SingleShape), false, "BindingOffFromStepWidth");
                    }
                }
            }
        }

        /// <summary>
        /// Set once in a constructor. Every wrapped property reads and writes through it, and the
        /// XAML can bind to it directly.
        /// </summary>
        public IDefaultShapeLineValuesViewModel DefaultShapeLineValuesViewModel { get; }

        /// <summary>
        /// Same change-guard, transaction and publish sequence as BindingOffFromStepWidth, but for
        /// the fade-out width.
        /// </summary>
        public ushort FadeOutWidth
        {
            get { return DefaultShapeLineValuesViewModel.FadeOutWidth; }
            set
            {
                if (FadeOutWidth != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeDefaultValues, () =>
                    {
                        DefaultShapeLineValuesViewModel.FadeOutWidth = value;
                        StartBusiness(DefaultShapeLineValuesProperties.FadeOutWidth);
                    });

                    if (DefaultShapeLineValuesViewModel.ShapeElementViewModel != null)
                    {
                        EventAggregator.Publish(new ShapeEditorChangeInfoMessage(DefaultShapeLineValuesViewModel.ShapeElementViewModel.SingleShapeViewModel.SingleShape), false, "FadeOutWidth");
                    }
                }
            }
        }

        /// <summary>
        /// Null when the standalone constructor was used. StartBusiness reads it only when
        /// UseUpdateBusiness is true.
        /// </summary>
        public IGradingPropertiesDataViewModel GradingPropertiesDataViewModel { get; set; }

        /// <summary>
        /// Created and configured in Init. It is kept in step with the defaults in both directions.
        /// </summary>
        public KnittingElementComboBoxController KnittingElementComboBoxControllerFadeOut { get; set; }

        public KnittingElementComboBoxController KnittingElementComboBoxControllerMultiStepNarrowing { get; set; }

        public KnittingElementComboBoxController KnittingElementComboBoxControllerNarrowing { get; set; }

        public KnittingElementComboBoxController KnittingElementComboBoxControllerWidening { get; set; }

        /// <summary>
        /// The enum value is compared before writing, so reselecting the same look starts no
        /// transaction.
        /// </summary>
        public ShapeNarrowingLook NarrowingShapeNarrowingLook
        {
            get { return DefaultShapeLineValuesViewModel.NarrowingShapeNarrowingLook; }
            set
            {
                if (NarrowingShapeNarrowingLook != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeDefaultValues, () =>
                    {
                        DefaultShapeLineValuesViewModel.NarrowingShapeNarrowingLook = value;
                        StartBusiness(DefaultShapeLineValuesProperties.NarrowingShapeNarrowingLook);
                    });

                    if (DefaultShapeLineValuesViewModel.ShapeElementViewModel != null)
                    {
                        EventAggregator.Publish(new ShapeEditorChangeInfoMessage(DefaultShapeLineValuesViewModel.ShapeElementViewModel.SingleShapeViewModel.SingleShape), false, "NarrowingShapeNarrowingLook");
                    }
                }
            }
        }

        /// <summary>
        /// Same guarded write as the other widths, reported to the business as NarrowingWidth.
        /// </summary>
        public ushort NarrowingWidth
        {
            get { return DefaultShapeLineValuesViewModel.NarrowingWidth; }
            set
            {
                if (NarrowingWidth != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeDefaultValues, () =>
                    {
                        DefaultShapeLineValuesViewModel.NarrowingWidth = value;
                        StartBusiness(DefaultShapeLineValuesProperties.NarrowingWidth);
                    });

                    if (DefaultShapeLineValuesViewModel.ShapeElementViewModel != null)
                    {
                        EventAggregator.Publish(new ShapeEditorChangeInfoMessage(DefaultShapeLineValuesViewModel.ShapeElementViewModel.SingleShapeViewModel.SingleShape), false, "NarrowingWidth");
                    }
                }
            }
        }

        /// <summary>
        /// Fixed by the chosen constructor: true only when a grading view model was supplied.
        /// </summary>
        public bool UseUpdateBusiness { get; }

        /// <summary>
        /// Same guarded write as the other widths, reported to the business as WideningWidth.
        /// </summary>
        public ushort WideningWidth
        {
            get { return DefaultShapeLineValuesViewModel.WideningWidth; }
            set
            {
                if (WideningWidth != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeDefaultValues, () =>
                    {
                        DefaultShapeLineValuesViewModel.WideningWidth = value;
                        StartBusiness(DefaultShapeLineValuesProperties.WideningWidth);
                    });

                    if (DefaultShapeLineValuesViewModel.ShapeElementViewModel != null)
                    {
                        EventAggregator.Publish(new ShapeEditorChangeInfoMessage(DefaultShapeLineValuesViewModel.ShapeElementViewModel.SingleShapeViewModel.SingleShape), false, "WideningWidth");
                    }
                }
            }
        } 
        #endregion
    }
}
