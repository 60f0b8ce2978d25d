using System.Linq;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The yarn manager of the shaping hub (<see cref="IShaping.YarnManager"/>), the print job's yarn
    /// table (PrintingManager.PrintableTableYarnItems), which refreshes the yarn to colour assignments
    /// "before reading, so the table reflects the current model" and then prints the yarn of each
    /// assignment marked PrintOn, looked up in the model's yarn table.
    /// </summary>
    internal sealed class YarnManager : IYarnManager
    {
        /// <summary>
        /// Marks an assignment to print when its yarn is a yarn of the model's yarn table, and
        /// clears the mark when it is not (a yarn key of 0, or a yarn the table no longer holds).
        /// Only assignments whose mark changes are written back.
        /// </summary>
        public void UpdateYarnAssignments(IShapeDataViewModel shapeDataViewModel)
        {
            ITableYarnToColorAssignment assignments = shapeDataViewModel.ShapeData.Tables.TableOf<ITableYarnToColorAssignment>(TableKind.YarnToColorAssignment);
            ITableYarnViewModel yarns = shapeDataViewModel.TableYarnViewModel;
            foreach (ITableItemYarnToColorAssignment assignment in assignments.ToList())
            {
                bool printOn = assignment.YarnKey.Key != 0 && yarns.Items.Any(yarn => yarn.Key.Key == assignment.YarnKey.Key);
                if (assignment.PrintOn != printOn)
                {
                    ITableItemYarnToColorAssignmentRw writeable = assignment.GetWriteable();
                    writeable.PrintOn = printOn;
                    assignments.Set(writeable);
                }
            }
        }
    }
}
