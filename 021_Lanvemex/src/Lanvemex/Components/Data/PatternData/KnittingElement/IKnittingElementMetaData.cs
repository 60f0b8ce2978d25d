using System;
using System.Runtime.InteropServices;
using System.Windows.Media;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.PatternData.KnittingElement
{
    /// <summary>
    /// The fixed Guid gives this interface a stable COM identity; changing it breaks anything that
    /// looks the type up by that Guid.
    /// </summary>
    [Guid("79655969-8EE3-47F7-B27E-94F23419552A")]
    public interface IKnittingElementMetaData : IMetaData, IDataContract, ILanvemexCloneable<IKnittingElementMetaData>
    {
        string  Name { get; set; }
        string  FilePath { get; set; }
        /// <summary>
        /// Id has no setter, so an element's identity stays fixed while Key, Parent and Variant can
        /// be reassigned.
        /// </summary>
        Guid    Id { get; }
        FKey16  Key { get; set; }
        Guid    Parent { get; set; }
        ushort  Variant { get; set; }
        FabricType FabricType { get; set; }
        /// <summary>
        /// Thumbnail may be null when no image has been stored; ThumbnailImage is then also allowed
        /// to be null.
        /// </summary>
        byte[]? Thumbnail { get; set; }
        ImageSource? ThumbnailImage { get; }
        /// <summary>
        /// When set, the thumbnail is meant to stay as it is rather than be regenerated.
        /// </summary>
        bool    IsThumbnailFixed { get; set; }
        DataColor   Color { get; set; }
        bool    IsFirmware { get; set; }
        bool    IsFromDb { get; set; }
        bool    IsUsed { get; set; }
        bool    IsRepetition { get; set; }
        bool    IsChecked { get; set; }
        bool    IsValid { get; set; }
        bool    CanMirrorToRight { get; set; }
        bool    HasConnections { get; set; }
        /// <summary>
        /// 1 where the element's single bed templates are adjusted to double bed ones.
        /// </summary>
        byte    AdjustSingleToDouble { get; set; }
        System.Collections.Generic.IEnumerable<IKnittingElementModificationHistoryItem> ModificationHistory { get; }
        string  Description { get; set; }
        /// <summary>
        /// The time (UTC) the element was last stored, set by the knitting element store.
        /// </summary>
        DateTime LastModified { get; set; }
        /// <summary>
        /// An empty header carries no element id.
        /// </summary>
        bool    IsEmpty { get; }
        /// <summary>
        /// A fixed-size element is stored without its description.
        /// </summary>
        bool    IsFixedSize { get; }
        /// <summary>
        /// Whether the header was changed since it was loaded; the store clears it after restoring stored values.
        /// </summary>
        bool    IsModified { get; set; }
        bool    IsAttribTransfer1x1 { get; set; }
        bool    IsAttribTransferSurrounding { get; set; }
        bool    IsAttribCombineCastOffAndTransfer { get; set; }
        bool    IsAttribKwTransferLayerSeparation { get; set; }
        bool    IsAttribKwNoMoveOverLayers { get; set; }
        Guid    KnittingElementTechnic1x1 { get; set; }
        Guid    KnittingElementRackedBeds { get; set; }
        string DocumentWindows { get; set; }
        /// <summary>
        /// The layout array may be null, independent of the DocumentWindows string.
        /// </summary>
        string[]? DocumentWindowsLayout { get; set; }
        Guid    ActiveRegionId { get; set; }
        ShapeFlags ActiveShapeFlags { get; set; }

        event EventHandler<MetaDataChangedEvent> Changed;
    }
}
