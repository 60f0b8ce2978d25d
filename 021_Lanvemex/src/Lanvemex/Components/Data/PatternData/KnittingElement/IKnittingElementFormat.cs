using System;
using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.KnittingElement
{
    /// <summary>
    /// The format of a knitting element as the knitting element store records it: its regions with their knitting
    /// codes, its width and its row heights.
    /// </summary>
    public interface IKnittingElementFormat
    {
        IEnumerable<IKnittingElementFormatRegion> Regions { get; }
        int Width { get; }
        int VisualRowHeight { get; }
        int TechnicRowHeight { get; }
    }

    /// <summary>
    /// A region of a knitting element's format: its id and its knitting code.
    /// </summary>
    public interface IKnittingElementFormatRegion
    {
        Guid Id { get; }
        KnittingElementCode KnittingElementCode { get; }
    }

    /// <summary>
    /// The knitting code of a knitting element region, written and read as its program number text.
    /// </summary>
    public struct KnittingElementCode
    {
        private readonly string programNumber;

        private KnittingElementCode(string programNumber)
        {
            this.programNumber = programNumber;
        }

        public static KnittingElementCode FromProgramNumber(string programNumber)
        {
            return new KnittingElementCode(programNumber);
        }

        public string ToProgramNumber()
        {
            return programNumber;
        }
    }
}
