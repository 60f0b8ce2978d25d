/*
 * Pairs a display string with any value, so a list or combo box that shows items through ToString
 * shows the text while the caller keeps the value.
 */
namespace Lanvemex.Components.Infrastructure
{
    public struct ObjectToText<T>
    {
        /// <summary>
        /// Chaining to this() is needed because a struct constructor must have every field
        /// definitely assigned before it sets auto-properties.
        /// </summary>
        public ObjectToText(string text, T objectRef)
            : this()
        {
            Text = text;
            Object = objectRef;
        }

        #region Public Properties
        public string Text { get; set; }
        public T Object { get; set; }
        #endregion Public Properties

        #region Public Methods and Operators
        public override string ToString()
        {
            return Text;
        }
        #endregion Public Methods and Operators
    }
}
