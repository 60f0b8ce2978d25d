using System;


namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Commands used to change shape attributes for the selected shape lines
    /// </summary>
    [Obsolete("Integration in ShapeFlags required")]
    public enum ShapeAttributeCommand
    {
        /// <summary>
        /// Undefined
        /// </summary>
        None,
        /// <summary>
        /// Narrowing underneath automatic mode
        /// </summary>
        NarrowingUnderneathAuto,
        /// <summary>
        /// Narrowing underneath on left
        /// </summary>
        NarrowingUnderneathLeft,
        /// <summary>
        /// Narrowing underneath on right
        /// </summary>
        NarrowingUnderneathRight,

        /// <summary>
        /// Narrowing above automatic mode
        /// </summary>
        NarrowingAboveAuto,
        /// <summary>
        /// Narrowing above on left
        /// </summary>
        NarrowingAboveLeft,
        /// <summary>
        /// Narrowing above on right
        /// </summary>
        NarrowingAboveRight,
        /// <summary>
        /// Widening automatic mode
        /// </summary>
        WideningAuto,
        /// <summary>
        /// Widening on left
        /// </summary>
        WideningLeft,
        /// <summary>
        /// Widening on right
        /// </summary>
        WideningRight,
        /// <summary>
        /// Binding off
        /// </summary>
        BindingOff,
        /// <summary>
        /// Assign shape to left
        /// </summary>
        AlignLeft,
        /// <summary>
        /// Assign shape to right
        /// </summary>
        AlignRight,
        /// <summary>
        /// Suspend shape to top
        /// </summary>
        SuspendTop,
        /// <summary>
        /// Suspend shape to bottom
        /// </summary>
        SuspendBottom,

        /// <summary>
        /// Make the selected shape to a gore
        /// </summary>
        Gore,
        /// <summary>
        /// Make the selected shape to a separate part
        /// </summary>
        Separate,
        /// <summary>
        /// Delete the selected shape
        /// </summary>
        Delete,

        /// <summary>
        /// These two values have no description; their values follow on from Delete.
        /// </summary>
        ShapeSeparation,
        /// <summary>
        /// The member name is used exactly as written.
        /// </summary>
        KnitThrougNeck,
    }
}
