/*
 * Lets a fabric view give a yes-or-no answer from one Verify call.
 */
namespace Lanvemex.Components.UI.Views
{
    using System;
    using System.Runtime.InteropServices;

    [Guid ("933CF78E-D06A-4199-A593-92AC90C7AC44")]
    public interface IFabricViewCheck
    {
        bool Verify ();
    }
}
