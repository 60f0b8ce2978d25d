namespace Lanvemex
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.IO;
	using System.Runtime.CompilerServices;
	using System.Text;
	using Ionic.Zip;

	/// <summary>
	///     The error reports of the exceptions the application reports: the report's title and
	///     description, the exception, the computer it happened on, and the screenshots and files
	///     added to it. A report is saved as one archive.
	/// </summary>
	public static class ErrorReporting
	{
		#region Static fields and constants

		private static readonly ConditionalWeakTable<Exception, ExceptionReport> Reports = new ConditionalWeakTable<Exception, ExceptionReport>();

		#endregion

		#region Properties

		/// <summary>
		///     Gets or sets the mail address of the user, given with a report sent by mail.
		/// </summary>
		public static string MailAddress { get; set; }

		#endregion

		#region Methods

		/// <summary>
		///     Starts the report of an exception.
		/// </summary>
		public static void Report(Exception exception, string title, string description)
		{
			var report = Reports.GetOrCreateValue(exception);
			report.Title = title;
			report.Description = description;
		}

		/// <summary>
		///     Adds a screenshot to the report of an exception.
		/// </summary>
		public static void AddImage(Exception exception, string name, Bitmap image)
		{
			using (var stream = new MemoryStream())
			{
				image.Save(stream, ImageFormat.Png);
				Reports.GetOrCreateValue(exception).Entries[name + ".png"] = stream.ToArray();
			}
		}

		/// <summary>
		///     Adds a copy of a file to the report of an exception.
		/// </summary>
		public static void AddFile(Exception exception, string name, string path)
		{
			Reports.GetOrCreateValue(exception).Entries[name] = File.ReadAllBytes(path);
		}

		/// <summary>
		///     Saves the report of an exception as an archive: the report's text, then the screenshots
		///     and files added to it.
		/// </summary>
		public static void SaveToFile(Exception exception, string fileName)
		{
			var report = Reports.GetOrCreateValue(exception);
			var text = new StringBuilder();
			text.AppendLine(report.Title);
			text.AppendLine(report.Description);
			if (!string.IsNullOrEmpty(MailAddress))
			{
				text.AppendLine(MailAddress);
			}

			text.AppendLine();
			text.AppendLine(exception.ToString());
			text.AppendLine();
			text.Append(EnvironmentReport.Create());
			using (var zip = new ZipFile())
			{
				zip.AddEntry("Report.txt", text.ToString(), Encoding.UTF8);
				foreach (var entry in report.Entries)
				{
					zip.AddEntry(entry.Key, entry.Value);
				}

				zip.Save(fileName);
			}
		}

		#endregion

		#region Nested type: ExceptionReport

		private sealed class ExceptionReport
		{
			internal string Title { get; set; }

			internal string Description { get; set; }

			internal Dictionary<string, byte[]> Entries { get; } = new Dictionary<string, byte[]>();
		}

		#endregion
	}
}
