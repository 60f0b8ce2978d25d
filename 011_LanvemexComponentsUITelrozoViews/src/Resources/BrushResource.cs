/*
 * Serves three brushes as static properties whose getters all call one private lookup, which uses
 * the calling property's own name as the dictionary key. The static constructor builds the wrapper
 * once and every getter shares it. Nothing is cached, so each read does a fresh lookup, and a null
 * result becomes a transparent brush.
 */
using Lanvemex.Components.UI.TelrozoViews.Common.Helpers;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Resources
{
    public class BrushResource
    {
        #region  Members 
        private static readonly ResourceDictionaryWrapper<BrushResource> ResourceDictionaryWrapper;
        #endregion

        #region Constructor

        static BrushResource()
        {
            ResourceDictionaryWrapper = new ResourceDictionaryWrapper<BrushResource>();
        }

        #endregion

        #region  Public proporties 

        public static Brush FabricPieceBorderColorStandard
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush ShapeSizeBorderColorMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        public static Brush FabricPieceBorderColorMouseOver
        {
            get { return GetBrushFromDictionary(); }
        }

        #endregion

        #region Private methods 

        /// <summary>
        /// CallerMemberName makes the compiler pass the property name, so reading
        /// FabricPieceBorderColorStandard looks up the key "FabricPieceBorderColorStandard";
        /// renaming a property changes its key.
        /// </summary>
        private static Brush GetBrushFromDictionary([CallerMemberName] string key = "")
        {
            var resValue = BrushResource.ResourceDictionaryWrapper.GetValue(key);
            if (resValue == null)
            {
                return Brushes.Transparent;
            }

            return resValue as Brush;
        }

        #endregion
    }
}
