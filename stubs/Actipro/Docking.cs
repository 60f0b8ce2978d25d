// Stand-in for Actipro WPF Docking (ActiproSoftware.Windows.Controls.Docking): the dock site and its
// tool and document windows.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace ActiproSoftware.Windows.Controls.Docking
{
	/// <summary>The state of a docking window.</summary>
	public enum DockingWindowState
	{
		Docked,
		Floating,
		AutoHide,
		Document
	}

	/// <summary>The base of the tool and document windows: shown in its dock site while it is open.</summary>
	public abstract class DockingWindow : System.Windows.Controls.ContentControl
	{
		public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(DockingWindow));

		protected DockingWindow()
		{
			Visibility = Visibility.Collapsed;
		}

		public DockSite DockSite { get; internal set; }

		public DockingWindowState State { get; private set; }

		public bool IsOpen { get; private set; }

		public Guid UniqueId { get; } = Guid.NewGuid();

		/// <summary>The image shown in the window's tab and title.</summary>
		public System.Windows.Media.ImageSource ImageSource { get; set; }

		/// <summary>Whether the window is the selected one of its container: set when it is activated, cleared when it closes.</summary>
		public bool IsSelected { get; private set; }

		/// <summary>The container that holds the window: in this stand-in, its dock site.</summary>
		public FrameworkElement ParentContainer => DockSite;

		public void Open()
		{
			if (!IsOpen)
			{
				IsOpen = true;
				Visibility = Visibility.Visible;
				DockSite?.RaiseWindowOpened(this);
			}
		}

		public void Close()
		{
			IsOpen = false;
			IsSelected = false;
			Visibility = Visibility.Collapsed;
			DockSite?.RaiseWindowEvent(this, isClosed: true);
		}

		/// <summary>Opens the window floating, at the given size.</summary>
		public void Float(Size size)
		{
			Width = size.Width;
			Height = size.Height;
			SetState(DockingWindowState.Floating);
			Open();
		}

		private void SetState(DockingWindowState state)
		{
			DockingWindowState oldValue = State;
			State = state;
			OnStateChanged(oldValue, state);
		}

		public void Activate(bool focus)
		{
			Open();
			IsSelected = true;
			if (focus)
			{
				Focus();
			}
			DockSite?.RaiseWindowEvent(this, isClosed: false);
		}

		public void Activate()
		{
			Open();
			IsSelected = true;
			Focus();
			DockSite?.RaiseWindowEvent(this, isClosed: false);
		}

		protected virtual void OnStateChanged(DockingWindowState oldValue, DockingWindowState newValue)
		{
		}
	}

	/// <summary>A tool window.</summary>
	public class ToolWindow : DockingWindow
	{
	}

	/// <summary>A document window.</summary>
	public class DocumentWindow : DockingWindow
	{
	}

	/// <summary>The event arguments naming a docking window.</summary>
	public class DockingWindowEventArgs : RoutedEventArgs
	{
		public DockingWindow Window { get; set; }
	}

	/// <summary>The event arguments of the context menu of a docking window.</summary>
	public class DockingWindowContextMenuEventArgs : DockingWindowEventArgs
	{
	}

	/// <summary>The animations of the auto-hide popups.</summary>
	public enum SlideAnimations
	{
		None,
		Slide
	}

	/// <summary>The site where tool and document windows dock.</summary>
	public class DockSite : System.Windows.Controls.Control
	{
		/// <summary>
		/// The plainest template that shows the site's windows: the tool windows in a column on the right, the
		/// documents in the rest, one over the other.
		/// </summary>
		private static readonly ControlTemplate SiteTemplate = (ControlTemplate)XamlReader.Parse(
			"<ControlTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'><DockPanel>" +
			"<ScrollViewer DockPanel.Dock='Right' VerticalScrollBarVisibility='Auto'>" +
			"<ItemsControl ItemsSource='{Binding ToolWindows, RelativeSource={RelativeSource TemplatedParent}}' /></ScrollViewer>" +
			"<ItemsControl ItemsSource='{Binding DocumentWindows, RelativeSource={RelativeSource TemplatedParent}}'>" +
			"<ItemsControl.ItemsPanel><ItemsPanelTemplate><Grid /></ItemsPanelTemplate></ItemsControl.ItemsPanel></ItemsControl>" +
			"</DockPanel></ControlTemplate>");

		public DockSite()
		{
			Template = SiteTemplate;
			DocumentWindows.CollectionChanged += OnWindowsChanged;
			ToolWindows.CollectionChanged += OnWindowsChanged;
		}

		public ObservableCollection<DocumentWindow> DocumentWindows { get; } = new ObservableCollection<DocumentWindow>();

		public ObservableCollection<ToolWindow> ToolWindows { get; } = new ObservableCollection<ToolWindow>();

		private void OnWindowsChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			foreach (DockingWindow window in e.OldItems ?? new DockingWindow[0])
			{
				window.DockSite = null;
			}
			foreach (DockingWindow window in e.NewItems ?? new DockingWindow[0])
			{
				window.DockSite = this;
			}
		}

		public event EventHandler<DockingWindowContextMenuEventArgs> WindowContextMenu;

		/// <summary>Raised when a window of the site is activated.</summary>
		public event EventHandler<DockingWindowEventArgs> WindowActivated;

		/// <summary>Raised when a window of the site is closed.</summary>
		public event EventHandler<DockingWindowEventArgs> WindowClosed;

		/// <summary>Raised when a window of the site is opened.</summary>
		public event EventHandler<DockingWindowEventArgs> WindowOpened;

		internal void RaiseWindowOpened(DockingWindow window)
		{
			WindowOpened?.Invoke(this, new DockingWindowEventArgs { Window = window });
		}

		internal void RaiseWindowEvent(DockingWindow window, bool isClosed)
		{
			(isClosed ? WindowClosed : WindowActivated)?.Invoke(this, new DockingWindowEventArgs { Window = window });
		}

		public bool HasDocuments => DocumentWindows.Count > 0;

		public bool CanDocumentWindowsClose { get; set; }

		public bool CanDocumentWindowsRaft { get; set; }

		public bool CanToolWindowsBecomeDocuments { get; set; }

		public bool CanToolWindowsRestoreToAutoHideState { get; set; }

		public bool AreRaftingWindowsMaximizedOnDoubleClick { get; set; }

		public TimeSpan AutoHidePopupOpenDelay { get; set; }

		public SlideAnimations AutoHidePopupOpenAnimation { get; set; }

		public TimeSpan AutoHidePopupOpenAnimationDuration { get; set; }

		public TimeSpan AutoHidePopupCloseDelay { get; set; }

		public SlideAnimations AutoHidePopupCloseAnimation { get; set; }

		public TimeSpan AutoHidePopupCloseAnimationDuration { get; set; }

		public void ActivatePrimaryDocument()
		{
			if (HasDocuments)
			{
				DocumentWindows[0].Activate();
			}
		}
	}
}
