/*
 * Declares a read-only credit controller that exposes its view as a UserControlBase, together with
 * a brush, a string of hours and a count of coins.
 */
using System;
using System.Windows.Media;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.UserControls
{
    [System.Runtime.InteropServices.Guid("4500DEE0-0DFC-4F32-A746-0F7DC946A7D5")]
    public interface ICreditController : ICleanup
    {
        UserControlBase View { get; }

        Brush CurrentCreditDarkColor { get; }

        string CurrentCreditInHours { get; }

        int CurrentCreditCoins { get; }
    }
}
