using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace A;

internal sealed class PrintSettingsView : UserControl, IComponentConnector
{
	private bool _contentLoaded;

	public PrintSettingsView()
	{
		GDA.J(this);
	}

	private void OnPreviewKeyDown(object sender, KeyEventArgs e)
	{
		MEC.J(e, QVC.J(e));
	}

	[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
	[DebuggerNonUserCode]
	public void InitializeComponent()
	{
		if (!_contentLoaded)
		{
			_contentLoaded = true;
			Uri resourceLocator = ANP.J("/Lanvemex;component/views/printsettings.xaml", UriKind.Relative);
			PNP.J(this, resourceLocator);
		}
	}

	[DebuggerNonUserCode]
	[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	void IComponentConnector.Connect(int connectionId, object target)
	{
		if (connectionId == 1)
		{
			MGP.J((Grid)target, new KeyEventHandler(OnPreviewKeyDown));
		}
		else
		{
			_contentLoaded = true;
		}
	}
}
