/*
 * Holds one pooled image's Key16 key, encoded bytes and display name as plain mutable fields;
 * ImagePool also files each entry under this key in its dictionary.
 */
namespace A
{
	using Lanvemex.Components.Data;

	internal sealed class ImagePoolEntry
	{
		private Key16 key;
		private byte[] imageAsByteStream;
		private string name;

		public ImagePoolEntry(Key16 a, byte[] b, string c)
		{
			this.Key = a;
			this.ImageAsByteStream = b;
			this.Name = c;
		}

		public Key16 Key
		{
			get { return this.key; }
			set { this.key = value; }
		}

		public byte[] ImageAsByteStream
		{
			get { return this.imageAsByteStream; }
			set { this.imageAsByteStream = value; }
		}

		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}
	}
}
