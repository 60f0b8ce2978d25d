using System.Globalization;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LocalizedString.J(id, args) is the hidden string pool's text of
	/// that id (HUJ) formatted with the arguments. PrintItemsPresenter.Save builds its message for an
	/// unsupported version with it from the shape size's id and the version, as the other items build
	/// theirs from HUJ.J(70800).
	/// </summary>
	internal static class LocalizedString
	{
		public static string J(int id, object[] args)
		{
			return string.Format(CultureInfo.InvariantCulture, HUJ.J(id), args);
		}
	}
}
