/*
 * Declares the yarn carrier table and its items in two views: a read view, and a writable Rw view
 * that GetWriteable returns with the same properties plus setters. The table interface joins the
 * two views as the type arguments of ITable.
 */
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.State;
using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary> Таблица носиков </summary>
    public interface ITableYarnCarrier : ITable<ITableItemYarnCarrier, ITableItemYarnCarrierRw> { }

    public partial interface ITableItemYarnCarrier : 
        ITableItemBase,
        IDataContract,
        ILanvemexCloneable<ITableItemBase>, 
        IComparable
    {
        IControlDataEnums.YCBorderPos BorderPos { get; }
        UInt16 BorderPosOffsetNeedle { get; }
        Byte ReplacementColor { get; }
        Byte? YcHomePositionLeft { get; }
        Byte? YcHomePositionRight { get; }
        IControlDataEnums.YCSwing Swing { get; }
        Boolean IsPlatingAutarc { get; }
        IControlDataEnums.Clamp Clamp { get; }
        /// <summary>
        /// This is the only property of the read view that also has a setter, so it can be changed
        /// without going through GetWriteable.
        /// </summary>
        UInt16 ClampOffsetRow { get; set; }
        Int16 CorrectionLeft { get; }
        Int16 CorrectionRight { get; }
        Int16 YdLeft { get; }
        Int16 YdRight { get; }
        UInt16 Order { get; }

        ITableItemYarnCarrierRw GetWriteable();
    }

    public partial interface ITableItemYarnCarrierRw : 
        ITableItemBaseRw, 
        IDataContract,
        ILanvemexCloneable<ITableItemBaseRw>
    {
        /// <summary>
        /// The Rw view extends the Rw base and clones as ITableItemBaseRw. Unlike the read view, it
        /// is not IComparable.
        /// </summary>
        IControlDataEnums.YCBorderPos BorderPos { get; set; }
        UInt16 BorderPosOffsetNeedle { get; set; }
        Byte ReplacementColor { get; set; }
        Byte? YcHomePositionLeft { get; set; }
        Byte? YcHomePositionRight { get; set; }
        IControlDataEnums.YCSwing Swing { get; set; }
        Boolean IsPlatingAutarc { get; set; }
        IControlDataEnums.Clamp Clamp { get; set; }
        UInt16 ClampOffsetRow { get; set; }
        Int16 CorrectionLeft { get; set; }
        Int16 CorrectionRight { get; set; }
        Int16 YdLeft { get; set; }
        Int16 YdRight { get; set; }
        UInt16 Order { get; set; }
    }
} // ns
