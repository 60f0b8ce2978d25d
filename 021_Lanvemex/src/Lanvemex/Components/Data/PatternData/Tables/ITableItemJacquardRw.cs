using System.Collections.Generic;

using Lanvemex.Components.Data.PatternData.KnittingElement;
using static Lanvemex.Components.Data.PatternData.State.IControlDataEnums;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Item for a Jacquard.
    /// </summary>
    public interface ITableItemJacquardRw : ITableItemBaseRw
    {
        #region Properties

        /// <summary>
        /// Gets or sets the color usage.
        /// </summary>
        JacquardUseColors ColorUsage { get; set; }

        /// <summary>
        /// Gets or sets the Id of <see cref="KnittingElementSubTypes.Jacquard"/> knitting element.
        /// </summary>
        UnionKeyOrId IdJacquardKe { get; set; }

        /// <summary>
        /// Gets or sets the Id of the <see cref="KnittingElementSubTypes.JacquardNetBackNarrower"/> knitting element.
        /// </summary>
        UnionKeyOrId IdNetBackNarrowerKe { get; set; }

        /// <summary>
        /// Gets or sets the Id of <see cref="KnittingElementSubTypes.JacquardTransitionEnd"/> knitting element.
        /// </summary>
        UnionKeyOrId IdTransitionEndKe { get; set; }

        /// <summary>
        /// Gets or sets the Id of <see cref="KnittingElementSubTypes.JacquardTransitionStart"/> knitting element.
        /// </summary>
        UnionKeyOrId IdTransitionStartKe { get; set; }

        /// <summary>
        /// Gets or sets the index of relief color.
        /// </summary>
        int IndexOfReliefColor { get; set; }

        /// <summary>
        /// Gets or sets the Jacquard sub type.
        /// </summary>
        KnittingElementSubTypes JacquardType { get; set; }

        /// <summary>
        /// Gets or sets the knitting layer.
        /// </summary>
        KwLayer KnittingLayer { get; set; }

        /// <summary>
        /// Gets or sets the knitting technology kind.
        /// </summary>
        KnittingTechnology KnittingTechnology { get; set; }

        /// <summary>
        /// Gets or sets the width of the net back narrower.
        /// </summary>
        /// <remarks>Usually set to 45.</remarks>
        int NetBackNarrowerWidth { get; set; }

        /// <summary>
        /// Gets or sets the offset of the Jacquard knitting element in knitting direction.
        /// </summary>
        Position<int> Offset { get; set; }

        /// <summary>
        /// Gets or sets the offset of the transition start.
        /// </summary>
        int OffsetTransitionStart { get; set; }

        /// <summary>
        /// Gets or sets the picture side for the knitting element.
        /// </summary>
        JacquardPictureSide PictureSide { get; set; }

        /// <summary>
        /// Gets or sets the usage of the stitch length.
        /// </summary>
        JacquardUseOfStitchLength StitchLengthUsage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to use second color sequence.
        /// </summary>
        bool UseSecondColorSequence { get; set; }

        /// <summary>The machine settings a jacquard border copies to the jacquard it makes (kept as set).</summary>
        bool IsSinkerFrontSingle { get; set; }
        bool IsSinkerFrontBack { get; set; }
        bool IsSinkerFrontFront { get; set; }
        bool IsSinkerFrontDouble { get; set; }
        bool IsNeedleKnitting { get; set; }
        bool IsNeedleTucking { get; set; }
        bool IsRearNeedleMissRacking { get; set; }
        bool IsFeederDraw { get; set; }
        bool IsLiftPlateAlone { get; set; }
        bool IsLiftPlateRearNeedle { get; set; }
        bool IsCardReverse { get; set; }
        int PageNumber { get; set; }
        int CamLever { get; set; }

        /// <summary>The drawing attributes the jacquard editor (DesignJacquard) compares and copies: the border width,
        /// the border, filler and bridge elements, the repeat width lists, the chain length and the shift kind (kept as set).</summary>
        int BorderWidth { get; set; }
        UnionKeyOrId BorderKeyOrId { get; set; }
        UnionKeyOrId FillerKeyOrId { get; set; }
        UnionKeyOrId BridgeKeyOrId { get; set; }
        List<int> SpecialRepeatWidthList { get; set; }
        List<int> RepeatWidthList { get; set; }
        int ChainLength { get; set; }
        JacquardShiftKind ShiftKind { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Creates the color sequence item.
        /// </summary>
        /// <param name="colorIndex">Index of the color.</param>
        /// <param name="stitchLengthFront">Length of the front stitch.</param>
        /// <param name="stitchLengthRear">Length of the rear stitch.</param>
        /// <param name="isUserAddedColor">Indicates that the user has added the color.</param>
        /// <returns>
        /// The writeable <see cref="IJacquardColorSequence"/>.
        /// </returns>
        IJacquardColorSequenceRw CreateColorSequenceItem(Key16 colorIndex, Key16 stitchLengthFront, Key16 stitchLengthRear, bool isUserAddedColor);

        /// <summary>
        /// Gets the color sequence by the sequence number.
        /// </summary>
        /// <param name="sequenceNumber">The sequence number.</param>
        /// <returns>The list of <see cref="IJacquardColorSequence"/>.</returns>
        IEnumerable<IJacquardColorSequence> GetColorSequence(JacquardColorSequenceNumber sequenceNumber);

        /// <summary>
        /// Adds the color sequence item.
        /// </summary>
        /// <param name="sequenceNumber">The sequence number.</param>
        /// <param name="item">The item to add.</param>
        void AddColorSequenceItem(JacquardColorSequenceNumber sequenceNumber, IJacquardColorSequenceRw item);

        /// <summary>
        /// Clears the color sequence.
        /// </summary>
        /// <param name="sequenceNumber">The sequence number.</param>
        void ClearColorSequence(JacquardColorSequenceNumber sequenceNumber);

        #endregion
    }
}
