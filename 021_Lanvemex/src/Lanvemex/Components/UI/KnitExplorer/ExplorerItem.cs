/*
 * Base for explorer entries that pairs an id with a BridgeAttributes set held by reference, so
 * changes made through either holder are seen by both. ToString shows the name attribute's value
 * when present and the id otherwise, and Parent always throws NotSupportedException.
 */
namespace Lanvemex.Components.UI.KnitExplorer
{
    public abstract class ExplorerItem : IExplorerItem
    {
        private string _id = string.Empty;
        private BridgeAttributes _attributes;

        public ExplorerItem(BridgeAttributes attributes, string id)
        {
            _attributes = attributes;
            _id = id;
        }

        public string Id
        {
            get
            {
                return _id;
            }
        }

        public BridgeAttributes Attributes
        {
            get
            {
                return _attributes;
            }
        }

        public override string ToString()
        {
            IBridgeAttribute att;

            if (_attributes.TryGetValue(Common.NAME_ATTRIBUTE, out att))
                return att.Value.ToString();
            
            return _id.ToString();
        }

        public IExplorerFolder Parent
        {
            get { throw new System.NotSupportedException(); }
        }
    }
}
