namespace System.Xml.Linq
{
    using System.Xml.Linq;

    // Additional members for XContainer.
    public static class XContainerExtensions
    {
        public static XElement FirstElement(this XContainer xDoc)
        {
            // An empty container returns null. Leading comments, processing instructions or text
            // are skipped over to reach the first element.
            XNode node = xDoc.FirstNode;
            if (node != null)
            {
                // If not an element, query the following siblings.
                while (node != null && node.NodeType != XmlNodeType.Element)
                { // XmlNodeType.Element = 1
                    node = node.NextNode;
                }
            }

            // Only direct children are searched, never descendants. When no element is found, node
            // is null and the result is null.
            return node as XElement;
        }
    }
}
