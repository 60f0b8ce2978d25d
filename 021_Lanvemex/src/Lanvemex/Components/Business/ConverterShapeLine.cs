using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The direction of one stitch a rasterized line's steps are transferred in.
    /// </summary>
    public enum StitchDirection : byte
    {
        Up = 0,
        Down = 1,
        Left = 2,
        Right = 3,
    }

    /// <summary>
    /// The way a converter walks a line: forward (upwards) or backward (downwards).
    /// </summary>
    public enum ConverterDirection : byte
    {
        Forward = 0,
        Backward = 1,
    }

    /// <summary>
    /// Whether a converter answers each transfer for the line to react to (checked) or not (simple).
    /// </summary>
    public enum ConverterMode : byte
    {
        Simple = 0,
        Checked = 1,
    }

    /// <summary>
    /// How the rasterizing operation hands the lines' steps on: not at all (the lines only record
    /// their steppings), or to a converter.
    /// </summary>
    public enum TransferMode : byte
    {
        None = 0,
        Converter = 1,
    }

    /// <summary>
    /// Takes a rasterized shape line's steps one stitch at a time
    /// (<see cref="RasterizeShapeLine.RasterizeAndTransfer"/>): it moves its position one stitch in
    /// the step's direction and keeps each position reached.
    /// </summary>
    internal sealed class ConverterShapeLine
    {
        /// <summary>
        /// The answer to a transfer: stop the line (false), the step was taken (true), or the step
        /// counts but is not the line's first (ignored position).
        /// </summary>
        public enum TransferResult
        {
            False = 0,
            True = 1,
            IgnoredPosition = 2,
        }

        private readonly List<Position<int>> positions = new List<Position<int>>();

        public ConverterShapeLine(ConverterMode mode, ConverterDirection direction, Position<int> start)
        {
            Mode = mode;
            Direction = direction;
            Position = start;
        }

        public ConverterMode Mode { get; }

        public ConverterDirection Direction { get; }

        /// <summary>
        /// The position reached.
        /// </summary>
        public Position<int> Position { get; private set; }

        /// <summary>
        /// The positions reached, in order.
        /// </summary>
        public IList<Position<int>> Positions
        {
            get { return positions; }
        }

        public TransferResult Transfer(StitchDirection direction, RasterizeShapeLine line)
        {
            return Transfer(direction, line, false);
        }

        /// <summary>
        /// Moves one stitch in the direction and keeps the position.
        /// </summary>
        public TransferResult Transfer(StitchDirection direction, RasterizeShapeLine line, bool isFirst)
        {
            Position<int> position = Position;
            switch (direction)
            {
                case StitchDirection.Up:
                    position.Y++;
                    break;
                case StitchDirection.Down:
                    position.Y--;
                    break;
                case StitchDirection.Left:
                    position.X--;
                    break;
                default:
                    position.X++;
                    break;
            }

            Position = position;
            positions.Add(position);
            return TransferResult.True;
        }
    }
}
