namespace Lanvemex.Config
{
	using System;
	using System.ComponentModel;
	using System.IO;
	using System.Linq;
	using System.Xml.Linq;
	using Lanvemex.Components.Infrastructure;

	/// <summary>
	///     The settings of the main application, kept in Settings.xml in the storage of the current
	///     user: one element per setting, its key and value as attributes.
	/// </summary>
	public sealed class AppSettings
	{
		#region Static fields and constants

		/// <summary>
		///     The settings a new user starts with.
		/// </summary>
		private static readonly XElement DefaultSettings = new XElement(
			"Settings",
			new XElement("Setting", new XAttribute("Key", "General.SoftwareOnlyRendering"), new XAttribute("Value", bool.FalseString)));

		private static AppSettings current;

		#endregion

		#region Fields

		private readonly XElement settings;

		#endregion

		#region Constructors and destructors

		private AppSettings(XElement settings)
		{
			this.settings = settings;
		}

		#endregion

		#region Properties

		/// <summary>
		///     Gets the settings read from the settings file.
		/// </summary>
		public static AppSettings Current
		{
			get { return current ?? (current = new AppSettings(XElement.Load(FileName))); }
		}

		/// <summary>
		///     Gets the path of the settings file.
		/// </summary>
		public static string FileName
		{
			get { return Path.Combine(ApplicationSettings.Directories.LocalUserStorage, "Settings.xml"); }
		}

		#endregion

		#region Methods

		/// <summary>
		///     Makes sure the settings file exists, a new one holding the defaults, and can be written.
		/// </summary>
		/// <param name="fileName">The path of the settings file, to show when it can't be written.</param>
		/// <returns><c>false</c> when the settings file is write protected.</returns>
		public static bool InitializeSettingsFile(out string fileName)
		{
			fileName = FileName;
			try
			{
				if (!File.Exists(fileName))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(fileName));
					DefaultSettings.Save(fileName);
				}

				if ((File.GetAttributes(fileName) & FileAttributes.ReadOnly) != 0)
				{
					return false;
				}

				using (new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite))
				{
				}

				current = null;
				return true;
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
			catch (IOException)
			{
				return false;
			}
		}

		/// <summary>
		///     Gets the value of a setting, converted to the type asked; null when the file holds no such setting.
		/// </summary>
		public object TryGetValue(string key, Type type)
		{
			var value = this.settings.Elements("Setting").Where(e => (string)e.Attribute("Key") == key).Select(e => (string)e.Attribute("Value")).FirstOrDefault();
			return value == null ? null : TypeDescriptor.GetConverter(type).ConvertFromInvariantString(value);
		}

		#endregion
	}
}
