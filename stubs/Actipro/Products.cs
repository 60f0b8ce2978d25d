// Stand-in for the string resources of Actipro WPF Docking and Ribbon (ActiproSoftware.Products.*.SR):
// the texts the controls show, which an application may replace by name.
using System.Collections.Generic;

namespace ActiproSoftware.Products.Docking
{
	/// <summary>The names of the Docking texts.</summary>
	public enum SRName
	{
		UICommandCloseWindowText,
		UICommandDockWindowText,
		UICommandFloatWindowText,
		UICommandMakeDocumentWindowText,
		UICommandMaximizeWindowText,
		UICommandMoveToNewHorizontalContainerText,
		UICommandMoveToNewVerticalContainerText,
		UICommandMoveToNextContainerText,
		UICommandMoveToPreviousContainerText,
		UICommandOpenStandardSwitcherText,
		UICommandRestoreWindowText,
		UICommandToggleWindowAutoHideStateText,
		UIStandardSwitcherActiveFilesText,
		UITabbedMdiContainerCloseButtonToolTip,
		UITabbedMdiContainerDocumentsButtonToolTip,
		UIToolWindowContainerAutoHideButtonToolTip,
		UIToolWindowContainerCloseButtonToolTip,
		UIToolWindowContainerOptionsButtonToolTip,
		UIToolWindowTabCloseButtonToolTip
	}

	/// <summary>The Docking texts; a custom string replaces the text of its name.</summary>
	public static class SR
	{
		private static readonly Dictionary<string, string> customStrings = new Dictionary<string, string>();

		public static void SetCustomString(string name, string value)
		{
			customStrings[name] = value;
		}
	}
}

namespace ActiproSoftware.Products.Ribbon
{
	/// <summary>The names of the Ribbon texts.</summary>
	public enum SRName
	{
		UIApplicationMenuRecentDocumentsText,
		UICommandAddToQuickAccessToolBarText,
		UICommandCustomizeQuickAccessToolBarText,
		UICommandMinimizeRibbonText,
		UICommandMoreCommandsText,
		UICommandRemoveFromQuickAccessToolBarText,
		UICommandShowQuickAccessToolBarAboveRibbonText,
		UICommandShowQuickAccessToolBarBelowRibbonText,
		UIQuickAccessToolBarCustomizeButtonToolTip,
		UIQuickAccessToolBarMenuMinimizeRibbonText,
		UIQuickAccessToolBarMenuShowAboveRibbonText,
		UIQuickAccessToolBarMenuShowBelowRibbonText,
		UIRecentDocumentPinToolTip,
		UIRecentDocumentUnpinToolTip,
		UIScreenTipFooterHelpText
	}

	/// <summary>The Ribbon texts; a custom string replaces the text of its name.</summary>
	public static class SR
	{
		private static readonly Dictionary<string, string> customStrings = new Dictionary<string, string>();

		public static void SetCustomString(string name, string value)
		{
			customStrings[name] = value;
		}
	}
}
