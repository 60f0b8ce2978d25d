/*
 * Declares a knitting element split into regions. It bundles the element's metadata header, its
 * state data and an optional owning presenter, with type and sub-type flags and a thumbnail
 * refresh. The attribute ties the type to InfoModifiedMessage events.
 */
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.PatternData.KnittingElement
{
    [EventMessageProvider(typeof(InfoModifiedMessage<>))]
    public interface IRegionizedKnittingElementData : IDataContract, IStateDataPresenter, IModifyEnqueue
                                                     ,IMetaDataPresenter, ITableDataPresenter
    {
        IKnittingElementMetaData        MetaData { get; }
        /// <summary>
        /// This is nullable, so an element need not belong to any presenter.
        /// </summary>
        IKnittingElementsDataPresenter? Presenter { get; set; }
        IKnittingElementStateData       StateData { get; }

        bool                            IsLocalized { get; }
        bool                            IsShadow { get; }
        bool                            IsFormModule { get; }

        KnittingElementTypes            KnittingElementType { get; set; }
        KnittingElementSubTypes         KnittingElementSubType { get; set; }
        DldTilingMode                   DldTilingMode { get; }

        void UpdateThumbnail();
    }
}
