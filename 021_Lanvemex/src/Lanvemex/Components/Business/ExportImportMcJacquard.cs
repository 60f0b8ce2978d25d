using System;
using System.IO;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Native;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The McJac jacquard file: one text line a pattern row, the lowest row first, one character a
    /// needle for the main number of its front colour ('@' for none, 'A' for 1, up to '~' for 62),
    /// each line bracket-compressed (<see cref="McJacBracketCompressing"/>; its digits and
    /// brackets never stand for a colour). All lines expand to the same width.
    /// </summary>
    internal sealed class ExportImportMcJacquard : IExportImportMcJacquard
    {
        private const char NoColor = '@';

        private const int MaxMainNumber = '~' - NoColor;

        public bool Import(string jacquardFile, IPatternData pattern)
        {
            string[] rows = ReadRows(jacquardFile);
            if (rows == null)
            {
                return false;
            }
            pattern.MetaData.FilePath = jacquardFile;
            pattern.SetMachineParameters(rows[0].Length, 0);
            IStateDataBase state = pattern.StateData;
            for (int rowIndex = 0; rowIndex < rows.Length; rowIndex++)
            {
                IRowData row = state.ConvertToRow(rowIndex + 1);
                INeedleDataColorIndexFrontRw colors = row.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront).GetWriteable();
                for (int needle = 0; needle < rows[rowIndex].Length && needle < colors.Length; needle++)
                {
                    colors[needle] = Key16.CreateMainKey((ushort)(rows[rowIndex][needle] - NoColor));
                }
                row.Set(NeedleDataKind.ColorIndexesFront, colors);
            }
            pattern.SetMinimalRows();
            state.AssureStandardRows();
            return true;
        }

        /// <summary>A colour whose main number lies above 62 has no character: NotSupportedException.</summary>
        public void Export(string jacquardFile, IPatternData pattern)
        {
            string[] lines = pattern.StateData.Rows.Select(row =>
            {
                char[] needles = row.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront).Select(color =>
                {
                    int mainNumber = color.GetTableMainNumber();
                    if (mainNumber > MaxMainNumber)
                    {
                        throw new NotSupportedException("A McJac file holds colours up to main number " + MaxMainNumber + ".");
                    }
                    return (char)(NoColor + mainNumber);
                }).ToArray();
                return McJacBracketCompressing.Compress(new string(needles));
            }).ToArray();
            File.WriteAllLines(jacquardFile, lines);
        }

        public bool IsValid(string jacquardFile)
        {
            return ReadRows(jacquardFile) != null;
        }

        /// <summary>The expanded rows, or null where the file is missing or not a McJac file.</summary>
        private static string[] ReadRows(string jacquardFile)
        {
            if (!File.Exists(jacquardFile))
            {
                return null;
            }
            string[] rows;
            try
            {
                rows = File.ReadAllLines(jacquardFile).Select(McJacBracketDeCompressing.Decompress).ToArray();
            }
            catch (FormatException)
            {
                return null;
            }
            if (rows.Length == 0 || rows[0].Length == 0 || rows.Any(row => row.Length != rows[0].Length || row.Any(c => c < NoColor || c > NoColor + MaxMainNumber)))
            {
                return null;
            }
            return rows;
        }
    }
}
