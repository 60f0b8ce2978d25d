using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// 桁返しをする時、その必要な情報を持つデーター構造体。
    /// </summary>
    public class MultiSteppingInfo
    {
        /// <summary>
        /// 行のIndex。
        /// </summary>
        public int RowIndex { get; set; }
        /// <summary>
        /// 目打ちは左用は true、右用はfalse。
        /// </summary>
        public bool IsLeft { get; set; }
        /// <summary>
        /// 新しモジュールのキー値。
        /// </summary>
        public FKey16 FormModuleKey { get; set; }
        /// <summary>
        /// 桁flag。
        /// </summary>
        public ShapeFlags ShapeFlagsMultiStepping { get; set; }
        /// <summary>
        /// 桁幅。
        /// </summary>
        public ushort SteppingWidth { get; set; }
        /// <summary>
        /// 桁のFouli。
        /// </summary>
        public ITableItemRefShapeLine SubShapeLine { get; set; }
        /// <summary>
        /// 一回だけTechnic用Key。
        /// </summary>
        public bool Is1x1Technic { get; set; }
        /// <summary>
        /// 境界線用目打ちKey数。
        /// </summary>
        public int LeftPos { get; set; }
        /// <summary>
        /// 境界線用目打ちKey数。
        /// </summary>
        public int RightPos { get; set; }
        /// <summary>
        /// 桁の反対方向の場合true
        /// </summary>
        public bool IsOppositeEdge { get; set; }
    }

}
