using System.IO;
using Lanvemex;
using Lanvemex.Components.Business;
using Lanvemex.Components.Business.Importers;
using Lanvemex.Components.Data.PatternData.Pattern;

namespace A
{
	internal sealed class McJacImportExport : IMcJacImportExport
	{
		private const int BufferSize = 32768;

		private readonly sbyte[] buffer = new sbyte[CUJ.J(93420)];

		public McJacImportExport()
		{
		}

		/// <summary>
		/// Reads the McJac file into a new pattern through the jacquard import; null when it
		/// cannot be read.
		/// </summary>
		public IPatternData ImportMcJacToPattern(string fileName)
		{
			IPatternData patternData = DependencyInjectionFactory.GetInstance<IPatternData>();
			IExportImportMcJacquard jacquard = DependencyInjectionFactory.GetInstance<IExportImportMcJacquard>();
			if (patternData == null || jacquard == null || !jacquard.Import(fileName, patternData))
			{
				return null;
			}
			return patternData;
		}

		/// <summary>
		/// Writes the pattern as a McJac file through the jacquard export; false when there is none.
		/// </summary>
		public bool ExportMcJac(IPatternData patterndata, string fileName)
		{
			IExportImportMcJacquard jacquard = DependencyInjectionFactory.GetInstance<IExportImportMcJacquard>();
			if (jacquard == null)
			{
				return false;
			}
			jacquard.Export(fileName, patterndata);
			return true;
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
