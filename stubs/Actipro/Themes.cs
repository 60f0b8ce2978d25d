// Stand-in for Actipro WPF Themes (ActiproSoftware.Windows.Themes): the theme names, theme catalogs
// and the ThemeManager that applies the dictionaries of the catalogs registered for the current theme.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;

namespace ActiproSoftware.Windows.Themes
{
	/// <summary>The names of the themes.</summary>
	public enum ThemeName
	{
		AeroNormalColor,
		BlackOffice2007,
		BlueOffice2007,
		Classic,
		Custom,
		Generic,
		HighContrast,
		LunaHomestead,
		LunaMetallic,
		LunaNormalColor,
		MetroDark,
		MetroLight,
		MetroWhite,
		NormalColor,
		Office2007Black,
		Office2010Black,
		SilverOffice2007,
		ThemeSystem,
		Windows7Blue
	}

	/// <summary>A reference to a resource dictionary that a theme catalog merges for the themes it lists.</summary>
	public class ThemedResourceDictionaryReference
	{
		/// <summary>The location of the resource dictionary.</summary>
		public Uri LocationUri { get; set; }

		/// <summary>
		/// The theme names the dictionary is for; when none are given, the theme is read from the end
		/// of the file name by convention (".../X.NormalColor.xaml" is for NormalColor).
		/// </summary>
		public IList<string> Themes { get; set; } = new List<string>();
	}

	/// <summary>The base of a catalog of themed resource dictionaries.</summary>
	public abstract class ThemeCatalogBase
	{
		/// <summary>The dictionary references of the catalog.</summary>
		public abstract IEnumerable<ThemedResourceDictionaryReference> DictionaryReferences { get; }
	}

	/// <summary>Registers one instance of a theme catalog type, once.</summary>
	public abstract class ThemeCatalogRegistrarBase<T> where T : ThemeCatalogBase, new()
	{
		private static T catalog;

		public static void Register()
		{
			if (catalog == null)
			{
				catalog = new T();
				ThemeManager.RegisterThemeCatalog(catalog);
			}
		}
	}

	/// <summary>The catalog of the Office and system themes; their dictionaries ship with the outside library.</summary>
	public sealed class ThemesOfficeThemeCatalog : ThemeCatalogBase
	{
		public override IEnumerable<ThemedResourceDictionaryReference> DictionaryReferences => Enumerable.Empty<ThemedResourceDictionaryReference>();
	}

	/// <summary>The catalog of the Metro themes; their dictionaries ship with the outside library.</summary>
	public sealed class ThemesMetroThemeCatalog : ThemeCatalogBase
	{
		public override IEnumerable<ThemedResourceDictionaryReference> DictionaryReferences => Enumerable.Empty<ThemedResourceDictionaryReference>();
	}

	/// <summary>
	/// Keeps the registered theme catalogs and the current theme; applying merges the dictionaries of
	/// the catalogs for the current theme into the application's resources, in place of the ones it
	/// merged before.
	/// </summary>
	public static class ThemeManager
	{
		private static readonly List<KeyValuePair<string, ThemeCatalogBase>> catalogs = new List<KeyValuePair<string, ThemeCatalogBase>>();
		private static readonly List<ResourceDictionary> applied = new List<ResourceDictionary>();
		private static string currentTheme;

		public static event EventHandler CurrentThemeChanged;

		/// <summary>
		/// Setting it applies the theme, also when it is the current one already, so that catalogs
		/// registered since are applied; the change event is raised only when the name changes.
		/// </summary>
		public static string CurrentTheme
		{
			get { return currentTheme; }
			set
			{
				bool changed = currentTheme != value;
				currentTheme = value;
				ApplyTheme();
				if (changed)
				{
					CurrentThemeChanged?.Invoke(null, EventArgs.Empty);
				}
			}
		}

		public static void RegisterThemeCatalog(ThemeCatalogBase catalog)
		{
			RegisterThemeCatalog(null, catalog);
		}

		/// <summary>Registers a catalog under a key, in place of the one registered under that key before.</summary>
		public static void RegisterThemeCatalog(string key, ThemeCatalogBase catalog)
		{
			if (key != null)
			{
				catalogs.RemoveAll(entry => entry.Key == key);
			}
			catalogs.Add(new KeyValuePair<string, ThemeCatalogBase>(key, catalog));
		}

		public static void UnregisterThemeCatalog(ThemeCatalogBase catalog)
		{
			catalogs.RemoveAll(entry => entry.Value == catalog);
		}

		public static void ApplyTheme()
		{
			Application application = Application.Current;
			if (application == null)
			{
				return;
			}
			foreach (ResourceDictionary dictionary in applied)
			{
				application.Resources.MergedDictionaries.Remove(dictionary);
			}
			applied.Clear();
			foreach (var entry in catalogs)
			{
				foreach (ThemedResourceDictionaryReference reference in entry.Value.DictionaryReferences)
				{
					if (IsFor(reference, currentTheme))
					{
						var dictionary = new ResourceDictionary { Source = reference.LocationUri };
						application.Resources.MergedDictionaries.Add(dictionary);
						applied.Add(dictionary);
					}
				}
			}
		}

		private static bool IsFor(ThemedResourceDictionaryReference reference, string themeName)
		{
			if (reference.Themes != null && reference.Themes.Count > 0)
			{
				return reference.Themes.Contains(themeName);
			}
			string file = Path.GetFileNameWithoutExtension(reference.LocationUri.OriginalString);
			return file.EndsWith(themeName, StringComparison.OrdinalIgnoreCase);
		}
	}
}
