namespace Lanvemex.Components.Data.Vectors
{
    using System;

    /// <summary>
    /// Builds the exception the view mode extensions throw for a parameter they don't know. Its callers
    /// throw what it builds (<c>throw ExceptionFactory.Create("param", param)</c>).
    /// </summary>
    internal static class ExceptionFactory
    {
        /// <summary>
        /// Creates the exception for an argument value that is out of its range.
        /// </summary>
        /// <param name="paramName">The argument's name.</param>
        /// <param name="value">The argument's value.</param>
        public static Exception Create(string paramName, object value)
        {
            return new ArgumentOutOfRangeException(paramName, value, null);
        }
    }
}
