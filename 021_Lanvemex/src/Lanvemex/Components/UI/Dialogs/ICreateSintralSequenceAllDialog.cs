/*
 * Dialog contract whose one own member, Init, hands it the pattern data to work on.
 */
using System.Runtime.InteropServices;

using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
    [Guid("09F6BAA1-EB76-42F8-B64A-B9B395D0D546")]
    public interface ICreateSintralSequenceAllDialog : IDialog, ICleanup
    {
        void Init(IPatternData patternData);
    }
}
