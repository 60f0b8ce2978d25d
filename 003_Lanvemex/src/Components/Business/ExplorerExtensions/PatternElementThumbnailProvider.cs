/*
 * Explorer thumbnail provider for .spef files, registered in-process through the ThumbnailProvider
 * attribute. ConstructBitmap opens the file as a zip archive, loads the metadata block from its
 * "Data" entry in memory, and decodes the stored thumbnail bytes into a bitmap. It returns null
 * when the entry is missing, the metadata fails to load or an exception occurs, and it logs the
 * exception.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Ionic.Zip;
using Microsoft.WindowsAPICodePack.ShellExtensions;
using static Lanvemex.Components.Data.PatternData.FileMetaBlock;
using Lanvemex.Components.Data.PatternData.Data;
using Lanvemex.Components.Infrastructure;
using System.Diagnostics;
using System.Runtime.InteropServices;
using A;

namespace Lanvemex.Components.Business.ExplorerExtensions
{
	[Guid("9E28488A-8AF1-4F6B-8A8E-57DE9DEBE389")]
	[ClassInterface(ClassInterfaceType.None)]
	[ThumbnailProvider("PatternElementThumbnailProvider", ".spef", DisableProcessIsolation = true, ThumbnailAdornment = ThumbnailAdornment.VideoSprockets)]
	[ProgId("Lanvemex.Components.Business.ExplorerExtensions")]
	[ComVisible(true)]
	public class PatternElementThumbnailProvider : ThumbnailProvider, IThumbnailFromFile
	{
		public Bitmap ConstructBitmap(FileInfo info, int sideSize)
		{
			try
			{
				var buffer = info.FullName.FileToBuffer();

				var meta = new PatternElementMetaBlock();

				var dataRead = false;

				using (var patternElementArchive = buffer.BufferToZipFile())
				{
					var entry = patternElementArchive.Entries.FirstOrDefault(e => e.FileName == "Data");

					if (entry != null)
					{
						using (var memoryStream = new MemoryStream())
						{
							entry.Extract(memoryStream);
							// Extract leaves the stream at its end; rewinding lets Load read from
							// the first byte.
							memoryStream.Seek(0, SeekOrigin.Begin);

							dataRead = meta.Load(memoryStream);
						}
					}
				}

				if (!dataRead)
					return null;

				using (var ms = new MemoryStream(meta.Thumbnail))
				{
					// The clone gives a bitmap that does not depend on the memory stream, which is
					// disposed when the using block ends.
					return (Bitmap)Image.FromStream(ms).Clone();
				}
			}
			catch (Exception e)
			{
				var log = new EventLog("Registration") { Source = "Registration" };
				log.WriteEntry("PatternElement.ConstructBitmap");
				log.WriteEntry("Exception " + e, EventLogEntryType.Error);
			}

			return null;
		}
	}
}
