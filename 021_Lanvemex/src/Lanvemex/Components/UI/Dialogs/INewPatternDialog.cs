/*
 * Contract for a dialog that creates a pattern; it takes no input and yields the new pattern
 * through the read-only Pattern property.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface INewPatternDialog

	[Guid("D5BABAD5-6AFF-4BEE-AAC4-D9F7D061561B")]
	public interface INewPatternDialog : IDialog, IMVVMAvailable, ICleanup
	{
		IPatternData Pattern
		{
			get;
		}
	}

	#endregion Interface INewPatternDialog
}
