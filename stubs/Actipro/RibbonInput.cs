// Stand-in for Actipro WPF Ribbon (ActiproSoftware.Windows.Controls.Ribbon.Input): the ribbon's routed
// UI command with its label and images, the interface a command hands a ribbon control its texts through,
// and the parameter a checkable ribbon control passes to it.
using System;
using System.Windows.Input;
using System.Windows.Media;

namespace ActiproSoftware.Windows.Controls.Ribbon.Input
{
	/// <summary>A routed UI command with the label, images and key tip a ribbon control shows for it.</summary>
	public class RibbonCommand : RoutedUICommand
	{
		public RibbonCommand(string name, Type ownerType)
			: base(name, name, ownerType)
		{
		}

		public RibbonCommand(string name, Type ownerType, string label, ImageSource imageSourceLarge, ImageSource imageSourceSmall)
			: base(label, name, ownerType)
		{
			Label = label;
			ImageSourceLarge = imageSourceLarge;
			ImageSourceSmall = imageSourceSmall;
		}

		public string Label { get; set; }

		public ImageSource ImageSourceLarge { get; set; }

		public ImageSource ImageSourceSmall { get; set; }

		public string KeyTipAccessText { get; set; }

		/// <summary>Data the application keeps with the command.</summary>
		public object Tag { get; set; }
	}

	/// <summary>A command that gives a ribbon control its label, images and screen tip (the suite reads none of them through this interface).</summary>
	public interface IRibbonCommandUIProvider
	{
	}

	/// <summary>The parameter a checkable ribbon control passes to its command, to ask for or set the check state.</summary>
	public interface ICheckableCommandParameter
	{
		bool Handled { get; set; }

		bool? IsChecked { get; set; }

		bool IsVisible { get; set; }
	}

	/// <summary>The parameter a checkable ribbon control passes to its command.</summary>
	public class CheckableCommandParameter : ICheckableCommandParameter
	{
		public bool Handled { get; set; }

		public bool? IsChecked { get; set; }

		public bool IsVisible { get; set; }
	}
}
