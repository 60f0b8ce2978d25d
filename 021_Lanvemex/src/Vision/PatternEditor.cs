using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace Vision
{
    /// <summary>
    /// The pattern editor whose selection the search and replace attribute state loads as drawing
    /// attributes: the state data it edits, its selection, and whether a replacement marks the
    /// selection in the rows. Kept as set.
    /// </summary>
    internal sealed class PatternEditor
    {
        public IStateDataBase ProfileData { get; set; }

        public PatternEditorSelection Selection { get; } = new PatternEditorSelection();

        public bool MarkSelection { get; set; }

        /// <summary>
        /// Every position of the rectangle the selection's elements span.
        /// </summary>
        public IList<Position<int>> GetAreaPositions()
        {
            var result = new List<Position<int>>();
            if (Selection.IsEmpty)
            {
                return result;
            }
            int left = Selection.Elements.Min(element => element.X);
            int right = Selection.Elements.Max(element => element.X);
            int top = Selection.Elements.Min(element => element.Y);
            int bottom = Selection.Elements.Max(element => element.Y);
            for (int y = top; y <= bottom; y++)
            {
                for (int x = left; x <= right; x++)
                {
                    result.Add(new Position<int>(x, y));
                }
            }
            return result;
        }

        /// <summary>
        /// The positions of the selection's elements.
        /// </summary>
        public IList<Position<int>> GetMarkedPositions()
        {
            return Selection.Elements.Select(element => new Position<int>(element.X, element.Y)).ToList();
        }
    }

    /// <summary>
    /// A pattern editor's selection: its elements, and whether it is an area. Kept as set.
    /// </summary>
    internal sealed class PatternEditorSelection
    {
        public List<SelectionElement> Elements { get; } = new List<SelectionElement>();

        public bool IsArea { get; set; }

        public bool IsEmpty => Elements.Count == 0;
    }

    /// <summary>
    /// One selected needle datum: its kind, position, its values (front and rear where the kind
    /// has two) and, for a knitting element, the element. Kept as set.
    /// </summary>
    internal sealed class SelectionElement
    {
        public NeedleDataKind Kind { get; set; }

        public int X { get; set; }

        public int Y { get; set; }

        public int PrimaryValue { get; set; }

        public int SecondaryValue { get; set; }

        public Lanvemex.Components.Data.PatternData.KnittingElement.IKnittingElementData Data { get; set; }
    }
}
