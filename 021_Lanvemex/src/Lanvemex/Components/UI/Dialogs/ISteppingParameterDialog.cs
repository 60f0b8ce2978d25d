using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IStepParameterDialog

    /// <summary>
    /// Dialog for stepping parameters; all step values are indices into the jacquard code, not
    /// lengths.
    /// </summary>
    [Guid("1FD6E871-A970-41EE-82BC-38A0D0D8EEB6")]
    public interface ISteppingParameterDialog : IDialog, IMVVMAvailable, ICleanup
    {
        #region Properties

        /// <summary>
        /// Die Stufenhöhe beim Einnehmen, geliefert wird der Index im Jacquardcode
        /// </summary>
        int StepHeightNarrowing
        {
            get;
            set;
        }

        /// <summary>
        /// Die Stufenbreite beim Einnehmen, geliefert wird der Index im Jacquardcode
        /// </summary>
        int StepWidthNarrowing
        {
            get;
            set;
        }

        /// <summary>
        /// Die Stufenhöhe beim Zunehmen, geliefert wird der Index im Jacquardcode
        /// </summary>
        int StepHeightWidening
        {
            get;
            set;
        }

        /// <summary>
        /// Die Stufenbreite beim Zunehmen, geliefert wird der Index im Jacquardcode
        /// </summary>
        int StepWidthWidening
        {
            get;
            set;
        }

        /// <summary>
        /// Legt fest, ob der Bereich "Möglichkeiten zum Einnehmen" angezeigt wird.
        /// </summary>
        bool IsNarrowingVisible
        {
            // The visibility flags let callers show only the narrowing or only the widening
            // section.
            get;
            set;
        }

        /// <summary>
        /// Legt fest, ob der Bereich "Möglichkeiten zum Zunehmen" angezeigt wird.
        /// </summary>
        bool IsWideningVisible
        {
            get;
            set;
        }
        #endregion //Properties
    }
    #endregion //Interface IStepParameterDialog
}
