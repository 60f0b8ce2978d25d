using System.Resources;
using Melnoro.Localization.Application;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GLC.J() is TranslationsPrinting.ResourceManager, the printing part's texts, from which LSC reads a header text or a placeholder's text by its id.
	/// </summary>
	internal static class GLC
	{
		public static ResourceManager J()
		{
			return TranslationsPrinting.ResourceManager;
		}
	}
}
