/*
 * Validation rule that adds a settable decimal step size to the IValidationRule members.
 */
using System.Runtime.InteropServices;

namespace Lanvemex.Components.Business
{
    [Guid("4B08D8A1-CA99-4B0A-A24B-0C5B32E31B4D")]
    public interface IStepSizeRule : IValidationRule
    {
        decimal StepSize { get; set; }
    }
}
