using System.Windows.Controls;

namespace A
{
    /// <summary>
    /// The owner of the row panel GHC: the items control whose items host the panel is, which the
    /// panel registers with (QXC) and whose column layout it takes (WXC).
    /// </summary>
    internal class UHC : ItemsControl
    {
        public GHC RowPanel { get; set; }

        public IHC Layout { get; set; }
    }
}
