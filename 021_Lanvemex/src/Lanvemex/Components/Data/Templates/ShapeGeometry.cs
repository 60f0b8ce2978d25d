using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// A geometry of a single shape, as the basic-data template 113 builds one: its id and kind keep
    /// what is set, its elements are the ones made in it, its line table is its shape's.
    /// </summary>
    public interface IShapeGeometry
    {
        Key16 Id { get; set; }

        SingleShapeKind SingleShapeKind { get; set; }

        IShapeElement AddNewElement();

        ITableRefShapeLine GetTableRefShapeLine();

        IEnumerable<IShapeElement> GetElements();
    }

    /// <summary>
    /// The geometry of one single shape: a new element is its shape's base element.
    /// </summary>
    internal sealed class ShapeGeometry : IShapeGeometry
    {
        private readonly ISingleShape shape;

        private readonly List<IShapeElement> elements = new List<IShapeElement>();

        public ShapeGeometry(ISingleShape shape)
        {
            this.shape = shape;
        }

        public Key16 Id { get; set; }

        public SingleShapeKind SingleShapeKind { get; set; }

        public IShapeElement AddNewElement()
        {
            var element = shape.CreateBaseShapeElement();
            elements.Add(element);
            return element;
        }

        public ITableRefShapeLine GetTableRefShapeLine() => shape.TableShapeLine;

        public IEnumerable<IShapeElement> GetElements() => elements;
    }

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
