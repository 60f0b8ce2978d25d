/*
 * Pairs a control-data object with a kind in one mutable argument object. Both properties just
 * store and return their fields, and nothing checks that Kind fits ControlData.
 */
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Vision.Decoration.Controllers
{
    /// <summary>
    /// Defines the parameter set that are needed for ControlsDataFinderHolder argument list
    /// </summary>
    sealed class ControlsDataFinderArgs
    {
        /// <summary>
        /// This is null until a caller assigns it.
        /// </summary>
        private IControlDataBase controlData;
        private ControlDataKind kind;

        public ControlsDataFinderArgs()
        {
        }

        public IControlDataBase ControlData
        {
            get
            {
                return controlData;
            }

            set
            {
                controlData = value;
            }
        }

        public ControlDataKind Kind
        {
            get
            {
                return kind;
            }

            set
            {
                kind = value;
            }
        }
    }
}
