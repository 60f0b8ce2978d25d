/*
 * Declares a machine's set of cam functions, keyed by knitting system, needle bed and carriage
 * direction. It offers queries for possible and valid functions and operations that set or remove
 * one function or many at a time. IMcAttribCamFunctionItem holds one such key with its function
 * list, and CamFunctionProperties names the recorded changes.
 */
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;
using static Lanvemex.Components.Data.PatternData.State.IControlDataEnums;

namespace Lanvemex.Components.Data.PatternData.Machine
{
    public interface IMcAttribCamFunction : IDataContract, IDataContractRef
    {
        /// <summary>
        /// This is a parameterless initialiser, followed by a copy into another cam function set.
        /// </summary>
        void InitCamFunctions();
        void CopyToCamFunctions(IMcAttribCamFunction camFunctions);

        IEnumerable<SysFunction> PossibleCamFunctions(KnittingSystem systemNumber, IControlDataEnums.NeedleBed needleBed,
            CarriageDirection carriageDirection);

        IEnumerable<SysFunction> ValidCamFunctions(KnittingSystem systemNumber, IControlDataEnums.NeedleBed needleBed,
            CarriageDirection carriageDirection);

        bool HasCamFunction(KnittingSystem systemNumber, IControlDataEnums.NeedleBed needleBed,
            CarriageDirection carriageDirection, SysFunction camFunction);

        bool HasCamFunctions(KnittingSystem systemNumber, IControlDataEnums.NeedleBed needleBed,
            CarriageDirection carriageDirection);

        /// <summary>
        /// This overload is keyed only by knitting system, without a needle bed or a direction.
        /// </summary>
        bool HasCamFunctions(KnittingSystem systemNumber);

        void SetCamFunction(KnittingSystem systemNumber, IControlDataEnums.NeedleBed needleBed,
            CarriageDirection carriageDirection, SysFunction camFunction);

        void SetCamFunction(KnittingSystem systemNumber, IControlDataEnums.NeedleBed needleBed,
            CarriageDirection carriageDirection, IEnumerable<SysFunction> camFunctions);

        void RemoveCamFunction(KnittingSystem systemNumber, IControlDataEnums.NeedleBed needleBed,
            CarriageDirection carriageDirection, SysFunction camFunction);

        void RemoveCamFunction(KnittingSystem systemNumber, IControlDataEnums.NeedleBed needleBed,
            CarriageDirection carriageDirection, IEnumerable<SysFunction> camFunctions);


    }

    public interface IMcAttribCamFunctionItem
    {
        /// <summary>
        /// This is an int key kept alongside the three-part key of system, bed and direction.
        /// </summary>
        int Key { get; set; }
        KnittingSystem SystemNumber { get; set; }        
        IControlDataEnums.NeedleBed NeedleBed { get; set; }
        CarriageDirection CarriageDirection { get; set; }
        IEnumerable<SysFunction> CamFunctions { get; }
        /// <summary>
        /// Adding and removing a single function each return a bool to the caller.
        /// </summary>
        bool AddCamFunction(SysFunction sf);
        bool RemoveCamFunction(SysFunction sf);
    }

    /// <summary>
    /// Names the changes to a cam function set: client data, an added function or a removed
    /// function.
    /// </summary>
    public enum CamFunctionProperties
    {
        HasClientData,
        AddCamFunction,
        RemoveCamFunction
    }
}
