using System;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI;
using Lanvemex.Translation;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// View model to build repository of <see cref="LinkingRowPositionKind"/> elements.
    /// </summary>
    public class LinkingRowPositionKindViewModel : StaticRepository<ILinkingRowPositionKindItemViewModel, LinkingRowPositionKind>, ILinkingRowPositionKindViewModel
    {
        /// <summary>
        /// Every LinkingRowPositionKind value is offered, in enum numeric order. A new enum member
        /// must get a case in the item's SetDisplayName.
        /// </summary>
        public LinkingRowPositionKindViewModel()
        {
            InternalItems = new AsyncObservableCollection<ILinkingRowPositionKindItemViewModel>();

            foreach (var value in System.Enum.GetValues(typeof(LinkingRowPositionKind)))
            {
                InternalItems.Add(this.CreateNewItem((LinkingRowPositionKind)value));
            }
        }

        #region Overrides

        /// <summary>
        /// Create a new item used in internal repository.
        /// </summary>
        internal sealed override ILinkingRowPositionKindItemViewModel CreateNewItem(LinkingRowPositionKind value)
        {
            return new LinkingRowPositionKindItemViewModel(value);
        }

        /// <summary>
        /// Set base data for this view model.
        /// </summary>
        protected override void SetBaseInformation()
        {

        }
        #endregion
    }
}
