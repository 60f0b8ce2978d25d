/*
 * Lists the allowed combinations of system functions and checks a read-only collection of system
 * functions as one combination.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Lanvemex.Components.Data.PatternData.Machine
{
    public interface IMcAttribSystemFunction : IDataContract
    {
        IEnumerable<IEnumerable<SysFunction>> SysFuncCombinations { get; }
        bool CheckSysFktKomb(ReadOnlyCollection<SysFunction> sysFunctions);
    }
}
