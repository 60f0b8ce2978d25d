// Stand-in for the Windows API Code Pack dialogs (Microsoft.WindowsAPICodePack.Dialogs): the common file
// dialogs hand their work on to WPF's Microsoft.Win32 file dialogs, the task dialog to a message box.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Microsoft.WindowsAPICodePack.Shell;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
	public enum CommonFileDialogResult
	{
		Ok = 1,
		Cancel = 2
	}

	public enum FileDialogAddPlaceLocation
	{
		Bottom = 0
	}

	/// <summary>A file type filter: a display name and a list of extensions separated by commas or semicolons.</summary>
	public class CommonFileDialogFilter
	{
		private readonly string displayName;
		private readonly string[] extensions;

		public CommonFileDialogFilter(string rawDisplayName, string extensionList)
		{
			displayName = rawDisplayName;
			extensions = extensionList.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(extension => "*." + extension.Trim().TrimStart('*', '.'))
				.ToArray();
		}

		/// <summary>The filter in the form of the Microsoft.Win32 file dialogs: "Name (*.a, *.b)|*.a;*.b".</summary>
		internal string ToWin32Filter()
		{
			return displayName + " (" + string.Join(", ", extensions) + ")|" + string.Join(";", extensions);
		}
	}

	/// <summary>The base of the common file dialogs.</summary>
	public abstract class CommonFileDialog
	{
		public Collection<CommonFileDialogFilter> Filters { get; } = new Collection<CommonFileDialogFilter>();

		public string FileName { get; private set; }

		public string DefaultDirectory { get; set; }

		public string InitialDirectory { get; set; }

		public string DefaultExtension { get; set; }

		public bool EnsureFileExists { get; set; }

		public bool EnsurePathExists { get; set; }

		public bool EnsureValidNames { get; set; }

		public bool RestoreDirectory { get; set; }

		private protected abstract Microsoft.Win32.FileDialog CreateDialog();

		public CommonFileDialogResult ShowDialog()
		{
			return ShowDialog(null);
		}

		public CommonFileDialogResult ShowDialog(Window ownerWindow)
		{
			Microsoft.Win32.FileDialog dialog = CreateDialog();
			dialog.Filter = string.Join("|", Filters.Select(filter => filter.ToWin32Filter()));
			dialog.InitialDirectory = string.IsNullOrEmpty(InitialDirectory) ? DefaultDirectory : InitialDirectory;
			dialog.DefaultExt = DefaultExtension;
			dialog.CheckFileExists = EnsureFileExists;
			dialog.CheckPathExists = EnsurePathExists;
			dialog.ValidateNames = EnsureValidNames;
			dialog.RestoreDirectory = RestoreDirectory;
			dialog.CustomPlaces = places;
			bool? result = ownerWindow == null ? dialog.ShowDialog() : dialog.ShowDialog(ownerWindow);
			if (result != true)
			{
				return CommonFileDialogResult.Cancel;
			}
			FileName = dialog.FileName;
			return CommonFileDialogResult.Ok;
		}

		private readonly System.Collections.Generic.List<Microsoft.Win32.FileDialogCustomPlace> places = new System.Collections.Generic.List<Microsoft.Win32.FileDialogCustomPlace>();

		/// <summary>Adds a folder to the end of the places the dialog lists.</summary>
		public void AddPlace(ShellContainer place, FileDialogAddPlaceLocation location)
		{
			places.Add(new Microsoft.Win32.FileDialogCustomPlace(place.ParsingName));
		}
	}

	/// <summary>The dialog to open files.</summary>
	public class CommonOpenFileDialog : CommonFileDialog
	{
		public bool Multiselect { get; set; }

		private protected override Microsoft.Win32.FileDialog CreateDialog()
		{
			return new Microsoft.Win32.OpenFileDialog { Multiselect = Multiselect };
		}
	}

	/// <summary>The dialog to save a file.</summary>
	public class CommonSaveFileDialog : CommonFileDialog
	{
		public string DefaultFileName { get; set; }

		private protected override Microsoft.Win32.FileDialog CreateDialog()
		{
			return new Microsoft.Win32.SaveFileDialog { FileName = DefaultFileName ?? string.Empty };
		}
	}

	public enum TaskDialogStandardIcon
	{
		Error = 65534,
		Warning = 65535
	}

	public enum TaskDialogResult
	{
		Ok = 1
	}

	/// <summary>A task dialog: shown as a message box with an OK button.</summary>
	public class TaskDialog : IDisposable
	{
		public string Caption { get; set; }

		public string InstructionText { get; set; }

		public string Text { get; set; }

		public TaskDialogStandardIcon Icon { get; set; }

		public TaskDialogResult Show()
		{
			string message = string.IsNullOrEmpty(Text) ? InstructionText : InstructionText + Environment.NewLine + Environment.NewLine + Text;
			MessageBoxImage image = Icon == TaskDialogStandardIcon.Error ? MessageBoxImage.Error
				: Icon == TaskDialogStandardIcon.Warning ? MessageBoxImage.Warning
				: MessageBoxImage.None;
			MessageBox.Show(message, Caption, MessageBoxButton.OK, image);
			return TaskDialogResult.Ok;
		}

		public void Dispose()
		{
		}
	}
}
