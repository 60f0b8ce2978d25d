using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.PatternData.Shape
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
}
