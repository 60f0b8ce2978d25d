// Stand-ins for classes of the larger program that the main start calls: the
// PxdnUas set-up (a boss PC commanding helper PCs), the helper plug-in, the weight units and the
// machine-style file dialog with its messaging. They are plain declarations with the members the
// start calls: they do nothing but read the user's choice to hide the file view, and this PC
// is outside a PxdnUas set-up (no configuration).
namespace Lanvemex
{
	using Lanvemex.Components.Data;
	using Lanvemex.Components.UI;

	/// <summary>Whether this PC is part of a PxdnUas set-up, and its role there.</summary>
	internal static class PxdnUasApp
	{
		internal static bool IsBoss
		{
			get { return false; }
		}

		internal static bool IsHelper
		{
			get { return false; }
		}

		internal static bool IsRunningOnPxdnUasPc()
		{
			return ApplicationModel.PxdnUasConfiguration != int.MinValue;
		}
	}

	/// <summary>The listener of the boss PC of a PxdnUas set-up.</summary>
	internal static class PseudoPxdnUasListener
	{
		internal static void ExecuteCommand()
		{
		}
	}

	/// <summary>The listener of a helper PC of a PxdnUas set-up.</summary>
	internal static class CommunicationListener
	{
		internal static void ExecuteCommand()
		{
		}
	}

	/// <summary>The helper plug-in.</summary>
	internal static class HelperPlugin
	{
		internal static void Init()
		{
		}
	}

	/// <summary>The weight units of the machines' input and output.</summary>
	internal static class WeightUnitManager
	{
		internal static void Refresh(string ioPath)
		{
		}
	}

	/// <summary>The settings of the file view the user works with.</summary>
	internal static class UserInformation
	{
		/// <summary>
		///     The user's choice to hide the file view at the start: the setting
		///     General.HideFileViewDialog of the user's settings file. A user who never chose sees it.
		/// </summary>
		internal static bool GetHideFileViewDialog(IInterProcessData data)
		{
			return Lanvemex.Config.AppSettings.Current.TryGetValue("General.HideFileViewDialog", typeof(bool)) as bool? ?? false;
		}

		internal static object GetFileViewSettings(IInterProcessData data)
		{
			return null;
		}
	}

	/// <summary>The machine-style file dialog.</summary>
	internal static class MachineStyleDataDialog
	{
		internal static object GetMachineStyleDialogCreateCommand(object fileViewSettings)
		{
			return null;
		}
	}

	/// <summary>The messaging between the application's windows.</summary>
	internal static class MessagingClient
	{
		internal static void ExecuteCommand(object command)
		{
		}
	}
}
