namespace System.Xml.Linq
{
	public static class XContainerExtensions
	{
		/// <summary>
		/// Gets the first element of an XML file (ignores comments and other stuff)
		/// </summary>
		public static XElement FirstElement(this XContainer xDoc)
		{
			XNode result = xDoc.FirstNode;

			// Skips leading comments, processing instructions and text nodes. Returns null when
			// the container has no element at all.
			while (result != null && result.NodeType != XmlNodeType.Element)
				result = result.NextNode;

			return result as XElement;
		}
	}
}
