using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.PatternData.Shape
{
    /// <summary>
    /// A shape's design inputs, as the parametric templates (101 to 103, 114) write them: the input
    /// lines the user fills in (code, length, width, angle, ...), each at its line position.
    /// </summary>
    public sealed class ShapeDesign
    {
        private readonly List<ISingleInputLine> inputLines = new List<ISingleInputLine>();

        public IEnumerable<ISingleInputLine> InputLines => this.inputLines;

        /// <summary>
        /// Creates an input line and adds it to the design.
        /// </summary>
        public ISingleInputLine CreateInputLine()
        {
            var line = new SingleInputLine();
            this.inputLines.Add(line);
            return line;
        }

        private sealed class SingleInputLine : ISingleInputLine
        {
            public ShapeInputType InputLineType { get; set; }

            public int LinePos { get; set; }

            public string MarkText { get; set; }

            public string Default { get; set; }

            public UnionKeyOrId InputRuleRef { get; set; }
        }
    }

    /// <summary>
    /// An input line of a shape's design: the kind of value it takes, its position, the text of its
    /// mark, its default value and the rule that checks it.
    /// </summary>
    public interface ISingleInputLine
    {
        ShapeInputType InputLineType { get; set; }

        int LinePos { get; set; }

        string MarkText { get; set; }

        string Default { get; set; }

        UnionKeyOrId InputRuleRef { get; set; }
    }

    /// <summary>
    /// The region of a shape a label or a figure rule belongs to.
    /// </summary>
    public enum SectionNameMap
    {
        Unknown,
        LeftVolume,
        RightVolume
    }

    /// <summary>
    /// How a shape line's tolerance is given; the templates give it through a domain.
    /// </summary>
    public enum ShapeLineToleranceMode
    {
        Domain
    }

    /// <summary>
    /// How a figure rule adjusts its line; the templates make it variable.
    /// </summary>
    public enum ShapeAdjustmentTypeValue
    {
        Variable,
        Fix
    }

    /// <summary>
    /// A parametric shape's outline line: its type, character, colour, thickness, offset, opacity,
    /// curvature and width, its tolerance, its main line type and its figure rule.
    /// </summary>
    public sealed class SingleShapeLine
    {
        public int Type { get; set; }

        public int LineChar { get; set; }

        public int Color { get; set; }

        public int Thickness { get; set; }

        public int LineOffset { get; set; }

        public int Intransparency { get; set; }

        public int Curvature { get; set; }

        public int LineWidth { get; set; }

        public ShapeLineToleranceMode ToleranceMode { get; set; }

        public UnionKeyOrId ToleranceDomainRef { get; set; }

        public ShapeMainLineType MainLineType { get; set; }

        public ShapeFigureRule FigureRule { get; } = new ShapeFigureRule();
    }

    /// <summary>
    /// The rule that sizes a parametric shape's line: its type, reference and fixed length, the
    /// region, the adjustment, the tolerance, and its shrink, limit and height values with their
    /// rounding and the rules (<c>...RuleVort</c>, <c>...DgRef</c>) they come from.
    /// </summary>
    public sealed class ShapeFigureRule
    {
        public int RuleType { get; set; }

        public double RefLength { get; set; }

        public double FixLength { get; set; }

        public SectionNameMap SectionNameMap { get; set; }

        public bool IsDgLength { get; set; }

        public UnionKeyOrId DgLength { get; set; }

        public ShapeAdjustmentTypeValue AdjustmentTypeValue { get; set; }

        public double AdjustAmount { get; set; }

        public double Tolerance { get; set; }

        public UnionKeyOrId ShrinkDgRef { get; set; }

        public double ShrinkValue { get; set; }

        public bool ShrinkDoRounding { get; set; }

        public UnionKeyOrId LimitDgRef { get; set; }

        public double LimitValue { get; set; }

        public bool LimitDoRounding { get; set; }

        public UnionKeyOrId? DuRuleVort { get; set; }

        public UnionKeyOrId? DlRuleVort { get; set; }

        public UnionKeyOrId? OgRuleVort { get; set; }

        public UnionKeyOrId? WgRuleVort { get; set; }

        public double HightValue { get; set; }

        public bool HightDoRounding { get; set; }

        public UnionKeyOrId IdbgLength { get; set; }

        public UnionKeyOrId OdbgLength { get; set; }
    }

    /// <summary>
    /// A mark of a parametric shape or of a size: its side, where on the line it stands, what it
    /// shows, its text, position, direction and index.
    /// </summary>
    public sealed class SingleShapeMark
    {
        public ShapeSide ShapeSide { get; set; }

        public bool IsRight { get; set; }

        public ShapeMarkLinePos LinePos { get; set; }

        public MarkContentKind ContentKind { get; set; }

        public string Text { get; set; }

        public Position<int> Position { get; set; }

        public Position<double> Direction { get; set; }

        public int MarkIndex { get; set; }

        public bool MarkEnabled { get; set; }
    }
}
