using System.Collections.Generic;

namespace Lanvemex.Components.UI.Services
{
    /// <summary>
    /// The previews of the thumbnail window, keyed by the design region or technic state they show
    /// (the region services clear a region's and its technic state's before they remove them).
    /// Nothing draws a preview into it.
    /// </summary>
    internal sealed class ThumbnailWindow : IThumbnailWindow
    {
        private readonly Dictionary<object, object> previews = new Dictionary<object, object>();

        public void ClearPreview(object source)
        {
            if (source != null)
            {
                this.previews.Remove(source);
            }
        }
    }
}
