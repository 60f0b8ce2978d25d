using System;
using System.IO;

namespace Lanvemex.Components.Data.PatternData.Shape
{
    // The exceptions ShapeData throws.

    /// <summary>
    /// A recorded change names a change kind that the replay doesn't know.
    /// </summary>
    public class EnumValueUnknownException : ArgumentOutOfRangeException
    {
        public EnumValueUnknownException()
        {
        }
    }

    /// <summary>
    /// No free key is left for a new single shape.
    /// </summary>
    public class UniqueKeyNotCreatableException : InvalidOperationException
    {
        public UniqueKeyNotCreatableException(string message) : base(message)
        {
        }
    }
}

namespace Lanvemex
{
    /// <summary>
    /// An operation that isn't allowed in the object's state (saving a shape held by a presenter,
    /// writing an unknown version).
    /// </summary>
    public class LanvemexInvalidOperationException : InvalidOperationException
    {
        public LanvemexInvalidOperationException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A text form asked of data that has none (the yarn colour list's Parse).
    /// </summary>
    public class LanvemexFilterException : Exception
    {
    }

    /// <summary>
    /// An operation the data class doesn't implement (a Y-C preset compared with a hash code).
    /// </summary>
    public class LanvemexNotImplementedException : NotImplementedException
    {
        public LanvemexNotImplementedException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A grading shape file that can't be decrypted.
    /// </summary>
    public class LanvemexInvalidTelrozoFileException : IOException
    {
        public LanvemexInvalidTelrozoFileException(string message) : base(message)
        {
        }
    }
}
