/*
 * Turns mouse-up events inside the presented content into two commands: a release over the Border
 * named PART_ButtonApply runs ApplyCommand, one over PART_ButtonClose runs CloseCommand, and any
 * other release is marked handled. The two Borders are looked up by name among the presenter's
 * children only when the matching command property changes, and only while the cached field is
 * still null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanvemex.Components.UI.CommonResources.Helpers;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
	/// <summary>
	/// Specialized version of ContentPresenter 
	/// </summary>
	[TemplatePart( Name = ButtonCloseName, Type = typeof( Border ) )]
	[TemplatePart( Name = ButtonApplyName, Type = typeof( Border ) )]
	public class StaysOpenContentPresenter : ContentPresenter
	{
		// TemplatePart
		private const string ButtonCloseName = "PART_ButtonClose";
		private const string ButtonApplyName = "PART_ButtonApply";

		/// <summary>
		/// Execute when the Apply button is clicked.
		/// </summary>
		public static readonly DependencyProperty ApplyCommandProperty = DependencyProperty.Register( "ApplyCommand", typeof( ICommand ),
			typeof( StaysOpenContentPresenter ), new PropertyMetadata( null, OnApplyCommandChanged ) );

		/// <summary>
		/// Execute when the Close button is clicked.
		/// </summary>
		public static readonly DependencyProperty CloseCommandProperty = DependencyProperty.Register( "CloseCommand", typeof( ICommand ),
			typeof( StaysOpenContentPresenter ), new PropertyMetadata( null, OnCloseCommandChanged ) );

		/// <summary>
		/// Cached once found and never refreshed; if the lookup in the change callback found
		/// nothing, the field stays null and no click can match it until the command is set again.
		/// </summary>
		private Border buttonApply;
		private Border buttonClose;

		public ICommand ApplyCommand
		{
			get { return ( ICommand )GetValue( ApplyCommandProperty ); }
			set { SetValue( ApplyCommandProperty, value ); }
		}

		public ICommand CloseCommand
		{
			get { return ( ICommand )GetValue( CloseCommandProperty ); }
			set { SetValue( CloseCommandProperty, value ); }
		}

		protected override void OnMouseUp( MouseButtonEventArgs e )
		{
			// The nearest Border above the clicked element decides the branch; it is compared by
			// reference with the cached parts.
			var clickedElementParent = VisualHelperClass.FindVisualParent<Border>( ( UIElement ) e.OriginalSource, -1 );

			if ( clickedElementParent != null && Equals( clickedElementParent, buttonApply ) )
			{
				ApplyCommand?.Execute( null );
			}
			else if ( clickedElementParent != null && Equals( clickedElementParent, buttonClose ) )
			{
				CloseCommand?.Execute( null );
			}
			else
			{
				// Marking other releases handled keeps them from reaching ancestors' normal
				// handlers; base.OnMouseUp still runs in every branch.
				e.Handled = true;
			}

			base.OnMouseUp( e );
		}

		private static void OnApplyCommandChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
		{
			if ( d is StaysOpenContentPresenter stayOpen )
			{
				if ( stayOpen.buttonApply == null )
				{
					stayOpen.buttonApply = stayOpen.FindNearestChild<Border>( ButtonApplyName );
				}
			}
		}

		private static void OnCloseCommandChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
		{
			if ( d is StaysOpenContentPresenter stayOpen )
			{
				if ( stayOpen.buttonClose == null )
				{
					stayOpen.buttonClose = stayOpen.FindNearestChild<Border>( ButtonCloseName );
				}
			}
		}
	}
}
