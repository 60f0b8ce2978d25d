using A;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Printing2;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.UserControls;

public class PrintPropertiesController : IPrintProperties, ICleanup, IDisposable
{
	private UserControl _view;

	private PrintPropertiesControlViewModel _viewModel;

	public FrameworkElement View => _view;

	public void Cleanup()
	{
		HAA.WH(_viewModel);
	}

	public void Dispose()
	{
		MDA.J(this);
	}

	public void InitViewModel(PrintMode mode, Window parent)
	{
		// Any other mode leaves _view unchanged, so the next steps get the earlier view, or null
		// on a first call.
		switch (mode)
		{
		case PrintMode.DefaultLayout:
		case PrintMode.PrintPreview:
			_view = new PrintSettingsView();
			break;
		case PrintMode.CustomerLayout:
			_view = KDA.J();
			break;
		}
		_viewModel = new PrintPropertiesControlViewModel(mode, parent);
		// The view model is initialised before it is handed to the view, so the view's bindings and
		// commands read its print job, layout and preview.
		_viewModel.Initialize();
		VBC.J(_view, _viewModel);
	}

	public void Unload()
	{
		// The view is detached from the view model before the view model is cleaned up.
		VBC.J(_view, null);
		HAA.WH(_viewModel);
	}

	public void OnClosing(CancelEventArgs cancelEventArgs)
	{
		_viewModel.OnClosing(cancelEventArgs);
	}
}
