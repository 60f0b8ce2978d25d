using System;

namespace Lanvemex.Vision.JobHandling.DataModel
{
    /// <summary>
    /// The errors the carriage speed item throws: each names what failed and, where given, why.
    /// </summary>
    internal static class Error
    {
        public static Exception InvalidOperation(string name)
        {
            return new InvalidOperationException(name);
        }

        public static Exception InvalidOperation(string name, string message)
        {
            return new InvalidOperationException(name + ": " + message);
        }

        public static Exception Argument(string paramName, string message)
        {
            return new ArgumentException(message, paramName);
        }

        public static Exception ArgumentOutOfRange(string paramName, string message)
        {
            return new ArgumentOutOfRangeException(paramName, message);
        }
    }
}
