using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Technic
{
    using System.Windows;
    using RowInfoDataNsp;

    /// <summary> Une interface pour la classe RowInfoData. </summary>
    public partial interface IRowInfoData
    {
        #region get and set

        /// <summary> Get ou sets la ligne qui est informée. </summary>
        IRowData IRowData { get; set; }

        /// <summary> Get ou sets l'état correspondant du design state. </summary>
        IStateDataBase IStateData { get; set; }

        /// <summary> Get ou sets UIDrow </summary>
        uint UidRow { get; set; }

        /// <summary> Get ou sets les valeurs du racking dans une représentation simple. </summary>
        sbyte[] RackValue { get; set; }

        /// <summary> Get ou sets les valeurs de la difference. </summary>
        sbyte[] RackDifference { get; set; }

        /// <summary> Gets routine pour ControlDataKind de RackValue. </summary>
        ControlDataKind[] RackValueCDValue { get; }

        #endregion

        #region properties

        /// <summary> Get la propriété null si IRowData == null.</summary>
        bool IsNull { get; }

        /// <summary> Get la propriété TransferRow. </summary>
        bool IsTransferRow { get; }

        /// <summary> Get la propriété KnitRow. </summary>
        bool IsKnitRow { get; }

        /// <summary> Get la propriété CastOffLoopSinkRow. </summary>
        bool IsCastOffLoopSinkRow { get; }

        /// <summary> get RackValue == null. </summary>
        bool IsRackingEmpty { get; }

        /// <summary> Get la propriété si row éspect NotRow ou DontKnitRow. </summary>
        bool IsEmptyOrNANotRow { get; }

        /// <summary> Get la propriété si enteire ligne éspecte all Off. </summary>
        bool IsAllOffInRow { get; }

        /// <summary> Get la propriété si récherche all Off. </summary>
        bool IsSearchRowNeedleAllocationRow { get; }

        /// <summary> Get la propriété si Aux Needle Actionnen existent. </summary>
        bool IsAuxNeedleActionInRow { get; }

        #endregion

        /// <summary> bool SameRowType. </summary>
        bool SameRowType(IRowInfoData rowInfoData);

        /// <summary> bool CompatibleRowType. </summary>
        bool CompatibleRowType(IRowInfoData rowInfoDataDest, bool bFirst);

        /// <summary> bool SameRackValue. </summary>
        bool SameRackValue(IRowInfoData rowInfoData);

        /// <summary> KEAreaTyp GetKEAreaTyp. </summary>
        KEAreaTyp GetKEAreaTyp(IRowInfoData rInfoData, int nx, int nWidth);

        /// <summary> void CalculateDontCareAreas. </summary>
        void CalculateDontCareAreas(IRowInfoData[] aRowInfoData, out int nDontCaresInBreite, out int nOutSizex, Rect rect);

        /// <summary> bool isTransferArea. </summary>
        bool IsTransferRange(IRowInfoData rInfoData);

        /// <summary> bool isKnitArea. </summary>
        bool IsKnitRange(IRowInfoData rInfoData);

        /// <summary> bool isAbwKulArea. </summary>
        bool IsAbwKulRange(IRowInfoData rInfoData);
    }
}
