using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Lanvemex.Translation
{
    /// <summary>
    /// Class to manage translation data and to inform about language change.
    /// </summary>
	public static class TranslationManager
	{
		/// <summary>
		/// Enable trace switch TranslationManager to show your point where TranslationManager is.
		/// </summary>
		private static readonly BooleanSwitch traceSwitch = new BooleanSwitch("TranslationManager", string.Empty);
		/// <summary>
		/// Prefix of knowledgebase keys
		/// </summary>
		public const string KeDbPräfix = "KDB_";
		private static readonly TranslationWeakEvent weakeventLanguageChanged = new TranslationWeakEvent();
		private static readonly TranslationWeakEvent weakeventPreviewLanguageChanged = new TranslationWeakEvent();
		private static CultureInfo cultureInfo = CultureInfo.CreateSpecificCulture("en-US");

		/// <summary>
		/// Gets the current culture info for DataDiction.
		/// </summary>
		public static CultureInfo CurrentCulture
		{
			get
			{
				return cultureInfo;
			}
		}

		/// <summary>
		/// Gets or sets the current culture info for translation manager.
		/// </summary>
		public static string CurrentLanguage
		{
			get
			{
				return cultureInfo.Name;
			}
			set
			{
				// Two-letter codes map to a fixed specific culture; any unlisted two-letter code
				// falls back to en-US rather than failing.
				if (value.Length == 2)
				{
					switch (value.ToLower())
					{
						case "de": value = "de-DE"; break;
						case "es": value = "es-ES"; break;
						case "fr": value = "fr-FR"; break;
						case "it": value = "it-IT"; break;
						case "tr": value = "tr-TR"; break;
						case "ja": value = "ja-JP"; break;
						case "zh": value = "zh-CN"; break;
						default: value = "en-US"; break;
					}
				}

				try
				{
					// A name that is not a valid culture also falls back to en-US, so the setter
					// never leaves the old culture in place.
					cultureInfo = CultureInfo.CreateSpecificCulture(value);
				}
				catch (ArgumentException)
				{
					if (traceSwitch.Enabled)
						Trace.TraceError("Translation Manager founds invalid culture {0}", value);

					cultureInfo = CultureInfo.CreateSpecificCulture("en-US");
				}

				// Both the current thread and the defaults for new threads get the culture, so
				// threads started later format and look up texts the same way.
				Thread.CurrentThread.CurrentCulture = cultureInfo;
				Thread.CurrentThread.CurrentUICulture = cultureInfo;
				CultureInfo.DefaultThreadCurrentCulture = cultureInfo;
				CultureInfo.DefaultThreadCurrentUICulture = cultureInfo;

				// Cached texts belong to the old language and must be dropped before listeners
				// re-read them.
				TranslationManager.Translation.Clear();

				if (traceSwitch.Enabled)
					Trace.TraceInformation("Translation Manager set to new culture {0}", cultureInfo);

				// Listeners are notified even if the requested value resolved to the same culture.
				TranslationManager.ForceChangeLanguage();
			}
		}
		/// <summary>
		/// Store recently used dictionary data
		/// </summary>
		public static TranslationDictionary Translation { get; } = new TranslationDictionary();

		/// <summary>Whether commands show their translation ids in place of their texts.</summary>
		public static bool ShowTranslationIds { get; set; }

		/// <summary>
		/// Occurs if the language will be changed but the change has not started.
		/// </summary>
		internal static event EventHandler PreviewLanguageChanged
		{
			add
			{
				weakeventPreviewLanguageChanged.Add(value);
			}
			remove
			{
				weakeventPreviewLanguageChanged.Remove(value);
			}
		}

		/// <summary>
		/// Occurs if the language has been changed.
		/// </summary>
		public static event EventHandler LanguageChanged
		{
			add
			{
				weakeventLanguageChanged.Add(value);
			}
			remove
			{
				weakeventLanguageChanged.Remove(value);
			}
		}

		/// <summary>
		/// Force for notification to all listeners.
		/// </summary>
		public static void ForceChangeLanguage()
		{
			// Preview listeners run first, so caches clear before the main LanguageChanged
			// listeners read new texts.
			weakeventPreviewLanguageChanged.Force(null, EventArgs.Empty);
			weakeventLanguageChanged.Force(null, EventArgs.Empty);
		}

		/// <summary>
		/// Get text for extension ussage from TranslationManager.
		/// </summary>
		/// <param name="name">Text id</param>
		/// <returns>Text for app correct language</returns>
		public static string GetExtensionText(string name)
		{
			// A missing key yields a visible "#KM " marker instead of null.
			return Pool.ExplorerExtension.ResourceManager.GetString(name) ?? "#KM " + name;
		}

		/// <summary>
		/// Get translated string from resources or translation text
		/// </summary>
		/// <param name="source">Text with GUID:{GUID} or with |{text}</param>
		/// <returns>Text extract by GUID || text || input string</returns>
		public static string GetTextByGID(string source)
		{
			if (!string.IsNullOrEmpty(source))
			{
				// Expected shape is "gid:{GUID}" optionally followed by "|text" or
				// "|text|englishText"; the offset 5 skips "gid:" plus the opening brace.
				int gid = source.IndexOf("gid:", StringComparison.OrdinalIgnoreCase);

				if (gid >= 0)
				{
					string p = source.Substring(gid + 5);

					// After the brace, 36 GUID characters plus the closing brace make 37; anything
					// longer carries inline text beginning at index 38.
					if (p.Length > 37)
					{
						string[] texts = p.Substring(38).Split("|".ToCharArray());
						// With two inline texts the second is used only for English, otherwise the
						// first.
						if (cultureInfo.TwoLetterISOLanguageName == "en" && texts.Length == 2)
							return texts[1];
						else 
							return texts[0];
					}


					// without text
					p = p.Substring(0, p.Length - 1);

					// Drops the closing brace; the key becomes "TPL_" plus the upper-case GUID.
					return Pool.AutoGen.ResourceManager.GetString("TPL_" + p.ToUpper());
				}
			}

			// gid is not found
			return source;
		}

		/// <summary>
		/// Get text for translation from TranslationManager.
		/// </summary>
		/// <param name="id">Text id</param>
		/// <returns>Text for app correct language</returns>
		public static string GetTextById(TranslationCommandIds id)
		{
			// first part is name of .resx file
			string[] part = id.ToString().Split("_".ToCharArray(), 2);
			// The enum name splits at the first underscore: the prefix selects the resource set,
			// the rest is the key. A name without an underscore makes part[1] throw
			// IndexOutOfRangeException.
			switch (part[0])
			{
				case "Commands":
					string text = Pool.Commands.ResourceManager.GetString(part[1]);
					if (!string.IsNullOrEmpty(text))
						return text;
					// An empty Commands text falls through to the Development resources.
					break;
				case "CommonText":
					return Pool.CommonText.ResourceManager.GetString(part[1]);
				default:
					return null;
			}

			// second par is key by resx file
			return Pool.Development.ResourceManager.GetString(part[1]);
		}

		/// <summary>
		/// Get text for translation from TranslationManager.
		/// </summary>
		/// <param name="id">Text id</param>
		/// <returns>Text for app correct language</returns>
		public static string GetTextByKDB(Guid id)
		{
			// Unknown GUIDs return the key itself, e.g. "KDB_" plus the upper-case GUID, so the
			// gap stays visible.
			string key = KeDbPräfix + id.ToString().ToUpper();
			string text = Pool.AutoGen.ResourceManager.GetString(key);
			if (string.IsNullOrEmpty(text))
				return key;
			return text;
		}

		#region Internal Functions

		internal static string GetCommonText(string name)
		{
			// Resource sets are searched in this fixed order; the first non-null text wins.
			return Pool.CommonText.ResourceManager.GetString(name)
				?? Pool.Commands.ResourceManager.GetString(name)
				?? Pool.Development.ResourceManager.GetString(name)
				?? Pool.AutoGen.ResourceManager.GetString(name)
				?? "#KM " + name;
		}

		#endregion
	}

	/// <summary>
	/// Event list that holds listener targets only weakly, so subscribing does not keep a listener
	/// alive; dead entries are pruned when the event fires.
	/// </summary>
	internal sealed class TranslationWeakEvent
	{
		[DebuggerDisplay("target {target.Target}")]
		private struct Link
		{
			/// <summary>
			///  Weak reference to listen class
			/// </summary>
			public WeakReference<object> target;

			/// <summary>
			/// MethodInfo for the target
			/// </summary>
			public System.Reflection.MethodInfo method;
		}

		private readonly LinkedList<Link> listeners = new LinkedList<Link>();

		/// <summary>
		/// Add a new handle to list
		/// </summary>
		/// <param name="value">The handle to be added</param>
		public void Add(EventHandler value)
		{
			lock (listeners)
			{
				// For a static handler Target is null, so the weak reference never yields a target
				// and the entry is dropped at the next Force.
				listeners.AddLast(new Link
				{
					target = new WeakReference<object>(value.Target),
					method = value.Method
				});
			}
		}

		/// <summary>
		/// Remove a handle from list
		/// </summary>
		/// <param name="value">The handle to be removed</param>
		public void Remove(EventHandler value)
		{
			lock (listeners)
			{
				// Only one matching registration is removed per call, even if the same handler was
				// added twice.
				foreach (var item in listeners)
				{
					if (item.target.TryGetTarget(out var target))
					{
						// Leak free E (other is evil!)
						if (ReferenceEquals(target, value.Target) && item.method == value.Method)
						{
							listeners.Remove(item);
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Invoke all handles with same notification arguments
		/// </summary>
		/// <param name="parameters">This list has the same arguments as a EventHandler</param>
		public void Force(params object[] parameters)
		{
			lock (listeners)
			{
				// Iterating a copy lets dead links be removed from the live list during the loop.
				foreach (var item in listeners.ToList()) // MSDN deletes over collection over foreach
				{
					// Handlers run while the lock is held, so a handler that subscribes on another
					// thread waits until notification ends.
					if (item.target.TryGetTarget(out var target))
						item.method.Invoke(target, parameters);
					else
						listeners.Remove(item);
				}
			}
		}
	}
}
