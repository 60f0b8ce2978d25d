namespace System.Windows
{
    using Media.Imaging;
    using Threading;
    using A;

    ///<summary>Provides extension methods for <see cref="FrameworkElement"/>.</summary>
    public static class FrameworkElementExtension
    {
        /// <summary>
        /// A no-op delegate, needed to push a dispatcher work item.
        /// </summary>
        private static readonly Action EmptyAction = () => { };

        /// <summary>
        /// Renders a <see cref="FrameworkElement"/> to a <see cref="RenderTargetBitmap"/>.
        /// </summary>
        ///<param name="controlToRender">The <see cref="FrameworkElement"/> to render.</param>
        public static RenderTargetBitmap ToImage(this FrameworkElement controlToRender)
        {
            // The size is truncated to whole pixels, and an element that has not been laid out yet
            // renders as an empty bitmap.
            RenderTargetBitmap bitmap = XHY.J((int) GWY.J(controlToRender),
                                          (int) KWY.J(controlToRender),
                                          ConstantTable.ReadDouble(332), ConstantTable.ReadDouble(340), NHY.J());

            THY.J(bitmap, controlToRender);
            return bitmap;
        }

        ///<summary>Can be used to update UI during long loops</summary>
        ///<param name="uiElement">The class instance that wants to update the UI.</param>
        public static void Refresh(this DispatcherObject uiElement)
        {
            object result = ZHY.J(EHY.J(uiElement), (DispatcherPriority)ConstantTable.ReadInt32(348), EmptyAction);
        }
    }
}
