using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;

namespace Lanvemex.Components.Business.ExplorerExtensions
{
	/// <summary>
	/// The thumbnail of a .telrozo file: the thumbnail of the meta block behind the file's
	/// head.
	/// </summary>
	public partial class ShapeGradingThumbnailProvider
	{
		public Bitmap ConstructBitmap(FileInfo info, int sideSize)
		{
			try
			{
				var meta = ShapeGradingInfoTipProvider.ReadMetaBlock(info.FullName);

				// Returning null means no thumbnail is shown for this file.
				if (meta == null || meta.Thumbnail.Length == 0)
					return null;

				using (var ms = new MemoryStream(meta.Thumbnail))
				{
					// Clone copies the image, so the bitmap outlives the stream.
					return (Bitmap)Image.FromStream(ms).Clone();
				}
			}
			catch (Exception e)
			{
				var log = new EventLog("Registration") { Source = "Registration" };
				log.WriteEntry("ShapeGrading.ConstructBitmap");
				log.WriteEntry("Exception " + e, EventLogEntryType.Error);
			}

			return null;
		}
	}
}
