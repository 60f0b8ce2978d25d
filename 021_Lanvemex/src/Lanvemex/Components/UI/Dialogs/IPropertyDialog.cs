/*
 * Contract for a general dialog that hosts any WPF element as its content; callers set
 * PropertyContent to the element to show and ShowCloseButton to choose whether a close button
 * appears.
 */
using System.Runtime.InteropServices;
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
	#region Interface IPropertyDialog

    [Guid("7206074E-6F57-4DA3-AB53-D55EDE0C8906")]
    public interface IPropertyDialog : IDialog, IMVVMAvailable, ICleanup
	{
		#region Properties

		FrameworkElement PropertyContent
		{
			get;
			set;
		}

		bool ShowCloseButton
		{
			get;
			set;
		}

		#endregion Properties
	}

	#endregion Interface IPropertyDialog
}
