using System.IO;
using System.Xml.Linq;

namespace Lanvemex.Components.Data
{
	using Lanvemex.Components.Data.PatternData;

	public static class DataContractExtensions
	{
		public static byte[] SaveToMemory(this IDataContract data, IStorageSchema schema)
		{
			using (MemoryStream memStream = new MemoryStream())
			{
				XDocument xDoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"));
				// The header comment must be added before the root element, so it appears ahead of
				// the data in the output.
				xDoc.WriteHeader();
				xDoc.Add(data.ToXml(schema, schema.SchemaVersion));
				xDoc.Save(memStream);
				// The stream is read back from the start because saving leaves the position at the
				// end.
				byte[] bytes = new byte[memStream.Length];
				memStream.Seek(0, SeekOrigin.Begin);
				memStream.Read(bytes, 0, (int)memStream.Length);
				return bytes;
			}
		}

		/// <summary>
		/// The data saved under a root named for its type, stamped with the given version (another
		/// form of IDataContract.Save; the interface's implementers hold only Save).
		/// </summary>
		public static XElement ToXml(this IDataContract data, IStorageSchema schema, string version)
		{
			return data.Save(schema, new XElement(data.GetType().Name, new XAttribute("Version", version)));
		}
	}
}
