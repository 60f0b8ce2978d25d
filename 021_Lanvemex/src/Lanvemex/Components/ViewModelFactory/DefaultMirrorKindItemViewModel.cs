using Lanvemex.Components.Data.PatternData;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Repository Viewmodel for the Mirroring (Mirrored / not mirrored).
    /// </summary>
    public class DefaultMirrorKindItemViewModel : DefaultStaticRepositoryItemViewModel, IMirrorKindItemViewModel
    {
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public MirrorKind? Value
        {
            get { return value; }
            // Raises no notification; set this before the item is bound.
            set { this.value = value; }
        }

        /// <summary>
        /// Null stands for an entry with no mirror kind chosen.
        /// </summary>
        private MirrorKind? value;
    }
}
