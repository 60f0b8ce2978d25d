/*
 * Reads from the machine database which combinations of system functions a machine allows, and
 * answers whether a requested set fits into one of them. The constructor finds the machine's
 * single combination record and follows its _id into McAttribSysFuncComb. It then turns each
 * matching row into one list built from the row's three SysFunc columns. CheckSysFktKomb tests a
 * request against these lists. Load and Save do nothing, so the data comes only from the database.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Machine;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Lanvemex.Components.Data.PatternData.Machine
{
    internal sealed class McAttribSystemFunction : IMcAttribSystemFunction, IDataContract
    {
        /// <summary>
        /// One inner list per database row; InvalidSystemFunction, KC and AS never appear in it.
        /// </summary>
        private readonly List<List<SysFunction>> sysFuncCombinations = new List<List<SysFunction>>();

        public McAttribSystemFunction()
        {
        }

        /// <summary>
        /// DB-Constructor for DC-"McAttribSystemFunction"(machine-13138) by use that DB-Record which has same foreignKey   
        /// </summary>
        public McAttribSystemFunction(MachineDataBase dbMachine, int McID)
        {
            // get records, that belong to dc-machine-13138:
            string IYN = "SELECT * FROM [McAttribSysFuncCombination]" +
                "\n\r" + "WHERE [MachineGeometry_Id] = " + McID;
            IEnumerable<DatabaseRecord> ReDcMachine = dbMachine.Execute(IYN);
            // Exactly one row must belong to the machine; none or several throw ArgumentException.
            if (!ReDcMachine.Any())
            {
                throw new System.ArgumentException("There is no Record for foreignKey " + McID + ".");
            }

            if (ReDcMachine.Count() > 1)
            {
                throw new System.ArgumentException("To many Records for foreignKey in DB with " + McID + ".");
            }

            DatabaseRecord RsDcMachine = ReDcMachine.First();

            // read records in dc:
            int RefMcAttribSysFuncCombID = RsDcMachine.GetInt("_id");
            string SysFk = "SELECT * FROM [McAttribSysFuncComb]" +
                "\n\r" + "WHERE [_id] = " + RefMcAttribSysFuncCombID;
            IEnumerable<DatabaseRecord> sysFuncComb = dbMachine.Execute(SysFk);
            // The record's _id must match at least one row here, or ArgumentException is thrown;
            // several rows each become their own combination.
            if (!sysFuncComb.Any())
            {
                throw new System.ArgumentException("There is no Record for foreignKey " + RefMcAttribSysFuncCombID + ".");
            }

            foreach (var row in sysFuncComb)
            {
                List<SysFunction> combColumn = new List<SysFunction>();

                // columns: SysFunc0..2
                for (int i = 0; i <= 2; i++)
                {
                    // Columns SysFunc0, SysFunc1 and SysFunc2 are read in order. Example: the
                    // values X, KC and Y give the list [X, Y].
                    SysFunction sysFunc = (SysFunction)row.GetInt("SysFunc" + i);
                    if (sysFunc != SysFunction.InvalidSystemFunction && sysFunc != SysFunction.KC && sysFunc != SysFunction.AS)
                    {
                        combColumn.Add(sysFunc);
                    }
                }

                this.sysFuncCombinations.Add(combColumn);
            }
        }

        public IEnumerable<IEnumerable<SysFunction>> SysFuncCombinations
        {
            get { return this.sysFuncCombinations; }
        }

        public bool CheckSysFktKomb(System.Collections.ObjectModel.ReadOnlyCollection<SysFunction> sysFuncComb)
        {
            foreach (List<SysFunction> sysFuncFromDB in this.sysFuncCombinations)
            {
                // True when every requested function is contained in one stored list, which makes
                // this a subset test. An empty request returns true whenever any list exists, and
                // a request containing KC or AS is always false because those are never stored.
                if (sysFuncComb.All(sysFunc => sysFuncFromDB.Contains(sysFunc)))
                {
                    return true;
                }
            }

            return false;
        }


        public bool Load(XElement node)
        {
            return true;
        }

        /// <summary>
        /// Returning null tells the caller there is nothing to save.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            return null;
        }
    }
}
