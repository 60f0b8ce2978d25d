using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Technic
{
    /// <summary> Une interface pour la structure de transfert de structure. </summary>
    public interface IStructStructTranfer
    {
        /// <summary> Get ou sets le UID de la row </summary>
        uint RowUid { get; set; }

        /// <summary> Get ou sets le flag indiquant un transfert de structure </summary>
        bool IsBStructTranfer { get; set; }

        /// <summary> Get ou sets la row de forme </summary>
        IRowData FormIRowData { get; set; }
    }
}
