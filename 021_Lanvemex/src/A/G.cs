namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: G.PUe.ZA(image, path) writes the image as the JPEG file at path.
	/// The shape metadata (ShapeMetaData) calls it where a thumbnail is set, on "Thumbnail.jpg", which its
	/// getter reads back with a BitmapImage.
	/// </summary>
	internal static class G
	{
		internal static class PUe
		{
			public static void ZA(System.Windows.Media.Imaging.BitmapSource image, string path)
			{
				var encoder = new System.Windows.Media.Imaging.JpegBitmapEncoder();
				encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(image));
				using (var stream = System.IO.File.Create(path))
				{
					encoder.Save(stream);
				}
			}
		}
	}
}
