using System;

namespace Lanvemex.Components.Business.Importers.M1Import
{
    /// <summary>
    /// Event data to request the selection of an MDV state.
    /// </summary>
    public sealed class MdvStateRequestEvent : EventArgs
    {
        private string[] _allStates;
        private string _selectedState;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="allStates">All selectable states.</param>
        public MdvStateRequestEvent(string[] allStates)
        {
            // The array is stored as passed, so later changes by the caller are seen through
            // AllStates.
            AllStates = allStates;
        }

        /// <summary>
        /// Gets all selectable states.
        /// </summary>
        public string[] AllStates
        {
            get
            {
                return _allStates;
            }

            private set
            {
                _allStates = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected state.
        /// </summary>
        public string SelectedState
        {
            get
            {
                return _selectedState;
            }

            set
            {
                _selectedState = value;
            }
        }
    }
}
