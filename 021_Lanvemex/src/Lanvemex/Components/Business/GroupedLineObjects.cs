namespace Lanvemex.Components.Business
{
    using System.Collections.Generic;

    /// <summary>
    /// Represents a collection of line objects with the same grid, segment bar & cable snake offset length values.
    /// </summary>
    public partial class GroupedLineObjects : IGroupedLineObjects, IShapePart
    {
        #region Private Variables
        private IList<IShapePart> m_shapeParts;
        private ushort m_RepeatFactor;
        #endregion Private Variables

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupedLineObjects" /> class.
        /// </summary>
        /// <param name="lineObjects">The collection of line objects to be grouped.
        /// Line objects must have same values of grid, segment bar & cable snake offset length </param>
        /// <param name="repeatFactor">The repeat factor.</param>
        public GroupedLineObjects(IList<ILineObject> lineObjects, ushort repeatFactor)
        {
            // Copies the caller's list, so later changes to it do not alter this group; line
            // objects are stored as shape parts.
            ShapeParts = new List<IShapePart>(lineObjects);
            RepeatFactor = repeatFactor;
        }

        /// <summary>
        /// Gets or sets the collection of shape parts grouped together.
        /// </summary>
        public IList<IShapePart> ShapeParts
        {
            get { return m_shapeParts; }
            set { m_shapeParts = value; }
        }

        /// <summary>
        /// Gets or sets the repeat factor.
        /// </summary>
        public ushort RepeatFactor
        {
            get { return m_RepeatFactor; }
            set { m_RepeatFactor = value; }
        }

        #region Public methods

        /// <summary>
        /// object.Equals returns true when both are null and false when only one is, then falls
        /// through to the Equals override.
        /// </summary>
        public static bool operator ==(GroupedLineObjects first, GroupedLineObjects second)
        {
            return object.Equals(first, second);
        }

        /// <summary>
        /// Always the negation of the equality operator, null handling included.
        /// </summary>
        public static bool operator !=(GroupedLineObjects first, GroupedLineObjects second)
        {
            return !object.Equals(first, second);
        }

        /// <summary>Determines whether the specified object is equal to the current object.</summary>
        /// <param name="obj">The object to compare with the current object. </param>
        /// <returns>true if the specified object  is equal to the current object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {

            // The repeat factor is read only after the typed comparison succeeds, so the cast is
            // applied only to a GroupedLineObjects.
            if (obj == null || !(this.Equals(obj as GroupedLineObjects) && this.RepeatFactor == ((IGroupedLineObjects)obj).RepeatFactor))
            {
                return false;
            }

            return true;
        }

        /// <summary>Returns the hash code for this instance.</summary>
        /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Compares the shape parts element by element, in order; the repeat factor is checked by
        /// the caller.
        /// </summary>
        private bool Equals(GroupedLineObjects a)
        {
            if ((object)a == null)
            {
                return false;
            }

            // Two groups whose part lists are both null never compare equal here.
            if ((this.ShapeParts == null && a.ShapeParts == null) == false)
            {
                if (this.ShapeParts != null && a.ShapeParts != null)
                {
                    // Lists of different lengths are unequal before any element is inspected.
                    if (this.ShapeParts.Count != a.ShapeParts.Count)
                    {
                        return false;
                    }
                   
                    for (int count = 0; count < this.ShapeParts.Count; count++)
                    {
                        if (this.ShapeParts[count] is LineObject)
                        {
                            if (a.ShapeParts[count] is LineObject)
                            {
                                // Line objects are compared through their own equality operator.
                                if ((this.ShapeParts[count] as LineObject) == (a.ShapeParts[count] as LineObject) == false)
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else if (this.ShapeParts[count] is GroupedLineObjects)
                        {
                            if (a.ShapeParts[count] is GroupedLineObjects)
                            {
                                // Nested groups compare through this class's operator, so their
                                // parts and repeat factors are checked recursively.
                                if ((this.ShapeParts[count] as GroupedLineObjects) == (a.ShapeParts[count] as GroupedLineObjects) == false)
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            // A part that is neither a line object nor a group makes the two
                            // groups unequal.
                            return false;
                        }
                    }

                    return true;
                }
            }

            return false;
        }
        #endregion Private methods
    }
}
