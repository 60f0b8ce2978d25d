namespace Lanvemex.Components.ViewModelFactory
{
    using System;

    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// Interface for the ViewModel of a /1-D Racking correction/ item in the node dependency list
    /// </summary>
    public interface ITableItemNodeRackingCorrectionViewModel : ITableItemNodeBaseViewModel<ITableItemRefNodeRackingCorrection>
    {
        //// Reason: Property is part of the interface.
        //// ReSharper disable UnusedMemberInSuper.Global
        event EventHandler<EventArgs<TableItemRefNodeRackingCorrectionProperties>> NodeChanged;

        #region NeedleBedRear
        /// <summary>Gets or sets the needle bed rear calculated unit correction value for the assigned gauge.</summary>
        /// <value>Calculated unit correction value as Nullable of sbyte for the assigned gauge.</value>
        sbyte? CorrectionNeedleBedRear
        {
            // The setter takes an sbyte, so a correction is limited to -128..127 units. Null is a
            // separate state from 0 and has to be handled by every reader.
            get; set;
        }

        /// <summary>Gets or sets the needle bed rear correction direction.</summary>
        /// <value>Correction direction as Nullable of DirectionType.</value>
        DirectionType? DirectionNeedleBedRear
        {
            // This is a nullable enum, so a node can have no direction at all. That is not the
            // same as any DirectionType member.
            get; set;
        }

        /// <summary>The view model of correction direction.</summary>
        IDirectionTypeItemViewModel DirectionNeedleBedRearViewModel
        {
            // This member is get-only, so consumers can bind to the direction view model but
            // cannot replace it through this interface.
            get;
        }

        /// <summary>Gets or sets the needle bed rear correction speed.</summary>
        /// <value>Correction speed as Nullable of byte.</value>
        /// <returns>Nullable of byte.</returns>
        byte? SpeedNeedleBedRear
        {
            // A byte holds 0..255. Unlike the correction and overracking values, a speed cannot be
            // negative.
            get; set;
        }

        /// <summary>Gets or sets the needle bed rear overracking.</summary>
        /// <value>Over racking as Nullable of sbyte</value>
        /// <returns>Nullable of sbyte</returns>
        sbyte? OverrackingNeedleBedRear
        {
            // Overracking is signed like the correction, so it can be negative within -128..127.
            // It can also be null.
            get; set;
        }
        #endregion

        #region AdditionalBedRear
        /// <summary>Gets or sets the additional bed rear calculated unit correction value for the assigned gauge.</summary>
        /// <value>Calculated unit correction value as Nullable of sbyte for the assigned gauge.</value>
        sbyte? CorrectionAdditionalBedRear
        {
            // This uses the same sbyte range (-128..127) and null rule as CorrectionNeedleBedRear.
            get; set;
        }

        /// <summary>Gets or sets the additional bed rear correction direction.</summary>
        /// <value>Correction direction as Nullable of DirectionType.</value>
        DirectionType? DirectionAdditionalBedRear
        {
            // The direction can be null independently of the correction value in this region.
            get; set;
        }

        /// <summary>The view model of additional bed rear correction direction.</summary>
        IDirectionTypeItemViewModel DirectionAdditionalBedRearViewModel
        {
            // This member is get-only, like the other direction view models.
            get;
        }

        /// <summary>Gets or sets the additional bed rear correction speed.</summary>
        /// <value>Correction speed as Nullable of byte.</value>
        /// <returns>Nullable of byte.</returns>
        byte? SpeedAdditionalBedRear
        {
            // The speed is a byte, 0..255, and can be null.
            get; set;
        }

        /// <summary>Gets or sets the additional bed rear overracking.</summary>
        /// <value>Over racking as Nullable of sbyte</value>
        /// <returns>Nullable of sbyte</returns>
        sbyte? OverrackingAdditionalBedRear
        {
            // Overracking is signed, -128..127, and can be null.
            get; set;
        }
        #endregion

        #region AdditionalBedFront
        /// <summary>Gets or sets the additional bed front calculated unit correction value for the assigned gauge.</summary>
        /// <value>Calculated unit correction value as Nullable of sbyte for the assigned gauge.</value>
        sbyte? CorrectionAdditionalBedFront
        {
            // This uses the same sbyte range and null rule as the other correction values.
            get; set;
        }

        /// <summary>Gets or sets the additional bed front correction direction.</summary>
        /// <value>Correction direction as Nullable of DirectionType.</value>
        DirectionType? DirectionAdditionalBedFront
        {
            // The direction can be null even while the correction holds a number.
            get; set;
        }

        /// <summary>The view model the additional bed front correction direction.</summary>
        IDirectionTypeItemViewModel DirectionAdditionalBedFrontViewModel
        {
            // This member is get-only, so the object cannot be swapped by a consumer.
            get;
        }

        /// <summary>Gets or sets the additional bed front correction speed.</summary>
        /// <value>Correction speed as Nullable of byte.</value>
        /// <returns>Nullable of byte.</returns>
        byte? SpeedAdditionalBedFront
        {
            // The speed is a byte, 0..255, and can be null.
            get; set;
        }

        /// <summary>Gets or sets the additional bed front overracking.</summary>
        /// <value>Over racking as Nullable of sbyte</value>
        /// <returns>Nullable of sbyte</returns>
        sbyte? OverrackingAdditionalBedFront
        {
            // Overracking is signed, -128..127, and can be null.
            get; set;
        }
        #endregion

        #region AdditionalBedLeft
        /// <summary>Gets or sets the additional bed left calculated unit correction value for the assigned gauge.</summary>
        /// <value>Calculated unit correction value as Nullable of sbyte for the assigned gauge.</value>
        sbyte? CorrectionAdditionalBedLeft
        {
            // This uses the same sbyte range and null rule as the other correction values.
            get; set;
        }

        /// <summary>Gets or sets the additional bed left correction direction.</summary>
        /// <value>Correction direction as Nullable of DirectionType.</value>
        DirectionType? DirectionAdditionalBedLeft
        {
            // The direction can be null independently of the correction value.
            get; set;
        }

        /// <summary>Gets the divided additional bed left view model of correction direction.</summary>
        /// <value>The view model.</value>
        IDirectionTypeItemViewModel DirectionAdditionalBedLeftViewModel
        {
            // This member is get-only, like the other direction view models.
            get;
        }

        /// <summary>Gets or sets the additional bed left correction speed.</summary>
        /// <value>Correction speed as Nullable of byte.</value>
        /// <returns>Nullable of byte.</returns>
        byte? SpeedAdditionalBedDivided
        {
            // The speed is a byte, 0..255, and can be null.
            get; set;
        }

        /// <summary>Gets or sets the additional bed left overracking.</summary>
        /// <value>Over racking as Nullable of sbyte</value>
        /// <returns>Nullable of sbyte</returns>
        sbyte? OverrackingAdditionalBedLeft
        {
            // Overracking is signed, -128..127, and can be null.
            get; set;
        }
        #endregion

        #region AdditionalBedRight
        /// <summary>Gets or sets the additional bed right calculated unit correction value for the assigned gauge.</summary>
        /// <value>Calculated unit correction value as Nullable of sbyte for the assigned gauge.</value>
        sbyte? CorrectionAdditionalBedRight
        {
            // This uses the same sbyte range and null rule as the other correction values.
            get; set;
        }

        /// <summary>Gets or sets the additional bed right correction direction.</summary>
        /// <value>Correction direction as Nullable of DirectionType.</value>
        DirectionType? DirectionAdditionalBedRight
        {
            // The direction can be null independently of the correction value.
            get; set;
        }

        /// <summary>The divided Bed right view model of correction direction.</summary>
        IDirectionTypeItemViewModel DirectionAdditionalBedRightViewModel
        {
            // This member is get-only, like the other direction view models.
            get;
        }

        /// <summary>Gets or sets the additional bed right overracking.</summary>
        /// <value>Over racking as Nullable of sbyte</value>
        /// <returns>Nullable of sbyte</returns>
        sbyte? OverrackingAdditionalBedRight
        {
            // Overracking is signed, -128..127, and can be null.
            get; set;
        }
        #endregion
    }
}
