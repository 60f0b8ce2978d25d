using Lanvemex.Components.Data.PatternData.Start;

namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Infrastructure;
    using System;
    
    /// <summary> object for design region start data. </summary>
    public class DesignRegionStartDataViewModel : StartDataBaseViewModel
    {
        
        
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DesignRegionStartDataViewModel" /> class.
        /// </summary>
        /// <param name="parentViewModel">The parent view model.</param>
        /// <param name="startDataRef">The start data reference.</param>
        public DesignRegionStartDataViewModel(DesignRegionViewModel parentViewModel, IStartDataRef startDataRef) : base(startDataRef)
        {
            this.ParentViewModel = parentViewModel;
        }

        /// <summary>
        /// Gets the parent view model.
        /// </summary>
        /// <value>
        /// The parent view model.
        /// </value>
        public DesignRegionViewModel ParentViewModel { get; }

        /// <summary>
        /// Fires the item changed event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs&lt;StartDataRefProperties&gt;" /> instance containing the event data.</param>
        protected override void FireItemChangedEvent(EventArgs<StartDataRefProperties> e)
        {
            // Local ItemChanged listeners are notified first, then the grandparent view model,
            // which receives the design region view model as the source.
            base.FireItemChangedEvent(e);
            // ParentViewModel and its ParentViewModel must both be non-null here, or forwarding
            // throws.
            ParentViewModel.ParentViewModel.FireStartDataChangedEvent(ParentViewModel, e);
        }
    }
}
