using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Lanvemex.TranslationMemory;
using static Lanvemex.Components.Data.PatternData.FileMetaBlock;

namespace Lanvemex.Components.Business.ExplorerExtensions
{
	/// <summary>
	/// The info tip of a .telrozo file: description, the single shapes of each size and the last editor.
	/// A .telrozo file is the head of <see cref="FileHeader"/>, the shape meta block and the zip, as
	/// ShapeData.SaveFile writes it.
	/// </summary>
	public partial class ShapeGradingInfoTipProvider
	{
		public string GetTooltip(string file)
		{
			try
			{
				var meta = ReadMetaBlock(file);

				// A file without a meta block gets no tip.
				if (meta == null) return string.Empty;

				var sb = new StringBuilder();
				if (!string.IsNullOrWhiteSpace(meta.Description))
				{
					sb.Append(meta.Description);
					sb.AppendLine();
				}

				foreach (var group in meta.SingleShapes.GroupBy(e => e.ShapeSize))
				{
					sb.Append(group.Key);
					sb.AppendLine();
					foreach (var shape in group)
					{
						sb.Append($"{shape.Name} ({shape.Width} x {shape.Height})");
						sb.AppendLine();
					}

					sb.AppendLine();
				}

				if (!string.IsNullOrWhiteSpace(meta.LastProcessor))
				{
					sb.Append($"{"LastEdited".Translate()}{meta.LastProcessor}");
					sb.Append(meta.LastTimestamp.ToString());
				}

				return sb.ToString();
			}
			catch (Exception e)
			{
				var log = new EventLog("Registration") { Source = "Registration" };
				log.WriteEntry("Register");
				log.WriteEntry("ShapeGrading.GetTooltip " + e, EventLogEntryType.Error);
			}

			return string.Empty;
		}

		/// <summary>
		/// Reads the head and the meta block behind it; null when the file has not the head's mark
		/// (01 01, which ShapeData.LoadFile looks for).
		/// </summary>
		internal static ShapeMetaBlock ReadMetaBlock(string file)
		{
			using (var reader = new BinaryReader(File.OpenRead(file)))
			{
				var header = new FileHeader(reader.ReadUInt32(), reader.ReadUInt16(), reader.ReadUInt16(), reader.ReadUInt16(), reader.ReadUInt16(), reader.ReadUInt32());
				if ((header.lMagic1 & 0xFFFF) != 0x0101) return null;

				reader.BaseStream.Seek(header.usHeaderLen, SeekOrigin.Begin);
				var meta = new ShapeMetaBlock();
				return meta.Load(new MemoryStream(reader.ReadBytes((int)header.lAdditionalDataLen))) ? meta : null;
			}
		}
	}
}
