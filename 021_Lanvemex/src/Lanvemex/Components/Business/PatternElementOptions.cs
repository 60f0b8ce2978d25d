/*
 * Holds five independent on/off switches in one mutable value type. Each property only reads or
 * writes its own backing field, with no checks and no link between flags. Because it is a struct,
 * a default instance has every switch false, and each assignment makes an independent copy.
 */
using System;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Flags for defining if tested row should be controlled by pattern element or background pattern itself
    /// </summary>
    public struct PatternElementOptions
    {
        /// <summary>
        /// Each of these fields stays false until a caller sets the matching property.
        /// </summary>
        private bool isOptionColor;
        private bool isOptionNeedleAction;
        private bool isOptionShapeForm;
        private bool isOptionStitchLength;
        /// <summary>
        /// This is a separate flag from isOptionStitchLength, and setting one never changes the
        /// other.
        /// </summary>
        private bool isOptionStitchLengthSecond;

        public bool IsOptionColor
        {
            get { return isOptionColor; }
            set { isOptionColor = value; }
        }

        public bool IsOptionNeedleAction
        {
            get { return isOptionNeedleAction; }
            set { isOptionNeedleAction = value; }
        }

        public bool IsOptionShapeForm
        {
            get { return isOptionShapeForm; }
            set { isOptionShapeForm = value; }
        }

        public bool IsOptionStitchLength
        {
            get { return isOptionStitchLength; }
            set { isOptionStitchLength = value; }
        }

        public bool IsOptionStitchLengthSecond
        {
            get { return isOptionStitchLengthSecond; }
            set { isOptionStitchLengthSecond = value; }
        }
    }
}
