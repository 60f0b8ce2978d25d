using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Class GradingDataViewModel.
    /// </summary>
    public class GradingDataViewModel : TablePresenterViewModel, IGradingDataViewModel
    {
        #region Private Fields

            /// <summary>
            /// The grading configuration
            /// </summary>
            private GradingConfigurationViewModel gradingConfigurationViewModel;

            /// <summary>
            /// The grading definition
            /// </summary>
            private GradingDefinitionViewModel gradingDefinitionViewModel;

            /// <summary>
            /// The grading properties
            /// </summary>
            private GradingPropertiesDataViewModel gradingPropertiesDataViewModel;

            /// <summary>
            /// The item changed Event
            /// </summary>
            private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        #endregion Private Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="GradingDataViewModel" /> class.
        /// </summary>
        /// <param name="parentViewModel">The parent view model.</param>
        /// <param name="gradingData">The grading data.</param>
        public GradingDataViewModel(ShapeDataViewModel parentViewModel, IGradingData gradingData) : base(gradingData, TableDataPresenterType.GradingData, true)
        {
            this.ParentViewModel = parentViewModel;
            this.GradingData = gradingData;
            // This subscription is removed again in Cleanup; until then the grading data holds a
            // reference to this view model.
            this.GradingData.Changed += this.OnGradingDataChanged;
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// Gets the grading configuration.
        /// </summary>
        /// <value>The grading configuration.</value>
        public IGradingConfigurationViewModel GradingConfigurationViewModel
        {
            get
            {
                // Created on first access and then reused, so Cleanup and OnLanguageChanged only
                // reach child view models that have already been created.
                return this.gradingConfigurationViewModel ?? (this.gradingConfigurationViewModel = new GradingConfigurationViewModel(this, this.GradingData.GradingConfiguration));
            }
        }

        /// <summary>
        /// Gets the grading data.
        /// </summary>
        /// <value>The grading data.</value>
        public IGradingData GradingData { get; }

        /// <summary>
        /// Gets the grading definition.
        /// </summary>
        /// <value>The grading definition.</value>
        public IGradingDefinitionViewModel GradingDefinitionViewModel
        {
            get
            {
                return this.gradingDefinitionViewModel ?? (this.gradingDefinitionViewModel = new GradingDefinitionViewModel(this, this.GradingData.GradingDefinition));
            }
        }

        /// <summary>
        /// Gets the grading properties.
        /// </summary>
        /// <value>The grading properties.</value>
        public IGradingPropertiesDataViewModel GradingPropertiesDataViewModel
        {
            get
            {
                return this.gradingPropertiesDataViewModel ?? (this.gradingPropertiesDataViewModel = new GradingPropertiesDataViewModel(this, this.GradingData.GradingProperties));
            }
        }

        /// <summary>
        /// Gets or sets the key of the selected shape size.
        /// </summary>
        /// <value>The key of the selected shape size.</value>
        public Guid SelectedShapeSizeId
        {
            // This reads straight from the data, so it always reflects the stored value, including
            // values set outside this view model.
            get => this.GradingData.SelectedShapeSizeId;
            set
            {
                if (this.SelectedShapeSizeId != value)
                {
                    // Grading selection changes use the Pattern transaction id, unlike the Fabric
                    // id used for the start data.
                    TransactionManagerHelper.UseTransaction(TransactionId.Pattern, () => this.GradingData.SelectedShapeSizeId = value);
                }
            }
        }

        /// <summary>
        /// Gets the selected shape size.
        /// </summary>
        /// <value>The selected shape size.</value>
        public IShapeSizeItemViewModel SelectedShapeSizeViewModel => ParentViewModel.Items.FirstOrDefault(itm => itm.Id == this.SelectedShapeSizeId);

        /// <summary>
        /// Gets the size the user drew the shape in (the base size), to which the other sizes are graded.
        /// </summary>
        public IShapeSizeItemViewModel UserSizeViewModel => ParentViewModel.Items.FirstOrDefault(itm => itm.IsBase);

        /// <summary>
        /// Gets the parent.
        /// </summary>
        /// <value>The parent.</value>
        public IShapeDataViewModel ShapeDataViewModel => ParentViewModel;

        #endregion Public Properties

        /// <summary>
        /// Gets the parent.
        /// </summary>
        /// <value>The parent.</value>
        internal ShapeDataViewModel ParentViewModel { get; }

        #region Public Methods

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public override void Cleanup()
        {
            // The handler is detached first so that no change event reaches children that are
            // being cleaned up; null-conditional calls skip children never created.
            this.GradingData.Changed -= this.OnGradingDataChanged;
            this.gradingDefinitionViewModel?.Cleanup();
            this.gradingPropertiesDataViewModel?.Cleanup();
            this.gradingConfigurationViewModel?.Cleanup();
            // Base cleanup runs last, after the children have been released.
            base.Cleanup();
        }

        /// <summary>
        /// Occurs when [item changed].
        /// Provides Item Change to Parent to set flags
        /// </summary>
        public event EventHandler<EventArgs<GradingDataProperties>> ItemChanged
        {
            add
            {
                this.itemChangedUiWeakEvent.Add(value);
            }

            remove
            {
                this.itemChangedUiWeakEvent.Remove(value);
            }
        }

        /// <summary>
        /// Called when [language changed].
        /// </summary>
        public override void OnLanguageChanged()
        {
            // Only child view models that already exist are refreshed; ones created later start
            // with the current language.
            this.gradingDefinitionViewModel?.OnLanguageChanged();
            this.gradingPropertiesDataViewModel?.OnLanguageChanged();
            this.gradingConfigurationViewModel?.OnLanguageChanged();
            base.OnLanguageChanged();
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Sets the base information.
        /// </summary>
        protected override void SetBaseInformation()
        {
            // no information needed in this class, concrete class type is known
        }

        /// <summary>
        /// Called when [grading data changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs&lt;GradingDataProperties&gt;" /> instance containing the event data.</param>
        private void OnGradingDataChanged(object sender, EventArgs<GradingDataProperties> e)
        {
            GradingDataProperties prop = e.Argument;
            switch (prop)
            {
                // A new selection also changes the resolved size view model, so both bindings are
                // refreshed.
                case GradingDataProperties.SelectedShapeSizeId:
                    this.OnPropertyChanged(() => this.SelectedShapeSizeId);
                    this.OnPropertyChanged(() => this.SelectedShapeSizeViewModel);
                    break;
            }
            // Listeners receive a new args instance carrying the same property value, not the
            // original event object.
            this.itemChangedUiWeakEvent.FireEvent(this, new EventArgs<GradingDataProperties>(e.Argument));
        }

        #endregion Private Methods
    }
}
