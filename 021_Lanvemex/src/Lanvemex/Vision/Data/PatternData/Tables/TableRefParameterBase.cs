/*
 * Shared base for parameter tables whose items are keyed by a plain Key16 number, giving each of
 * them a way to pick the lowest free key.
 */
namespace Lanvemex.Vision.Data.PatternData.Tables
{
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.Tables;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using A;

    internal abstract class TableRefParameterBase<A> : TableRefCollection<A>, ITableRefParameterBase<A>, ITableRefParameterBase, ITableRefBase, IEnumerable, IDataContractRef, IDataContract, ILanvemexCloneable<ITableRefBase>, IModifyEnqueue, ITableRefBase<A>, IEnumerable<A> where A: ITableItemRefBase
    {
        protected TableRefParameterBase(ITableDataPresenter presenter) : base(presenter)
        {
        }

        /// <summary>
        /// Checks Key16 values 0 to 65534 in ascending order through ContainsKey and returns the
        /// first missing one; if every one is present it throws InvalidOperationException with a
        /// translated message.
        /// </summary>
        public Key16 GetNextFreeKey()
        {
            for (ushort i = 0; i < ushort.MaxValue; i++)
            {
                if (!this.ContainsKey(new Key16(i)))
                    return new Key16(i);
            }
            throw new InvalidOperationException(Lanvemex.Translation.TranslationManager.Translation.GetText("TM_VISION_COMMON_MSG_013").ToString());
        }
    }
}
