using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Start;

namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI;
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Class GradingConfigurationViewModel.
    /// </summary>
    public class GradingConfigurationViewModel : BindingBase, IGradingConfigurationViewModel, ICleanup
    {
        #region Internal Fields

            /// <summary>
            /// The start data body reference
            /// </summary>
            private StartDataRefViewModel startDataBodyRefViewModel;

            /// <summary>
            /// The start data collar and blend reference
            /// </summary>
            private StartDataRefViewModel startDataCollarAndBlendRefViewModel;

            /// <summary>
            /// The start data sleeve reference
            /// </summary>
            private StartDataRefViewModel startDataSleeveRefViewModel;

            /// <summary>
            /// The item changed Event
            /// </summary>
            private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        #endregion Internal Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="GradingConfigurationViewModel" /> class.
        /// </summary>
        /// <param name="parentViewModel">The parent view model.</param>
        /// <param name="gradingConfiguration">The grading configuration.</param>
        public GradingConfigurationViewModel(GradingDataViewModel parentViewModel, IGradingConfiguration gradingConfiguration)
        {
            this.ParentViewModel = parentViewModel;
            this.GradingConfiguration = gradingConfiguration;
            // The handler name says definition, but it is attached to the configuration's Changed
            // event.
            this.GradingConfiguration.Changed += this.OnGradingDefinitionChanged;
        }

        #endregion Constructor

        #region Public Properties

        /// <summary> Gets or sets the kind of the fabric. </summary>
        /// <value> The kind of the fabric. </value>
        public FabricType FabricType
        {
            get => this.GradingConfiguration.FabricType;
            set
            {
                if (this.FabricType != value)
                {
                    // Configuration edits run in the Grading transaction.
                    TransactionManagerHelper.UseTransaction(TransactionId.Grading, () => this.GradingConfiguration.FabricType = value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the fill element.
        /// </summary>
        /// <value>
        /// The fill element.
        /// </value>
        public UnionKeyOrId FillElement
        {
            get => GradingConfiguration.FillElement;
            set
            {
                if (FillElement != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Grading, () => GradingConfiguration.FillElement = value);
                }
            }
        }

        /// <summary>
        /// Gets the grading configuration.
        /// </summary>
        /// <value>The grading configuration.</value>
        public IGradingConfiguration GradingConfiguration { get; }

        /// <summary>
        /// Gets or sets the identifier of the shape.
        /// </summary>
        /// <value>The identifier of the shape.</value>
        public Guid ShapeId
        {
            get => this.GradingConfiguration.ShapeId;
            set
            {
                if (this.ShapeId != value)
                {
                    TransactionManagerHelper.UseTransaction(TransactionId.Grading, () => this.GradingConfiguration.ShapeId = value);
                }
            }
        }

        /// <summary>
        /// Gets the shape type control values.
        /// </summary>
        /// <value>The shape type control values.</value>
        public IEnumerable<KeyValuePair<Guid, Guid>> ShapeTypeControlValues
            => GradingConfiguration.ShapeTypeControlValues;

        /// <summary>
        /// Gets the start data body reference.
        /// </summary>
        /// <value>The start data body reference.</value>
        public IStartDataRef StartDataBodyRef => this.GradingConfiguration.StartDataBodyRef;

        /// <summary>
        /// Gets the start data body reference.
        /// </summary>
        /// <value>The start data body reference.</value>
        public IStartDataRefViewModel StartDataBodyRefViewModel
        {
            get
            {
                // The view model is created lazily and kept; it subscribes to the start data
                // object it wraps, so Cleanup has to release it.
                return this.startDataBodyRefViewModel ?? (this.startDataBodyRefViewModel = new StartDataRefViewModel(this.GradingConfiguration.StartDataBodyRef));
            }
        }

        /// <summary>
        /// Gets the start data collar and blend reference.
        /// </summary>
        /// <value>The start data collar and blend reference.</value>
        public IStartDataRef StartDataCollarAndBlendRef => this.GradingConfiguration.StartDataCollarAndBlendRef;

        /// <summary>
        /// Gets the start data collar and blend reference.
        /// </summary>
        /// <value>The start data collar and blend reference.</value>
        public IStartDataRefViewModel StartDataCollarAndBlendRefViewModel
        {
            get
            {
                return this.startDataCollarAndBlendRefViewModel ?? (this.startDataCollarAndBlendRefViewModel = new StartDataRefViewModel(this.GradingConfiguration.StartDataCollarAndBlendRef));
            }
        }

        /// <summary>
        /// Gets the start data sleeve reference.
        /// </summary>
        /// <value>The start data sleeve reference.</value>
        public IStartDataRef StartDataSleeveRef => this.GradingConfiguration.StartDataSleeveRef;  

        /// <summary>
        /// Gets the start data sleeve reference.
        /// </summary>
        /// <value>The start data sleeve reference.</value>
        public IStartDataRefViewModel StartDataSleeveRefViewModel
        {
            get
            {
                return this.startDataSleeveRefViewModel ?? (this.startDataSleeveRefViewModel = new StartDataRefViewModel(this.GradingConfiguration.StartDataSleeveRef));
            }
        }

        #endregion Public Properties

        /// <summary>
        /// Gets the parent.
        /// </summary>
        /// <value>The parent.</value>
        internal GradingDataViewModel ParentViewModel { get; }

        #region Public Methods

        /// <summary>
        /// free own ressources
        /// </summary>
        public void Cleanup()
        {
            // This releases only the child start data view models. The handler attached to
            // GradingConfiguration in the constructor stays attached.
            this.startDataBodyRefViewModel?.Cleanup();
            this.startDataCollarAndBlendRefViewModel?.Cleanup();
            this.startDataSleeveRefViewModel?.Cleanup();
        }

        /// <summary>
        /// Occurs when [item changed].
        /// provides the GradingConfiguration changes to parent, to set flags
        /// </summary>
        public event EventHandler<EventArgs<GradingConfigurationProperties>> ItemChanged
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
        public void OnLanguageChanged()
        {
            // Only Translation is refreshed; child start data view models are not told about the
            // language change here.
            this.OnPropertyChanged(() => this.Translation);
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Called when [grading definition changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs&lt;GradingConfigurationProperties&gt;" /> instance containing the event data.</param>
        private void OnGradingDefinitionChanged(object sender, EventArgs<GradingConfigurationProperties> e)
        {
            GradingConfigurationProperties prop = e.Argument;
            switch (prop)
            {
                // Unlisted properties raise no PropertyChanged but are still forwarded to
                // ItemChanged.
                case GradingConfigurationProperties.FabricType:
                    this.OnPropertyChanged(() => this.FabricType);
                    break;
                case GradingConfigurationProperties.ShapeId:
                    this.OnPropertyChanged(() => this.ShapeId);
                    break;
                case GradingConfigurationProperties.ShapeTypeControlValues:
                    this.OnPropertyChanged(() => this.ShapeTypeControlValues);
                    break;
                case GradingConfigurationProperties.FillElement:
                    this.OnPropertyChanged(() => this.FillElement);
                    break;
            }
            // The original event args are passed on unchanged to ItemChanged listeners.
            this.itemChangedUiWeakEvent.FireEvent(this, e);
        }

        #endregion Private Methods
    }
}
