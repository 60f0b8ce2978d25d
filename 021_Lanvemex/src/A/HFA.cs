using System.Globalization;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator over the string pool for the machine database reads
	/// (McAttribSintral, McAttribSetup, McAttribStitchLength): Identifier(n) is the pool's text at n
	/// (a column name); the filters and error messages are pool texts with the caller's values
	/// formatted in. The tree shows no offset of those texts, so they are read at
	/// <see cref="TextOffset"/>, the pool's start; every read fails here as the pool is absent.
	/// </summary>
	internal static class HFA
	{
		/// <summary>Offset of the filter and message texts: not shown by any file of the tree.</summary>
		private const int TextOffset = 0;

		internal static string Identifier(int offset)
		{
			return HUJ.J(offset);
		}

		internal static string Filter(int id)
		{
			return Format(id);
		}

		internal static string FilterMachineAttribute(int id)
		{
			return Format(id);
		}

		internal static string FilterJaquardFabricPickChain(int id, int pickChainIndex)
		{
			return Format(id, pickChainIndex);
		}

		internal static string ErrorNotFound(int id)
		{
			return Format(id);
		}

		internal static string ErrorMultpleInstances(int id)
		{
			return Format(id);
		}

		internal static string SintralErrorNotFound(int id, int index)
		{
			return Format(id, index);
		}

		internal static string SintralErrorMultpleInstances(int id, int index)
		{
			return Format(id, index);
		}

		private static string Format(params object[] values)
		{
			return string.Format(CultureInfo.InvariantCulture, HUJ.J(TextOffset), values);
		}
	}
}
