namespace Lanvemex.Components.UI.MainWindow
{
    using Business;
    using Data.PatternData;

    /// <summary>
    /// Mirrors the global edging type as three flags, exactly one of which is true for a known
    /// type. Setting a mode goes through the global status, so every instance stays in step.
    /// </summary>
    public class DrawingEdgingControlViewModel : ViewModelBase
    {
        #region Fields

        private readonly IGlobalStatus globalStatus;

        private bool isEdgingExact;

        private bool isEdgingFree;

        private bool isEdgingOverlaid;

        #endregion Fields

        #region Constructors

        public DrawingEdgingControlViewModel()
        {
            globalStatus = DependencyInjectionFactory.GetInstance<IGlobalStatus>();
            globalStatus.CurrentEdgingTypeChanged += OnCurrentEdgingTypeChanged;
            // Syncs the flags with the current global value straight away, because the event fires
            // only on later changes.
            OnCurrentEdgingTypeChanged(this, new System.EventArgs<EdgingType>(globalStatus.CurrentEdgingType));
        }

        #endregion Constructors

        #region Public Properties

        public bool IsEdgingExact
        {
            get
            {
                return isEdgingExact;
            }

            set
            {
                isEdgingExact = value;
                OnAutoPropertyChanged();
            }
        }

        public bool IsEdgingFree
        {
            get
            {
                return isEdgingFree;
            }

            set
            {
                isEdgingFree = value;
                OnAutoPropertyChanged();
            }
        }

        public bool IsEdgingOverlaid
        {
            get
            {
                return isEdgingOverlaid;
            }

            set
            {
                isEdgingOverlaid = value;
                OnAutoPropertyChanged();
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Unsubscribing is needed because the global status outlives this view model. Without it,
        /// the status would keep this instance alive and keep calling it.
        /// </summary>
        public override void Cleanup()
        {
            globalStatus.CurrentEdgingTypeChanged -= OnCurrentEdgingTypeChanged;
            base.Cleanup();
        }

        internal void SetEdgingExact()
        {
            globalStatus.CurrentEdgingType = EdgingType.Exact;
        }

        internal void SetEdgingFree()
        {
            globalStatus.CurrentEdgingType = EdgingType.Free;
        }

        internal void SetEdgingOverlaid()
        {
            globalStatus.CurrentEdgingType = EdgingType.Overlaid;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// All three flags are cleared first, so an unknown enum value leaves every flag false. The
        /// bound buttons briefly see all three false before one is set.
        /// </summary>
        private void OnCurrentEdgingTypeChanged(object sender, System.EventArgs<EdgingType> e)
        {
            IsEdgingExact = false;
            IsEdgingFree = false;
            IsEdgingOverlaid = false;
            switch (e.Argument)
            {
                case EdgingType.Free:
                    IsEdgingFree = true;
                    break;

                case EdgingType.Exact:
                    IsEdgingExact = true;
                    break;

                case EdgingType.Overlaid:
                    IsEdgingOverlaid = true;
                    break;
            }
        }

        #endregion Private Methods
    }
}
