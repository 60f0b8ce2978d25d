/*
 * Contract for a dialog that also takes part in MVVM and cleanup, reporting whether its data are
 * initialized and starting control initialization on request.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Dialogs;

namespace A;

[Guid("D7F3EAFB-048C-41D5-B75A-056689CFDE2A")]
public interface IInitializableDialog : IDialog, IMVVMAvailable, ICleanup
{
	bool AreDataInitialized { get; }

	void StartControlInititalization();
}
