namespace Lanvemex
{
	using System;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Windows.Markup;
	using Lanvemex.Components.UI;
	using Lanvemex.Components.UI.Dialogs;

	/// <summary>Dialog class for unexpected system exceptions.</summary>
	internal sealed class UnexpectedSystemException : DialogBase, IComponentConnector
	{
		#region Fields

		private bool contentLoaded;

		#endregion

		#region Constructors and destructors

		/// <summary>Initializes a new instance of the <see cref="UnexpectedSystemException" /> class.</summary>
		/// <param name="exception">The exception.</param>
		/// <param name="executeAndStorePoolCheck">if set to <c>true</c>, the pool check is executed and stored.</param>
		public UnexpectedSystemException(Exception exception, bool executeAndStorePoolCheck)
		{
			ApplicationModel.CloseSplashScreen();
			this.InitializeComponent();
			((TELROZO.ExceptionDialogViewModel)this.DataContext).InitializeData(exception, executeAndStorePoolCheck);
		}

#pragma warning disable 1591
		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (this.contentLoaded) return;
			this.contentLoaded = true;
			Uri resourceLocater = new Uri("/MelnoroUI;component/src/lanvemex/errorreportdialog/unexpectedsystemexception.xaml", UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocater);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			this.contentLoaded = true;
		}
#pragma warning restore 1591
		#endregion
	}
}
