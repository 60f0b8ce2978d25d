/*
 * Exposes one set of default shape line values to the UI as bindable properties, sitting between
 * the view and an IDefaultShapeLineValues model. Each setter skips a value equal to the current
 * one. Otherwise it writes the model inside a transaction tagged ChangeDefaultShapeLineValue, and
 * it raises no notification itself. Notifications come back only through the model's Changed
 * event, which both constructors subscribe to and Cleanup removes. The handler raises
 * PropertyChanged for the matching property and then forwards the same argument through
 * ItemChanged, so call Cleanup once the view model is discarded.
 */
using System;
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;



namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Owned either by a shape element or by grading properties, depending on which constructor
    /// built it; the other parent property stays null.
    /// </summary>
    public class DefaultShapeLineValuesViewModel: BindingBase, IDefaultShapeLineValuesViewModel
    {
        /// <summary>
        /// Holds the ItemChanged subscribers; the event accessors only add to and remove from it,
        /// and within this class only the model change handler fires it.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent =
      new UiWeakEvent();

        /// <summary>
        /// Shape element variant, which leaves GradingPropertiesDataViewModel null. The delegate
        /// subscribed here references this instance, so the model keeps calling it until Cleanup
        /// runs.
        /// </summary>
        public DefaultShapeLineValuesViewModel(IShapeElementViewModel parentShapeElement, IDefaultShapeLineValues defaultShapeLineValues)
        {
            this.ShapeElementViewModel = parentShapeElement;
            this.DefaultShapeLineValues = defaultShapeLineValues;

            defaultShapeLineValues.Changed += OnDefaultShapeLineValuesChanged;
        }

        /// <summary>
        /// Grading variant: it takes the concrete GradingPropertiesDataViewModel but stores it
        /// through the interface property, and ShapeElementViewModel stays null. It subscribes
        /// exactly like the other constructor, so Cleanup applies to both.
        /// </summary>
        public DefaultShapeLineValuesViewModel(GradingPropertiesDataViewModel gradingPropertiesDataViewModel, IDefaultShapeLineValues defaultShapeLineValues)
        {
            this.GradingPropertiesDataViewModel = gradingPropertiesDataViewModel;
            this.DefaultShapeLineValues = defaultShapeLineValues;

            defaultShapeLineValues.Changed += OnDefaultShapeLineValuesChanged;
        }

        /// <summary>
        /// Every wrapped property has the same shape. The getter reads the model directly, so the
        /// view model keeps no copy of its own and reflects whatever the model currently holds.
        /// </summary>
        public ushort BindingOffFromStepWidth
        {
            get { return DefaultShapeLineValues.BindingOffFromStepWidth; }
            set
            {
                // Equal values return early: writing 4 when the model already holds 4 opens no
                // transaction and causes no write.
                if (BindingOffFromStepWidth != value)
                {
                    // The model is written inside the transaction lambda. The UI learns of the
                    // change only if the model raises Changed, which reaches
                    // OnDefaultShapeLineValuesChanged.
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeDefaultShapeLineValue, () => this.DefaultShapeLineValues.BindingOffFromStepWidth = value);
                }
            }
        }

        public UnionKeyOrId BindOffKnittingElement
        {
            get
            {
                return DefaultShapeLineValues.BindOffKnittingElement;
            }
            set
            {
                // UnionKeyOrId values are compared with Equals, so equality is whatever that
                // type's Equals defines; a value that Equals the current one is not written.
                if (!BindOffKnittingElement.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeDefaultShapeLineValue, () => this.DefaultShapeLineValues.BindOffKnittingElement = value);
                }
            }
        }

        /// <summary>
        /// The wrapped model, fixed at construction; every bindable property reads and writes
        /// through it.
        /// </summary>
        public IDefaultShapeLineValues DefaultShapeLineValues { get; }

        public UnionKeyOrId FadeOutFillingUnionKeyOrId
        {
            get
            {
                return DefaultShapeLineValues.FadeOutFillingUnionKeyOrId;
            }
            set
            {
                if (!FadeOutFillingUnionKeyOrId.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeDefaultShapeLineValue, () => this.DefaultShapeLineValues.FadeOutFillingUnionKeyOrId = value);
                }
            }
        }

        public ushort FadeOutWidth
        {
            get
            {
                return DefaultShapeLineValues.FadeOutWidth;
            }
            set
            {
                if (FadeOutWidth != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeDefaultShapeLineValue, () => this.DefaultShapeLineValues.FadeOutWidth = value);
                }
            }
        }

        public UnionKeyOrId MultiStepNarrowingFillingUnionKeyOrId
        {
            get
            {
                return DefaultShapeLineValues.MultiStepNarrowingFillingUnionKeyOrId;
            }
            set
            {
                if (!MultiStepNarrowingFillingUnionKeyOrId.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeDefaultShapeLineValue, () => this.DefaultShapeLineValues.MultiStepNarrowingFillingUnionKeyOrId = value);
                }
            }
        }

        public UnionKeyOrId MultiStepWideningFillingUnionKeyOrId
        {
            get
            {
                return DefaultShapeLineValues.MultiStepWideningFillingUnionKeyOrId;
            }
            set
            {
                if (!MultiStepWideningFillingUnionKeyOrId.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeDefaultShapeLineValue, () => this.DefaultShapeLineValues.MultiStepWideningFillingUnionKeyOrId = value);
                }
            }
        }

        public UnionKeyOrId NarrowingFillingUnionKeyOrId
        {
            get
            {
                return DefaultShapeLineValues.NarrowingFillingUnionKeyOrId;
            }
            set
            {
                if (!NarrowingFillingUnionKeyOrId.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeDefaultShapeLineValue, () => this.DefaultShapeLineValues.NarrowingFillingUnionKeyOrId = value);
                }
            }
        }

        /// <summary>
        /// Increase values are int while the widths are ushort; here they are compared and passed
        /// to the model as they are, with no range check.
        /// </summary>
        public int NarrowingIncrease
        {
            get
            {
                return DefaultShapeLineValues.NarrowingIncrease;
            }
            set
            {
                if (NarrowingIncrease != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeDefaultShapeLineValue, () => this.DefaultShapeLineValues.NarrowingIncrease = value);
                }
            }
        }

        public ShapeNarrowingLook NarrowingShapeNarrowingLook
        {
            get
            {
                return DefaultShapeLineValues.NarrowingShapeNarrowingLook;
            }
            set
            {
                if (NarrowingShapeNarrowingLook != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeDefaultShapeLineValue, () => this.DefaultShapeLineValues.NarrowingShapeNarrowingLook = value);
                }
            }
        }

        public ushort NarrowingWidth
        {
            get
            {
                return DefaultShapeLineValues.NarrowingWidth;
            }
            set
            {
                if (NarrowingWidth != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeDefaultShapeLineValue, () => this.DefaultShapeLineValues.NarrowingWidth = value);
                }
            }
        }

        /// <summary>
        /// Null when the shape element constructor built this instance.
        /// </summary>
        [CanBeNull]
        public IGradingPropertiesDataViewModel GradingPropertiesDataViewModel { get; }

        /// <summary>
        /// Null when the grading constructor built this instance.
        /// </summary>
        [CanBeNull]
        public IShapeElementViewModel ShapeElementViewModel { get; }

        public RibType RibType
        {
            get
            {
                return DefaultShapeLineValues.RibType;
            }
            set
            {
                if (RibType != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeDefaultShapeLineValue, () => this.DefaultShapeLineValues.RibType = value);
                }
            }
        }

        public UnionKeyOrId WideningFillingUnionKeyOrId
        {
            get
            {
                return DefaultShapeLineValues.WideningFillingUnionKeyOrId;
            }
            set
            {
                if (!WideningFillingUnionKeyOrId.Equals(value))
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeDefaultShapeLineValue, () => this.DefaultShapeLineValues.WideningFillingUnionKeyOrId = value);
                }
            }
        }

        public int WideningIncrease
        {
            get
            {
                return DefaultShapeLineValues.WideningIncrease;
            }
            set
            {
                if (WideningIncrease != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeDefaultShapeLineValue, () => this.DefaultShapeLineValues.WideningIncrease = value);
                }
            }
        }

        public ShapeOverlapWidthWidening WideningShapeOverlapWidthWidening
        {
            get
            {
                return DefaultShapeLineValues.WideningShapeOverlapWidthWidening;
            }
            set
            {
                if (WideningShapeOverlapWidthWidening != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeDefaultShapeLineValue, () => this.DefaultShapeLineValues.WideningShapeOverlapWidthWidening = value);
                }
            }
        }

        public ushort WideningWidth
        {
            get
            {
                return DefaultShapeLineValues.WideningWidth;
            }
            set
            {
                if (WideningWidth != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.ChangeDefaultShapeLineValue, () => this.DefaultShapeLineValues.WideningWidth = value);
                }
            }
        }

        /// <summary>
        /// Detaches from the model's Changed event. Afterwards, model changes no longer raise
        /// PropertyChanged or ItemChanged here, although the getters and setters still reach the
        /// model.
        /// </summary>
        public void Cleanup()
        {
            DefaultShapeLineValues.Changed -= OnDefaultShapeLineValuesChanged;
        }

        /// <summary>
        /// Subscribers receive the model's own DefaultShapeLineValuesProperties argument, with this
        /// view model as sender, after the matching PropertyChanged has been raised.
        /// </summary>
        public event EventHandler<EventArgs<DefaultShapeLineValuesProperties>> ItemChanged
        {
            add { itemChangedUiWeakEvent.Add(value); }
            remove { itemChangedUiWeakEvent.Remove(value); }
        }

        /// <summary>
        /// Only Translation is re-notified, because the wrapped values are read from the model and
        /// do not depend on the language.
        /// </summary>
        public void OnLanguageChanged()
        {
            OnPropertyChanged(() => Translation);
        }

        /// <summary>
        /// Maps each model property to its bound property name.
        /// </summary>
        private void OnDefaultShapeLineValuesChanged(object sender, EventArgs<DefaultShapeLineValuesProperties> e)
        {
            // A property value without a case raises no PropertyChanged, but execution still
            // reaches the ItemChanged forwarding below.
            switch (e.Argument)
            {
                case DefaultShapeLineValuesProperties.BindOffKnittingElement:
                    OnPropertyChanged(() => BindOffKnittingElement);
                    break;
                case DefaultShapeLineValuesProperties.BindingOffFromStepWidth:
                    OnPropertyChanged(() => BindingOffFromStepWidth);
                    break;
                case DefaultShapeLineValuesProperties.FadeOutWidth:
                    OnPropertyChanged(() => FadeOutWidth);
                    break;
                case DefaultShapeLineValuesProperties.FadeOutFillingUnionKeyOrId:
                    OnPropertyChanged(() => FadeOutFillingUnionKeyOrId);
                    break;
                case DefaultShapeLineValuesProperties.NarrowingShapeNarrowingLook:
                    OnPropertyChanged(() => NarrowingShapeNarrowingLook);
                    break;
                case DefaultShapeLineValuesProperties.NarrowingWidth:
                    OnPropertyChanged(() => NarrowingWidth);
                    break;
                case DefaultShapeLineValuesProperties.NarrowingIncrease:
                    OnPropertyChanged(() => NarrowingIncrease);
                    break;
                case DefaultShapeLineValuesProperties.NarrowingFillingUnionKeyOrId:
                    OnPropertyChanged(() => NarrowingFillingUnionKeyOrId);
                    break;
                case DefaultShapeLineValuesProperties.WideningShapeOverlapWidthWidening:
                    OnPropertyChanged(() => WideningShapeOverlapWidthWidening);
                    break;
                case DefaultShapeLineValuesProperties.WideningWidth:
                    OnPropertyChanged(() => WideningWidth);
                    break;
                case DefaultShapeLineValuesProperties.WideningIncrease:
                    OnPropertyChanged(() => WideningIncrease);
                    break;
                case DefaultShapeLineValuesProperties.WideningFillingUnionKeyOrId:
                    OnPropertyChanged(() => WideningFillingUnionKeyOrId);
                    break;
                case DefaultShapeLineValuesProperties.MultiStepNarrowingFillingUnionKeyOrId:
                    OnPropertyChanged(() => MultiStepNarrowingFillingUnionKeyOrId);
                    break;
                case DefaultShapeLineValuesProperties.MultiStepWideningFillingUnionKeyOrId:
                    OnPropertyChanged(() => MultiStepWideningFillingUnionKeyOrId);
                    break;
                case DefaultShapeLineValuesProperties.RibType:
                    OnPropertyChanged(() => RibType);
                    break;
            }

            // Runs after the switch, so ItemChanged listeners see the bound property already
            // notified; the incoming event args object is passed on unchanged.
            itemChangedUiWeakEvent.FireEvent(this, e);
        }
    }
}
