namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI;
    using System.Collections.Generic;

    /// <summary>
    /// contains the CheckAreaYcOffsetItemViewModel class
    /// </summary>
    public class CheckAreaYcOffsetItemViewModel : ControlDataRepositoryItem<IControlDataCheckAreaYcOffsetRw>, ICheckAreaYcOffsetItemViewModel, IControlDataCheckAreaYcOffsetRw
    {
        /// <summary>
        /// Set only for the template items built for find-replace; while null, the item counts as a
        /// plain value rather than a selector.
        /// </summary>
        private ICheckAreaYcOffsetDataViewModel selectorValue;
        
        /// <summary>
        /// A view model copy of the control data's offset entries, kept in step by ReloadValues
        /// after each add or remove.
        /// </summary>
        private readonly AsyncObservableCollection<ICheckAreaYcOffsetDataViewModel> values = new AsyncObservableCollection<ICheckAreaYcOffsetDataViewModel>();

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckAreaYcOffsetItemViewModel" /> class
        /// </summary>
        /// <param name="controlData">settable checkAreaYcOffset control data</param>
        public CheckAreaYcOffsetItemViewModel(IControlDataCheckAreaYcOffsetRw controlData)
            : base(controlData)
        {
            // Unlike the other items, the constructor sets no display name or indicator, because
            // both read SelectorValue, which is still null here.
            this.ReloadValues();
        }

        /// <summary>
        /// Gets a value indicating whether this instance is a selector or not (e.g. false if it is only a value).
        /// </summary>
        public bool IsSelector
        {
            get
            {
                return this.selectorValue != null;
            }
        }

        /// <summary>
        /// Gets or sets the selector value.
        /// </summary>
        public ICheckAreaYcOffsetDataViewModel SelectorValue
        {
            get
            {
                return this.selectorValue;
            }
            internal set
            {
                // The name and indicator dereference the new value, so assigning null throws.
                this.selectorValue = value;
                this.SetDisplayName();
                this.SetIndicator();
                // IsSelector is derived from this field, so its change is raised by hand.
                this.OnPropertyChanged<bool>(() => this.IsSelector);
                this.OnAutoPropertyChanged();
            }
        }
        
        /// <summary>
        /// Gets the list of possible checkAreaYcOffset values
        /// </summary>
        public AsyncObservableCollection<ICheckAreaYcOffsetDataViewModel> Values
        {
            get
            {
                return this.values;
            }
        }
        
        /// <summary>
        /// Gets the CheckAreaYcOffset values of the control data
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Obsolete ("Don't use it.")]
        IEnumerable<CheckAreaYcOffsetData> IControlDataCheckAreaYcOffsetRw.Values
        {
            get
            {
                // The data-typed list is hidden; callers use the view model list Values instead.
                throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Adds a new checkAreaYcOffset value
        /// </summary>
        /// <param name="checkAreaYcOffsetData">the checkAreaYcOffset value which should be added</param>
        public void Add(ICheckAreaYcOffsetDataViewModel checkAreaYcOffsetData)
        {
            // Accepts only CheckAreaYcOffsetDataViewModel instances; any other implementation
            // fails the cast.
            this.ControlData.Add(((CheckAreaYcOffsetDataViewModel)checkAreaYcOffsetData).Data);
            // A full rebuild creates new view model objects, so references held into Values from
            // before are no longer in the list.
            this.ReloadValues();
        }
        
        /// <summary>
        /// Removes a checkAreaYcOffset value
        /// </summary>
        /// <param name="checkAreaYcOffsetData">The checkAreaYcOffset value which should be removed</param>
        /// <returns>True if the checkAreaYcOffset could be removed successfully, else false.</returns>
        public bool Remove(ICheckAreaYcOffsetDataViewModel checkAreaYcOffsetData)
        {
            // The data is removed from the control data first; the list is rebuilt even when
            // nothing was removed.
            var ret = this.ControlData.Remove(((CheckAreaYcOffsetDataViewModel)checkAreaYcOffsetData).Data);
            this.ReloadValues();
            return ret;
        }
        
        /// <summary>
        /// Adds a new checkAreaYcOffset value
        /// </summary>
        /// <param name="checkAreaYcOffsetData">the checkAreaYcOffset value which should be added</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Obsolete("Don't use it.")]
        public void Add(CheckAreaYcOffsetData checkAreaYcOffsetData)
        {
            // The data-typed overloads of the interface are blocked so that changes always go
            // through the view model overloads and keep Values in step.
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Removes a checkAreaYcOffset value
        /// </summary>
        /// <param name="checkAreaYcOffsetData">The checkAreaYcOffset value which should be removed</param>
        /// <returns>True if the checkAreaYcOffset could be removed successfully, else false.</returns>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Obsolete("Don't use it.")]
        public bool Remove(CheckAreaYcOffsetData checkAreaYcOffsetData)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Sets the display name.
        /// </summary>
        protected override void SetDisplayName()
        {
            // Requires SelectorValue to be set; called with no selector it throws.
            this.DisplayText = this.SelectorValue.DisplayText;
            this.DisplayTextWithValue = this.SelectorValue.DisplayTextWithValue;
        }

        /// <summary>
        /// Sets the indicator (<see cref="RepositoryItem.IndicatorColor" /> and 
        /// <see cref="RepositoryItem.IndicatorIconResource" />)
        /// </summary>
        protected override void SetIndicator()
        {  
            this.IndicatorColor = this.SelectorValue.IndicatorColor;
            this.IndicatorIconResource = this.SelectorValue.IndicatorIconResource;
        }

        private void ReloadValues()
        {
            this.values.Clear();
            foreach (var checkAreaYcOffsetData in this.ControlData.Values)
            {
                // Each wrapper shares its data object with the control data, so editing a wrapper
                // changes the stored entry.
                this.values.Add(new CheckAreaYcOffsetDataViewModel(checkAreaYcOffsetData));
            }
        }
    }
}
