namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.Machine;
    using Lanvemex.Components.UI;
    using Lanvemex.Translation;
    using System;

	/// <summary>
	/// ViewModel class for the <see cref="YcType"/> enum
	/// </summary>
	public class YcTypeViewModel : StaticRepository<IYcTypeItemViewModel, YcType>, IYcTypeViewModel
	{
        /// <summary>
        /// Constructor
        /// </summary>
        public YcTypeViewModel() : base()
        {
            // The collection is created here before filling, so items appear in the order
            // Enum.GetValues returns, which is ascending by underlying numeric value, not
            // declaration order.
            InternalItems = new AsyncObservableCollection<IYcTypeItemViewModel>();

            // One item per enum member; adding a YcType member adds a combo entry automatically,
            // and it needs a case in the item's switches to get a proper label and icon.
            foreach (YcType hsprYcType in Enum.GetValues(typeof(YcType)))
            {
                InternalItems.Add(CreateNewItem(hsprYcType));
            }
        }

        /// <summary>
        /// Creates a new item.
        /// </summary>
        internal override sealed IYcTypeItemViewModel CreateNewItem(YcType value)
        {
            return new YcTypeItemViewModel(value);
        }

        /// <summary>
        /// Set the display name.
        /// </summary>
        protected override void SetBaseInformation()
        {
            // This repository's display name uses the "ShapeElementRasterViewModel" key, the same
            // key ShapeInputUnitViewModel uses.
            DisplayName = TranslationManager.Translation["ShapeElementRasterViewModel"].ToString();
        }
    }
}
