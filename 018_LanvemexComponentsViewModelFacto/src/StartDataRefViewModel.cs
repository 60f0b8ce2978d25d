using Lanvemex.Components.Data.PatternData.Start;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// viewmodel for startdataref objects
    /// </summary>
    public class StartDataRefViewModel : StartDataBaseViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StartDataRefViewModel" /> class.
        /// </summary>
        /// <param name="startDataRef">The start data reference.</param>
        public StartDataRefViewModel(IStartDataRef startDataRef) : base(startDataRef)
        {
        }
    }
}
