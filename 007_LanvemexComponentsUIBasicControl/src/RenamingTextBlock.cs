/*
 * TextBox subclass whose edit session is driven by IsEditMode. Setting it to true saves the
 * current Text, finds an inner TextBox in its visual tree, focuses and selects it, and hooks that
 * box's focus-loss events. Setting it to false unhooks those events and raises the bubbling
 * LeftEditMode event. CancelEditing restores the saved Text and sets a flag, so the next
 * EditableText change is reverted to its previous value. Losing focus cancels, while losing
 * keyboard focus commits.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Lanvemex.Components.UI.CommonResources.Helpers;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
	public class RenamingTextBlock : TextBox
	{
		public static readonly DependencyProperty IsEditModeProperty =
			DependencyProperty.Register("IsEditMode", typeof(bool), typeof(RenamingTextBlock), new PropertyMetadata(false, OnIsEditModeChanged));

		public static readonly DependencyProperty EditableTextProperty =
			DependencyProperty.Register("EditableText", typeof(string), typeof(RenamingTextBlock), new PropertyMetadata(null, OnEditableTextChanged));

		public static readonly RoutedEvent LeftEditModeEvent =
			EventManager.RegisterRoutedEvent("LeftEditModeEvent", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RenamingTextBlock));

		public static readonly DependencyProperty TextTrimmingProperty =
			DependencyProperty.Register("TextTrimming", typeof(TextTrimming), typeof(RenamingTextBlock), new PropertyMetadata(TextTrimming.None, null));

		/// <summary>
		/// Set by CancelEditing and cleared either by the next EnterEditing or by the first
		/// EditableText change after the cancel.
		/// </summary>
		private bool isCanceled;

		/// <summary>
		/// Snapshot of Text taken in EnterEditing and put back by CancelEditing.
		/// </summary>
		private string oldValue = string.Empty;
		/// <summary>
		/// The inner box found in EnterEditing. It is reset to null by LeaveEditMode.
		/// </summary>
		private TextBox textBox;

		public string EditableText
		{
			get { return (string) GetValue(EditableTextProperty); }
			set { SetValue(EditableTextProperty, value); }
		}

		public bool IsEditMode
		{
			get { return (bool) GetValue(IsEditModeProperty); }
			set { SetValue(IsEditModeProperty, value); }
		}

		public TextTrimming TextTrimming
		{
			get { return (TextTrimming) GetValue(TextTrimmingProperty); }
			set { SetValue(TextTrimmingProperty, value); }
		}

		/// <summary>
		/// Text and the flag are set before IsEditMode goes false, so both are already in place
		/// when LeaveEditMode raises LeftEditMode.
		/// </summary>
		public void CancelEditing()
		{
			Text = oldValue;
			isCanceled = true;
			IsEditMode = false;
		}

		public void CommitEditing()
		{
			IsEditMode = false;
		}

		/// <summary>
		/// Leaves the event unhandled and skips the base method, so the mouse-down keeps bubbling
		/// to parent elements.
		/// </summary>
		protected override void OnMouseDown(MouseButtonEventArgs e)
		{
			e.Handled = false;
		}

		private void EnterEditing()
		{
			oldValue = Text;
			isCanceled = false;
			// Searches this control's own visual descendants. If none is found, only this control
			// is focused and no focus events are hooked.
			textBox = VisualHelperClass.FindVisualChild<TextBox>(this, null);
			Focus();
			if (textBox != null)
			{
				// Focus and selection run later at Background priority, after higher-priority
				// dispatcher work. The null checks are needed because LeaveEditMode may clear the
				// field before this runs.
				Dispatcher.BeginInvoke(
					new Action(() =>
					{
						if (textBox != null) textBox.Focus();
						if (textBox != null) textBox.SelectAll();
					}),
					DispatcherPriority.Background);
				Keyboard.Focus(textBox);
				// Removing before adding keeps exactly one subscription of each handler when edit
				// mode is entered again on the same box.
				textBox.LostFocus -= TextBoxLostFocus;
				textBox.LostFocus += TextBoxLostFocus;
				textBox.LostKeyboardFocus -= TextBoxOnLostKeyboardFocus;
				textBox.LostKeyboardFocus += TextBoxOnLostKeyboardFocus;
			}
		}

		private void LeaveEditMode()
		{
			if (textBox != null)
			{
				textBox.LostFocus -= TextBoxLostFocus;
				textBox.LostKeyboardFocus -= TextBoxOnLostKeyboardFocus;
				textBox = null;
			}

			// Raised whether or not an inner box was found, so listeners always learn that editing
			// ended.
			RaiseEvent(new RoutedEventArgs(LeftEditModeEvent));
		}

		private static void OnEditableTextChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
		{
			var textBlock = dependencyObject as RenamingTextBlock;
			// After a cancel, the first EditableText change is undone by writing back the old
			// value, including null. The flag is cleared first, because that write re-enters this
			// callback and would otherwise revert itself.
			if (textBlock != null && textBlock.isCanceled)
			{
				textBlock.isCanceled = false;
				// Restores the old value as is, including a null one.
				textBlock.EditableText = (string) dependencyPropertyChangedEventArgs.OldValue;
			}
		}

		private static void OnIsEditModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var textBlock = d as RenamingTextBlock;
			if (textBlock != null)
				if ((bool) e.NewValue == true)
					textBlock.EnterEditing();
				else
					textBlock.LeaveEditMode();
		}

		/// <summary>
		/// Either handler sets IsEditMode to false. LeaveEditMode then detaches both handlers, so
		/// the first focus-loss event decides between cancel and commit.
		/// </summary>
		private void TextBoxLostFocus(object sender, RoutedEventArgs e)
		{
			CancelEditing();
		}

		private void TextBoxOnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs keyboardFocusChangedEventArgs)
		{
			CommitEditing();
		}

		/// <summary>
		/// Wrapper that adds and removes handlers for the bubbling routed event raised by
		/// LeaveEditMode.
		/// </summary>
		public event RoutedEventHandler LeftEditMode
		{
			add { AddHandler(LeftEditModeEvent, value); }
			remove { RemoveHandler(LeftEditModeEvent, value); }
		}
	}
}
