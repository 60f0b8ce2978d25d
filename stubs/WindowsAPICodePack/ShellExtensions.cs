// Stand-in for the Windows API Code Pack shell extensions (Microsoft.WindowsAPICodePack.ShellExtensions):
// the base of the Explorer thumbnail providers and the attribute that registers them.
using System;
using System.Drawing;
using System.IO;

namespace Microsoft.WindowsAPICodePack.ShellExtensions
{
	/// <summary>The border Explorer draws around a thumbnail.</summary>
	public enum ThumbnailAdornment
	{
		VideoSprockets = 3
	}

	/// <summary>A thumbnail provider that makes the thumbnail from a file.</summary>
	public interface IThumbnailFromFile
	{
		Bitmap ConstructBitmap(FileInfo info, int sideSize);
	}

	/// <summary>Names a thumbnail provider and the file extensions it serves.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ThumbnailProviderAttribute : Attribute
	{
		public ThumbnailProviderAttribute(string name, string extensions)
		{
		}

		public bool DisableProcessIsolation { get; set; }

		public ThumbnailAdornment ThumbnailAdornment { get; set; }
	}

	/// <summary>The base of the thumbnail providers that Explorer, their host, asks for thumbnails.</summary>
	public abstract class ThumbnailProvider
	{
	}
}
