using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Shape;

/// <summary>
/// Pool for full size shape images
/// </summary>
public interface IImagePool : IDataContractRef
{
    /// <summary>
    /// Adds image of specified name to the pool.
    /// </summary>
    /// <param name="imageSource">The image.</param>
    /// <param name="name">The name.</param>
    /// <param name="key">The key.</param>
    bool AddImage([NotNull] BitmapSource imageSource, string name, out Key16 key);

    /// <summary>
    /// Adds image file at specified path to the pool.
    /// </summary>
    /// <param name="filename">The filename.</param>
    /// <param name="key">Unique key for image file.</param>
    bool AddImage([NotNull] string filename, out Key16 key);

    /// <summary>
    /// Removes the image with specified key from the pool.
    /// </summary>
    void RemoveImage(Key16 key);

    /// <summary>
    /// Gets the <see cref="ImageSource"/> with the specified key.
    /// </summary>
    [CanBeNull]
    ImageSource this[Key16 key] { get; }

    /// <summary>
    /// Gets the <see cref="ImageSource"/> with the specified key.
    /// </summary>
    [CanBeNull]
    ImageSource GetImage(Key16 key);

    /// <summary>
    /// Gets the name of the image with the specified key.
    /// </summary>
    [CanBeNull]
    string GetName(Key16 key);

    /// <summary>
    /// Gets a value indicating whether this instance has no images.
    /// </summary>
    bool IsEmpty { get; }

    /// <summary>
    /// Gets the images.
    /// </summary>
    [NotNull]
    IEnumerable<KeyValuePair<Key16, ImageSource>> Images { get; }
}
