using System.Collections.Generic;

using Lanvemex.Components.Data.PatternData.KnittingElement;
using static Lanvemex.Components.Data.PatternData.State.IControlDataEnums;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Item for a Jacquard.
    /// </summary>
    public interface ITableItemJacquard : ITableItemBase
    {
        #region Properties

        /// <summary>
        /// Gets the color usage.
        /// </summary>
        JacquardUseColors ColorUsage { get; }

        /// <summary>
        /// Gets the Id of <see cref="KnittingElementSubTypes.Jacquard"/> knitting element.
        /// </summary>
        UnionKeyOrId IdJacquardKe { get; }

        /// <summary>
        /// Gets the Id of the <see cref="KnittingElementSubTypes.JacquardNetBackNarrower"/> knitting element.
        /// </summary>
        UnionKeyOrId IdNetBackNarrowerKe { get; }

        /// <summary>
        /// Gets the Id of <see cref="KnittingElementSubTypes.JacquardTransitionEnd"/> knitting element.
        /// </summary>
        UnionKeyOrId IdTransitionEndKe { get; }

        /// <summary>
        /// Gets the Id of <see cref="KnittingElementSubTypes.JacquardTransitionStart"/> knitting element.
        /// </summary>
        UnionKeyOrId IdTransitionStartKe { get; }

        /// <summary>
        /// Gets the index of relief color.
        /// </summary>
        int IndexOfReliefColor { get; }

        /// <summary>
        /// Gets the Jacquard sub type.
        /// </summary>
        KnittingElementSubTypes JacquardType { get; }

        /// <summary>
        /// Gets the knitting layer.
        /// </summary>
        KwLayer KnittingLayer { get; }

        /// <summary>
        /// Gets the knitting technology kind.
        /// </summary>
        KnittingTechnology KnittingTechnology { get; }

        /// <summary>
        /// Gets the width of the net back narrower.
        /// </summary>
        /// <remarks>Usually set to 45.</remarks>
        int NetBackNarrowerWidth { get; }

        /// <summary>
        /// Gets the offset of the Jacquard knitting element in knitting direction.
        /// </summary>
        Position<int> Offset { get; }

        /// <summary>
        /// Gets the offset of the transition start.
        /// </summary>
        int OffsetTransitionStart { get; }

        /// <summary>
        /// Gets the picture side for the knitting element.
        /// </summary>
        JacquardPictureSide PictureSide { get; }

        /// <summary>
        /// Gets the usage of the stitch length.
        /// </summary>
        JacquardUseOfStitchLength StitchLengthUsage { get; }

        /// <summary>
        /// Gets a value indicating whether to use second color sequence.
        /// </summary>
        bool UseSecondColorSequence { get; }

        /// <summary>The machine settings a jacquard border copies to the jacquard it makes (kept as set).</summary>
        bool IsSinkerFrontSingle { get; }
        bool IsSinkerFrontBack { get; }
        bool IsSinkerFrontFront { get; }
        bool IsSinkerFrontDouble { get; }
        bool IsNeedleKnitting { get; }
        bool IsNeedleTucking { get; }
        bool IsRearNeedleMissRacking { get; }
        bool IsFeederDraw { get; }
        bool IsLiftPlateAlone { get; }
        bool IsLiftPlateRearNeedle { get; }
        bool IsCardReverse { get; }
        int PageNumber { get; }
        int CamLever { get; }

        /// <summary>The drawing attributes the jacquard editor (DesignJacquard) compares and copies: the border width,
        /// the border, filler and bridge elements, the repeat width lists, the chain length and the shift kind (kept as set).</summary>
        int BorderWidth { get; }
        UnionKeyOrId BorderKeyOrId { get; }
        UnionKeyOrId FillerKeyOrId { get; }
        UnionKeyOrId BridgeKeyOrId { get; }
        List<int> SpecialRepeatWidthList { get; }
        List<int> RepeatWidthList { get; }
        int ChainLength { get; }
        JacquardShiftKind ShiftKind { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the color sequence by the sequence number.
        /// </summary>
        /// <param name="sequenceNumber">The sequence number.</param>
        /// <returns>The list of <see cref="IJacquardColorSequence"/>.</returns>
        IEnumerable<IJacquardColorSequence> GetColorSequence(JacquardColorSequenceNumber sequenceNumber);

        /// <summary>
        /// Gets the item writeable.
        /// </summary>
        /// <returns>The item.</returns>
        ITableItemJacquardRw GetWriteable();

        #endregion
    }
}
