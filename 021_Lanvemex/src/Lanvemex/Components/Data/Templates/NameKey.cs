using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The key of a name, as the basic-data template 113 gives a shape the id of its name (and a
    /// variant letter): its id is a number folded from the name's characters; a global key's text is
    /// its number.
    /// </summary>
    public sealed class NameKey
    {
        public NameKey(string name) : this(name, '\0')
        {
        }

        public NameKey(string name, char variant)
        {
            Name = name;
            Variant = variant;
        }

        public string Name { get; }

        public char Variant { get; }

        public int Id
        {
            get
            {
                int id = Variant;
                foreach (char c in Name)
                {
                    id = unchecked(id * 31 + c);
                }
                return id;
            }
        }

        public static string GetGlobalKeyString(int key) => key.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Builds the line items of a line table from segment texts ("x1,y1 x2,y2"), one straight line
    /// each, its end point the text, as the basic-data template 113 writes them one by one.
    /// </summary>
    public static class ITableRefShapeLineExtensions
    {
        public static IEnumerable<ITableItemRefShapeLine> AddNewAutomaticItemFromStrings(this ITableRefShapeLine table, string[] segments)
        {
            var lines = new List<ITableItemRefShapeLine>();
            foreach (string segment in segments)
            {
                var line = table.CreateItem();
                line.EndPointKey = segment;
                line.ShapeCurveTypeForMainLine = ShapeCurveType.Line;
                lines.Add(line);
            }
            return lines;
        }
    }
}
