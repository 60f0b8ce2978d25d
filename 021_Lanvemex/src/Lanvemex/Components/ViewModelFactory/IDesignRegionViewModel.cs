/*
 * View model for one design region. It carries the region's identity, its configuration and
 * configuration view model, technic state and Sintral status flags, design and technic state
 * thumbnails at several sizes, and shape size and start data. Most members are read-only. Callers
 * can set only the description, id, index, name, current-region and visibility flags, knitting
 * technology, part size, runtime, shape size id and yarn consumption.
 */
using System;
using System.Windows.Media.Imaging;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.ViewModelFactory
{
    public interface IDesignRegionViewModel : IRepositoryItem
    {
        /// <summary>
        /// CanChangeVisible is read-only and separate from the settable IsVisible.
        /// </summary>
        bool CanChangeVisible { get; }

        IConfigurationData Configuration { get; }

        string Description { get; set; }

        int DesignStateNeedles { get; }

        BitmapSource DesignStateThumbnail128X168 { get; }

        BitmapSource DesignStateThumbnail16X16 { get; }

        BitmapSource DesignStateThumbnail64X64 { get; }

        int DesignStateVisualRows { get; }

        bool HasSintralData { get; }

        bool HasTechnicState { get; }

        bool HasTechnicStateErrorInProcess { get; }

        /// <summary>
        /// Id is a settable Guid, while Key is a read-only Key16.
        /// </summary>
        Guid Id { get; set; }

        int Index { get; set; }

        bool IsCurrentRegion { get; set; }

        bool IsSintralOutOfDate { get; }

        bool IsTechnicStateModifiedByUser { get; }

        bool IsTechnicStateOutOfDate { get; }

        bool IsVisible { get; set; }

        Key16 Key { get; }

        Data.PatternData.KnittingTechnology KnittingTechnology { get; set; }

        string KnittingTechnologyDescription { get; }

        string Name { get; set; }

        int NrOfRows { get; }

        int PartSize { get; set; }

        IDesignRegionData RegionData { get; }

        /// <summary>
        /// The new modifier marks this as hiding an inherited Runtime member; calls through this
        /// interface reach the settable nullable TimeSpan declared here.
        /// </summary>
        new TimeSpan? Runtime { get; set; }

        IShapeSizeItemViewModel SelectedShapeSizeItem { get; }

        Guid ShapeSizeId { get; set; }

        IStartDataRefViewModel StartDataViewModel { get; }

        ITechnicStateData TechnicState { get; }

        int TechnicStateNeedles { get; }

        int TechnicStateRows { get; }

        BitmapSource TechnicStateThumbnail64X64 { get; }

        int TechnicStateVisualRows { get; }

        IYarnConsumption[] YarnConsumption { get; set; }

        IConfigurationViewModel ConfigurationViewModel { get; }

        /// <summary>
        /// Moves the pattern's Sintral position to this region; with raiseChanged, its Sintral
        /// values are announced as changed.
        /// </summary>
        void SetSintralPosition(bool raiseChanged);
    }
}
