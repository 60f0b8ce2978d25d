using System;
using System.Runtime.InteropServices;
using Ionic.Zip;
using Microsoft.WindowsAPICodePack.ShellExtensions;
using Lanvemex.Components.Data.PatternData.Data;
using static Lanvemex.Components.Data.PatternData.FileMetaBlock;

namespace Lanvemex.Components.Business.ExplorerExtensions
{
	[Guid("3A703233-DA14-453E-BB56-C6192A97F615")]
	[ClassInterface(ClassInterfaceType.None)]
	[ThumbnailProvider("ShapeGradingThumbnailProvider", ".telrozo", DisableProcessIsolation = true, ThumbnailAdornment = ThumbnailAdornment.VideoSprockets)]
	[ProgId("Lanvemex.Components.Business.ExplorerExtensions")]
	[ComVisible(true)]
	public partial class ShapeGradingThumbnailProvider : ThumbnailProvider, IThumbnailFromFile
	{
	}
}
