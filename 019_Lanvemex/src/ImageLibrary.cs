using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Lanvemex
{
    /// <summary>
    /// Carries the requested relative path so callers can report which image was missing.
    /// </summary>
    public class ImageNotFoundException : FileNotFoundException
    {
        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="ImageNotFoundException" /> class.
        /// </summary>
        /// <param name="relativeImagePath">The relative image path pointing to the component resource assembly.</param>
        public ImageNotFoundException(string relativeImagePath)
        {
            RelativeImagePath = relativeImagePath;
        }

        /// <summary>Initializes a new instance of the <see cref="ImageNotFoundException" /> class.</summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="relativeImagePath">The relative image path.</param>
        public ImageNotFoundException(string message, string relativeImagePath) : base(message)
        {
            RelativeImagePath = relativeImagePath;
        }
        #endregion

        #region Properties

        /// <summary>
        ///     Gets the relative image path.
        /// </summary>
        public string RelativeImagePath { get; private set; }

        #endregion
    }

    /// <summary>
    ///     A static class that provides loading of image files within the ApplicationFramework.
    /// </summary>
    public static partial class ImageLibrary
    {
        #region Fields

        private const string Component = @"component";
        private const string ResourceDictionaryRelativePath = @"Resources/VectorGraphics/VectorGraphics.xaml";
        private const string Splitter = @"/";
        private const string PackApplication = @"pack://application:,,,";
        private static int imageRequestCounter;
        private static readonly ResourceDictionary VectorGraphicsResourceDictionary;
        private static string applicationComponentPath;

        #endregion

        /// <summary>
        ///     Initializes the <see cref="ImageLibrary" /> class.
        /// </summary>
        static ImageLibrary()
        {
            VectorGraphicsResourceDictionary = LoadResourceDictionary();
            // Any exception here surfaces as TypeInitializationException, and every later use of
            // ImageLibrary fails the same way.
            if (VectorGraphicsResourceDictionary == null)
                throw new NullReferenceException("Resourcedictionary konnte nicht geladen werden");
        }
        #region Methods

        /// <summary>
        ///     Loads a bitmap image.
        /// </summary>
        /// <param name="relativeImagePath">The relative image path.</param>
        /// <returns>Loadedbitmap from the disk according to the given path.</returns>
        /// <exception cref="IOException">Something went wrong during image reading eg image is not available.</exception>
        public static BitmapImage LoadBitmap(string relativeImagePath)
        {
            try
            {
                return new BitmapImage(new Uri(PackApplication + applicationComponentPath + relativeImagePath, UriKind.RelativeOrAbsolute));
            }
            catch (IOException exception)
            {
                // Only IOException is translated; other exceptions from the Uri or BitmapImage
                // constructors propagate unchanged.
                throw new ImageNotFoundException(exception.Message, relativeImagePath);
            }
        }

        /// <summary>
        ///     Loads a vector graphic.
        /// </summary>
        /// <param name="resourceKey">The resource key.</param>
        /// <param name="ignoreTheming">Default ist false. Only Ignore in mixed themed applications with custom styles.</param>
        /// <returns>Hopefully found vector graphic</returns>
        public static DrawingBrush LoadVectorGraphic(string resourceKey, bool ignoreTheming = false)
        {
            // A null key returns null without tracing, unlike a key that is not found.
            if (resourceKey == null)
                return null;

            // ResourceDictionary access is serialized on the shared instance, which also guards
            // the non-atomic increment of imageRequestCounter.
            lock (VectorGraphicsResourceDictionary)
            {
                if (!ignoreTheming)
                {
                    // Counted only for themed requests.
                    imageRequestCounter++;
                    // Only the Office2007Black theme switches to the "_White" variant; a key
                    // without one falls back to the plain key below.
                    if (ActiproSoftware.Windows.Themes.ThemeManager.CurrentTheme ==
                        ActiproSoftware.Windows.Themes.ThemeName.Office2007Black.ToString())
                    {
                        var whiteKey = resourceKey + "_White";
                        if (VectorGraphicsResourceDictionary.Contains(whiteKey))
                            return (DrawingBrush) VectorGraphicsResourceDictionary[whiteKey];
                    }
                }

                // A missing key is traced and yields null instead of throwing, so callers must
                // handle a null brush.
                if (VectorGraphicsResourceDictionary.Contains(resourceKey))
                    return (DrawingBrush) VectorGraphicsResourceDictionary[resourceKey];

                Trace.TraceError("Requested vector graphic '" + resourceKey + "' not found");
                return null;
            }
        }

        private static ResourceDictionary LoadResourceDictionary()
        {
            var thisAssemblyName = typeof(ImageLibrary).Assembly.GetName().Name;
            var sb = new StringBuilder();

            sb.Append(Splitter);
            sb.Append(thisAssemblyName);
            sb.Append(@";");
            sb.Append(Component);
            sb.Append(Splitter);
            // The static constructor runs this, so LoadBitmap always sees this prefix, and the
            // dictionary path below is appended to the same builder after it.
            applicationComponentPath = sb.ToString();

            sb.Append(ResourceDictionaryRelativePath);
            // The "as" cast turns a non-dictionary root into null, which the static constructor
            // rejects by throwing.
            return Application.LoadComponent(new Uri(sb.ToString(), UriKind.RelativeOrAbsolute)) as ResourceDictionary;
        }

        #endregion
    }
}
