/*
 * Wraps one thumbnail key string, set at construction and read-only after.
 */
namespace Lanvemex.Components.UI.KnitExplorer
{
    public class ThumbnailInfo
    {
        private string _key;

        public ThumbnailInfo(string thumbnail)
        {
            _key = thumbnail;
        }

        public string ThumbnailKey
        {
            get { return _key; }
        }
    }
}
