/*
 * Represents a table print item: column widths, row heights and a grid of cells. Each cell holds
 * an optional byte array, and the grid is kept as a list of rows with one entry per column.
 * Columns and rows are added or removed only at the end; each change builds a new size array and
 * adds or drops the matching cells. GetWritable hands out an editable copy with its own cell
 * lists, flagged as customized. Save and Load store the sizes as separator-joined attributes and
 * each row as an element of cell elements, with the inherited print item data in a nested base
 * element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.PrintData;
using Lanvemex.ExtensionMethods;
using Lanvemex.Vision;
using Lanvemex.Vision.Views.Translations.DataAccess;

namespace A
{
    /// <summary>
    /// General print item state and persistence come from BasePrintItem; the owning collection and
    /// the writability flag are passed straight to the base constructor.
    /// </summary>
    internal sealed class PrintItemTable : Lanvemex.Vision.PrintItem.BasePrintItem, IPrintItemTable, IPrintItemTableRw
    {
        /// <summary>
        /// Element and attribute names shared by Save and Load, so a change here affects reading
        /// and writing alike.
        /// </summary>
        private static readonly string ColumnWidthsAttribute = HUJ.J(187192);
        private static readonly string RowHeightsAttribute = HUJ.J(187197);
        private static readonly string RowElement = HUJ.J(186952);
        private static readonly string CellElement = HUJ.J(186957);
        private static readonly string VersionAttribute = HUJ.J(302);
        private static readonly string BaseElement = HUJ.J(187292);
        private static readonly string UnsupportedSaveVersionMessage = HUJ.J(70800);
        private static readonly string UnsupportedLoadVersionMessage = HUJ.J(305);

        /// <summary>
        /// InitialRowHeight gives a new table its single row height; the other two sizes go to
        /// columns and rows added later.
        /// </summary>
        private static readonly double InitialRowHeight = CUJ.acqt(334332);
        private static readonly double NewColumnWidth = CUJ.acqt(334196);
        private static readonly double NewRowHeight = CUJ.acqt(334220);

        /// <summary>
        /// The save and load separators are separate fields. A stored table reads back only if each
        /// load separator matches the one it was saved with.
        /// </summary>
        private static readonly char SaveColumnSeparator = (char)CUJ.J(334252);
        private static readonly char SaveRowSeparator = (char)CUJ.J(334256);
        private static readonly char LoadColumnSeparator = (char)CUJ.J(334276);
        private static readonly char LoadRowSeparator = (char)CUJ.J(334288);

        /// <summary>
        /// A new table has no column array, one row height and no cell rows. cellContents is
        /// indexed as [row][column].
        /// </summary>
        private double[] columnWidthPositions;
        private double[] rowHeightPositions;
        private List<List<byte[]>> cellContents = new List<List<byte[]>>();

        public PrintItemTable(PrintItemCollection owner, bool isWritable = false) : base(owner, isWritable)
        {
            rowHeightPositions = new[] { InitialRowHeight };
        }

        /// <summary>
        /// Only the array reference is compared. Assigning a different array refreshes the
        /// presenter, but writing into the existing array does not.
        /// </summary>
        public double[] ColumnWidthPositions
        {
            get { return columnWidthPositions; }
            set
            {
                if (columnWidthPositions != value)
                {
                    columnWidthPositions = value;
                    Presenter.Refresh();
                }
            }
        }

        public double[] RowHeightPositions
        {
            get { return rowHeightPositions; }
            set
            {
                if (rowHeightPositions != value)
                {
                    rowHeightPositions = value;
                    Presenter.Refresh();
                }
            }
        }

        /// <summary>
        /// Adds one column of width NewColumnWidth. With widths {30, 40} and two rows, the result
        /// is {30, 40, NewColumnWidth} and each row gains a null cell at its end. The first column
        /// instead creates a single row holding one null cell, whatever the number of row heights.
        /// Like the other add and remove methods, this assigns the field directly, so the presenter
        /// is not refreshed.
        /// </summary>
        public void AddColumn()
        {
            double[] newWidths;
            if (columnWidthPositions != null)
            {
                newWidths = new double[columnWidthPositions.Length + 1];
                Array.Copy(columnWidthPositions, newWidths, columnWidthPositions.Length);
                foreach (List<byte[]> row in cellContents)
                {
                    row.Add(null);
                }
            }
            else
            {
                newWidths = new double[1];
                cellContents.Add(new List<byte[]> { null });
            }
            newWidths[newWidths.Length - 1] = NewColumnWidth;
            columnWidthPositions = newWidths;
        }

        /// <summary>
        /// The new array is one shorter and keeps the remaining widths. Each
        /// row loses its last cell. Throws when there are no columns.
        /// </summary>
        public void RemoveColumn()
        {
            // Removing the only column leaves an empty array, not null, and rows with no cells.
            double[] newWidths = new double[columnWidthPositions.Length - 1];
            Array.Copy(columnWidthPositions, newWidths, newWidths.Length);
            columnWidthPositions = newWidths;
            foreach (List<byte[]> row in cellContents)
            {
                row.RemoveAt(row.Count - 1);
            }
        }

        /// <summary>
        /// Appends a row height of NewRowHeight and a row with one null cell per current column
        /// width; with three widths the new row is {null, null, null}. The cell count comes from
        /// columnWidthPositions, not from the existing rows.
        /// </summary>
        public void AddRow()
        {
            double[] newHeights = new double[rowHeightPositions.Length + 1];
            Array.Copy(rowHeightPositions, newHeights, rowHeightPositions.Length);
            List<byte[]> columnList = new List<byte[]>();
            columnWidthPositions.ForEach(width => columnList.Add(null));
            cellContents.Add(columnList);
            newHeights[newHeights.Length - 1] = NewRowHeight;
            rowHeightPositions = newHeights;
        }

        /// <summary>
        /// As with columns, the remaining heights are kept and the last row of cells is removed.
        /// </summary>
        public void RemoveRow()
        {
            // Needs at least one row height and one cell row; otherwise the array allocation or
            // RemoveAt throws.
            double[] newHeights = new double[rowHeightPositions.Length - 1];
            Array.Copy(rowHeightPositions, newHeights, newHeights.Length);
            rowHeightPositions = newHeights;
            cellContents.RemoveAt(cellContents.Count - 1);
        }

        /// <summary>
        /// Returns null both for an empty cell and for indices at or past the end, so callers
        /// cannot tell the two apart. Indices must be non-negative: a negative one reaches the List
        /// indexer, which throws ArgumentOutOfRangeException.
        /// </summary>
        public byte[] GetContent(int row, int column)
        {
            if (row < cellContents.Count)
            {
                List<byte[]> columns = cellContents[row];
                if (column < columns.Count)
                {
                    return columns[column];
                }
            }
            return null;
        }

        /// <summary>
        /// Writes outside the stored rows or cells are ignored without notice, and the grid never
        /// grows here.
        /// </summary>
        public void SetContent(int row, int column, byte[] newContent)
        {
            if (row < cellContents.Count)
            {
                List<byte[]> columns = cellContents[row];
                if (column < columns.Count)
                {
                    columns[column] = newContent;
                }
            }
        }

        /// <summary>
        /// MemberwiseClone copies fields by reference, so the cell lists are rebuilt. A new outer
        /// list and a ToList copy of each row let SetContent on the copy leave the original
        /// untouched. The byte arrays and the width and height arrays stay shared, but the add and
        /// remove methods always assign new arrays rather than editing the shared ones.
        /// </summary>
        public IPrintItemTableRw GetWritable()
        {
            PrintItemTable writable = (PrintItemTable)MemberwiseClone();
            writable.cellContents = new List<List<byte[]>>();
            foreach (List<byte[]> row in cellContents)
            {
                writable.cellContents.Add(row.ToList());
            }
            writable.IsCustomized = true;
            return writable;
        }

        /// <summary>
        /// Schema version 0 stores nothing and returns null. For version 1, null width or height
        /// arrays are left out, and each row becomes a row element with one cell element per entry,
        /// its bytes turned into text by ContentEncoding.
        /// </summary>
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            int version = schema.GetVersion(UOV.PrintItemTable);
            if (version == 0)
            {
                return null;
            }

            if (version == 1)
            {
                if (columnWidthPositions != null)
                {
                    targetNode.SetAttributeValue(ColumnWidthsAttribute, columnWidthPositions.ToString(SaveColumnSeparator));
                }
                if (rowHeightPositions != null)
                {
                    targetNode.SetAttributeValue(RowHeightsAttribute, rowHeightPositions.ToString(SaveRowSeparator));
                }
                foreach (List<byte[]> row in cellContents)
                {
                    XElement rowElement = new XElement(RowElement);
                    foreach (byte[] content in row)
                    {
                        XElement cellElement = new XElement(CellElement);
                        cellElement.Value = ContentEncoding.Encode(content);
                        rowElement.Add(cellElement);
                    }
                    targetNode.Add(rowElement);
                }
                // The version is written only when the table wrote attributes or rows, and this
                // check runs before the base element is added.
                if (targetNode.HasAttributes || targetNode.HasElements)
                {
                    targetNode.SetAttributeValue(VersionAttribute, version);
                }
            }
            else
            {
                throw new NotSupportedException(string.Concat(GetType().Name, UnsupportedSaveVersionMessage, version));
            }

            // LINQ to XML ignores a null passed to Add, so a base that writes nothing adds nothing
            // here. A node left with no attributes and no children gives null.
            targetNode.Add(base.Save(schema, new XElement(BaseElement)));
            if (!targetNode.HasAttributes && !targetNode.HasElements)
            {
                return null;
            }
            return targetNode;
        }

        /// <summary>
        /// A missing version is reported as an error before returning false. Attribute and element
        /// names are compared by exact, case-sensitive string equality.
        /// </summary>
        public override bool Load(XElement node)
        {
            int? version = node.ReadVersion(VersionAttribute);
            if (!version.HasValue)
            {
                FileReport.AddError(node.Name.LocalName, node.Name.ToString(), ErrorType.MissingVersion, false);
                return false;
            }

            if (version.Value == 1)
            {
                foreach (XAttribute attribute in node.Attributes())
                {
                    string name = attribute.Name.LocalName;
                    if (name == ColumnWidthsAttribute)
                    {
                        // A failed parse is reported. The out argument is still assigned, so the
                        // field may no longer hold its earlier value.
                        if (!ArrayExtension.TryParse<double>(attribute.Value, LoadColumnSeparator, out columnWidthPositions))
                        {
                            FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidAttributeValue, false);
                        }
                    }
                    else if (name == RowHeightsAttribute)
                    {
                        if (!ArrayExtension.TryParse<double>(attribute.Value, LoadRowSeparator, out rowHeightPositions))
                        {
                            FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.InvalidAttributeValue, false);
                        }
                    }
                    else if (name != VersionAttribute)
                    {
                        FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnknownAttribute);
                    }
                }

                foreach (XElement element in node.Elements())
                {
                    string name = element.Name.LocalName;
                    if (name == RowElement)
                    {
                        // Rows are appended to cellContents without clearing it first. Only direct
                        // children named CellElement count as cells, so a row element without them
                        // adds an empty row.
                        List<byte[]> row = new List<byte[]>();
                        foreach (XElement cellElement in element.Elements(CellElement))
                        {
                            row.Add(ContentEncoding.Decode(cellElement.Value));
                        }
                        cellContents.Add(row);
                    }
                    else if (name == BaseElement)
                    {
                        // A failure in the base data stops the load with false, while failures in
                        // this table's own attributes do not.
                        if (!base.Load(element))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        FileReport.AddWarning(node.Name.LocalName, element.Name.LocalName, WarningType.UnknownElement);
                    }
                }
            }
            else
            {
                // Only reported: the method still returns true with the table unchanged.
                FileReport.AddError(node.Name.LocalName, UnsupportedLoadVersionMessage, ErrorType.UnsupportedVersion, false);
            }
            return true;
        }
    }
}
