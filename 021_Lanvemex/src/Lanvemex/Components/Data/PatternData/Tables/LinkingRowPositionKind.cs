using System.ComponentModel;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Position kind of the linking row.
    /// </summary>
    public enum LinkingRowPositionKind
    {
        /// <summary>
        /// Each Description holds a lookup key string, not display text, and each key matches its
        /// member name after the "SingleShapeTypeItemVM_" prefix. Renaming a member does not update
        /// its key.
        /// </summary>
        [Description("SingleShapeTypeItemVM_None")]
        None = 0,

        [Description("SingleShapeTypeItemVM_Last")]
        Last = 1,

        [Description("SingleShapeTypeItemVM_Penultimate")]
        Penultimate = 2,

        [Description("SingleShapeTypeItemVM_Antepenultimate")]
        Antepenultimate = 3,

        /// <summary>
        /// Values 4-6 describe pairs of rows counted from both ends. Values 1-3 describe a single
        /// row counted from the end only.
        /// </summary>
        [Description("SingleShapeTypeItemVM_FirstAndLast")]
        FirstAndLast = 4,

        [Description("SingleShapeTypeItemVM_SecondAndPenultimate")]
        SecondAndPenultimate = 5,

        [Description("SingleShapeTypeItemVM_ThirdAndAntepenultimate")]
        ThirdAndAntepenultimate = 6,

        // The linking row at the shape's row (the template 111's).
        ShapeRow = 20,

        // By value (the template 109's).
        Value = 21,

        // The template 83's.
        Start = 22,

        // The template 84's.
        Bottom = 23,

        // The template 22's linking rows A and B.
        AB = 30,
        // Relative to the shape (the template 137's).
        Relative = 31,
        // The left row (the template 112's).
        LeftRow = 32,
        // The shape line (the template 76's).
        ShapeLine = 33,
        // Enabled (the template 50's).
        Enabled = 34,
    }
}
