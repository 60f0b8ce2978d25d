using System.IO;
using Lanvemex.Components.Business.Importers;

namespace A
{
	internal sealed class WMV : IMcJacImportExport
	{
		private const int BufferSize = 32768;

		private readonly sbyte[] buffer = new sbyte[CUJ.J(93420)];

		public WMV()
		{
		}

		/// <summary>
		/// Counts non-blank trimmed lines whose field count meets the minimum and whose last field
		/// passes the check; the total starts from a base value, not zero.
		/// </summary>
		private int CountEntries(string path)
		{
			int num = CUJ.J(93384);
			// The reader is never disposed here, so the file handle stays open after the count
			// returns.
			StreamReader streamReader = XNL.J(path);
			string text;
			while ((text = JDL.J(streamReader)) != null)
			{
				string text2 = ZFF.J(text);
				// Lines that are empty after trimming are skipped and never counted.
				if (FAY.WH(text2) != 0)
				{
					char[] separators = new char[CUJ.J(93388)];
					separators[CUJ.J(93392)] = (char)CUJ.J(93396);
					string[] array = JHY.J(text2, separators);
					if (array.Length >= CUJ.J(93400) && CKR.J(array[array.Length - CUJ.J(93404)], CUJ.J(93408)) != CUJ.J(93412))
					{
						num += CUJ.J(93416);
					}
				}
			}
			return num;
		}
	}
}
