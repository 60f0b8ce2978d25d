// Stand-in for Actipro WPF Ribbon (ActiproSoftware.Windows.Controls.Ribbon and .Ribbon.Controls): the
// ribbon window and the ribbon controls, each derived from the WPF control it stands for.
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Markup;
using ActiproSoftware.Windows.Controls.Ribbon.Controls.Primitives;

// The XAML namespace of the ribbon controls.
[assembly: XmlnsDefinition("http://schemas.actiprosoftware.com/winfx/xaml/ribbon", "ActiproSoftware.Windows.Controls.Ribbon.Controls")]

namespace ActiproSoftware.Windows.Controls.Ribbon
{
	/// <summary>The ribbon.</summary>
	public class Ribbon : System.Windows.Controls.Control
	{
	}

	/// <summary>A window that hosts a ribbon.</summary>
	public class RibbonWindow : Window
	{
	}
}

namespace ActiproSoftware.Windows.Controls
{
	/// <summary>A button that opens a popup (the shared one, apart from the ribbon's).</summary>
	public class PopupButton : System.Windows.Controls.ContentControl
	{
		public bool IsPopupOpen { get; set; }
	}
}

namespace ActiproSoftware.Windows.Controls.Ribbon.Controls.Primitives
{
	/// <summary>The base of the ribbon's controls: a label, and the context the control is shown in.</summary>
	public abstract class ControlBase : System.Windows.Controls.ContentControl
	{
		public string Label { get; set; }

		public ControlContext Context { get; set; }

		/// <summary>A control given no label or content of its own shows the label of the command it runs.</summary>
		protected static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var content = d.ReadLocalValue(ContentProperty);
			if (((ControlBase)d).Label == null && (content == DependencyProperty.UnsetValue || (content as BindingExpression)?.ParentBinding.Source is ActiproSoftware.Windows.Controls.Ribbon.Input.IRibbonCommandUIProvider)
				&& e.NewValue is ActiproSoftware.Windows.Controls.Ribbon.Input.IRibbonCommandUIProvider)
			{
				BindingOperations.SetBinding(d, ContentProperty, new Binding(nameof(ActiproSoftware.Windows.Controls.Ribbon.Input.IRibbonCommandUIProvider.Label)) { Source = e.NewValue });
			}
		}
	}
}

namespace ActiproSoftware.Windows.Controls.Ribbon.Controls
{
	/// <summary>Where a ribbon control is shown.</summary>
	public enum ControlContext
	{
	}

	/// <summary>The event arguments of a ribbon control's execution.</summary>
	public class ExecuteRoutedEventArgs : RoutedEventArgs
	{
	}

	/// <summary>A ribbon button: a click raises Click and Execute, then runs the command.</summary>
	public class Button : ControlBase
	{
		public event EventHandler<ExecuteRoutedEventArgs> Click;

		public event EventHandler<ExecuteRoutedEventArgs> Execute;

		public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(Button), new PropertyMetadata(OnCommandChanged));

		/// <summary>The command the button runs (bound from a view model in XAML).</summary>
		public ICommand Command
		{
			get { return (ICommand)GetValue(CommandProperty); }
			set { SetValue(CommandProperty, value); }
		}

		public bool? IsChecked { get; set; }

		protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
		{
			base.OnMouseLeftButtonUp(e);
			var args = new ExecuteRoutedEventArgs();
			Click?.Invoke(this, args);
			Execute?.Invoke(this, args);
			if (Command != null && Command.CanExecute(null))
			{
				Command.Execute(null);
			}
		}
	}

	/// <summary>A ribbon button that opens a popup: a click shows its popup content below it, with the button's data context.</summary>
	public class PopupButton : ControlBase
	{
		private Popup popup;

		public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(PopupButton), new PropertyMetadata(OnCommandChanged));

		/// <summary>The command whose label the button shows (bound from a view model in XAML).</summary>
		public ICommand Command
		{
			get { return (ICommand)GetValue(CommandProperty); }
			set { SetValue(CommandProperty, value); }
		}

		public object PopupContent { get; set; }

		public bool StaysOpenOnClick { get; set; }

		public bool IsPopupOpen { get; set; }

		public ImageSource ImageSourceSmall { get; set; }

		protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
		{
			base.OnMouseLeftButtonUp(e);
			if (popup == null)
			{
				popup = new Popup { Child = PopupContent as UIElement, PlacementTarget = this, StaysOpen = false };
				popup.SetBinding(DataContextProperty, new Binding(nameof(DataContext)) { Source = this });
				// A click on a control in the popup closes it.
				popup.AddHandler(MouseLeftButtonUpEvent, new MouseButtonEventHandler((sender, args) => popup.IsOpen = false), true);
			}

			popup.IsOpen = true;
		}
	}

	/// <summary>A ribbon button with a popup beside it.</summary>
	public class SplitButton : PopupButton
	{
	}

	/// <summary>A group of ribbon buttons shown side by side.</summary>
	public class ButtonGroup : System.Windows.Controls.ItemsControl
	{
	}

	/// <summary>A menu of ribbon controls.</summary>
	public class Menu : System.Windows.Controls.ItemsControl
	{
	}

	/// <summary>A context menu of ribbon controls.</summary>
	public class ContextMenu : System.Windows.Controls.ContextMenu
	{
	}

	/// <summary>A separator between ribbon controls.</summary>
	public class Separator : ControlBase
	{
	}

	/// <summary>A separator between the items of a ribbon menu.</summary>
	public class MenuSeparator : System.Windows.Controls.Separator
	{
	}

	/// <summary>A panel that lays ribbon controls out in rows.</summary>
	public class RowPanel : System.Windows.Controls.WrapPanel
	{
	}

	/// <summary>A panel of ribbon controls.</summary>
	public class StackPanel : System.Windows.Controls.StackPanel
	{
	}

	/// <summary>A group of controls on a ribbon tab.</summary>
	public class Group : System.Windows.Controls.ItemsControl
	{
	}

	/// <summary>A tab of the ribbon.</summary>
	public class Tab : System.Windows.Controls.ItemsControl
	{
	}

	/// <summary>The mini tool bar shown over a selection.</summary>
	public class MiniToolBar : System.Windows.Controls.ItemsControl
	{
	}

	/// <summary>The tip shown for a ribbon control: a header above a description.</summary>
	public class ScreenTip : System.Windows.Controls.ToolTip
	{
		public static readonly System.Windows.DependencyProperty HeaderProperty =
			System.Windows.DependencyProperty.Register(nameof(Header), typeof(object), typeof(ScreenTip));

		public static readonly System.Windows.DependencyProperty DescriptionProperty =
			System.Windows.DependencyProperty.Register(nameof(Description), typeof(object), typeof(ScreenTip));

		public object Header
		{
			get { return GetValue(HeaderProperty); }
			set { SetValue(HeaderProperty, value); }
		}

		public object Description
		{
			get { return GetValue(DescriptionProperty); }
			set { SetValue(DescriptionProperty, value); }
		}
	}
}
