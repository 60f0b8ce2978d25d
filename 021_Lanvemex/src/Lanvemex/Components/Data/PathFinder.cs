namespace Lanvemex.Components.Data
{
    using Lanvemex.Components.Data.IO.KnittingElements;
    using Lanvemex.Components.Data.PatternData.KnittingElement;

    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Represents a class which provides helper methods to handle path and url's.
    /// </summary>
    public static class PathFinder
    {
        /// <summary>
        /// Parses the URL of the specified object to a GUID.
        /// </summary>
        /// <param name="url">The URL to parse.</param>
        /// <returns>Returns a GUID or empty GUID with value: <see cref="Guid.Empty"/>.</returns>
        public static Guid ParseUrl4Guid(string url)
        {
            // A null or empty URL gives Guid.Empty rather than an exception, so callers can test
            // the result against Guid.Empty.
            if (url.IsNullOrEmpty())
            {
                return Guid.Empty;
            }

            // Only the last segment is parsed. Without any separator the split yields a single
            // element, which is then the one parsed.
            string[] parts = url.LeftTo(Path.DirectorySeparatorChar).Split(new[] { Path.DirectorySeparatorChar });

            Guid result;

            // A last segment that is not a GUID (for example a sub-folder id) also ends up as
            // Guid.Empty.
            if (!Guid.TryParse(parts[parts.Length - 1], out result))
            {
                return Guid.Empty;
            }

            return result;
        }

        /// <summary>
        /// Parses the URL of the specified reference to a path.
        /// </summary>
        /// <param name="url">The URL to parse.</param>
        /// <returns>Returns the path which was part of the fragment.</returns>
        public static string ParseUrl4Path(string url)
        {
            // Mirrors ParseUrl4Guid: null or empty gives an empty string, never null.
            if (url.IsNullOrEmpty())
            {
                return string.Empty;
            }

            string path = url.LeftTo(Path.DirectorySeparatorChar);
            // The kept prefix includes the trailing separator. With no separator LastIndexOf is
            // -1, so Substring(0, 0) returns an empty string.
            path = path.Substring(0, path.LastIndexOf(Path.DirectorySeparatorChar) + 1);

            return path;
        }

        /// <summary>
        /// Determines whether the specified reference URL is a local directory.
        /// </summary>
        /// <param name="url">url</param>
        /// <returns>Returns false if URL is empty, null or a data base address, otherwise true.</returns>
        public static bool IsLocal(string url)
        {
            if (url.IsNullOrEmpty())
            {
                return false;
            }

            // Index 0 means the URL must start with the root id, case-insensitively. The id
            // appearing later in the URL does not count.
            return url.IndexOf(IoConstants.LocalRootId.ToString(), StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Determines whether the specified reference URL is a data base address.
        /// </summary>
        /// <param name="url">url</param>
        /// <returns>Returns false if URL is empty, null or a local directory address, otherwise true.</returns>
        public static bool IsDB(string url)
        {
            if (url.IsNullOrEmpty())
            {
                return false;
            }

            // Same prefix rule as IsLocal. A URL can satisfy at most one of the two only if the
            // two root ids differ in their opening text.
            return url.IndexOf(IoConstants.DbRootId.ToString(), StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Determines all GUIDs contained in the specified URL.
        /// </summary>
        public static Stack<Guid> Guids(string url)
        {
            // Segments are pushed left to right, so the rightmost GUID comes out first on Pop.
            Stack<Guid> result = new Stack<Guid>();
            Guid        temp;

            string[] indices = url.Split(Path.DirectorySeparatorChar);

            for (int i = 0; i < indices.Length; i++)
            {
                // Segments that are not GUIDs are skipped silently, so an empty stack means no
                // segment parsed.
                if (Guid.TryParse(indices[i], out temp))
                {
                    result.Push(temp);
                }
            }

            return result;
        }

        /// <summary>
        /// Builds a local URL for a file of the specified type and id
        /// </summary>
        /// <param name="id">The identifier of the specified file.</param>
        /// <param name="type">The knitting file type.</param>
        /// <returns>Returns the constructed local URL for a file resource.</returns>
        public static string BuildLocalUrl(Guid id, KnittingElementTypes type)
        {
            // Builds root, separator, sub-folder id, separator, id, e.g. "<root>\<sub>\<id>" on
            // Windows. The indexer lookup fails for a type without a sub-folder id.
            return string.Concat(
                                 IoConstants.LocalRootId,
                                 Path.DirectorySeparatorChar,
                                 IoConstants.LocalSubFolderIds[type],
                                 Path.DirectorySeparatorChar,
                                 id);
        }

        /// <summary>
        /// Builds a local URL for a file of the specified type.
        /// </summary>
        /// <param name="type">The knitting file type.</param>
        /// <returns>Returns the constructed local URL for a file resource.</returns>
        public static string BuildLocalUrl(KnittingElementTypes type)
        {
            // Same as the overload above without the trailing id segment, so the result has no
            // closing separator.
            return string.Concat(IoConstants.LocalRootId, Path.DirectorySeparatorChar, IoConstants.LocalSubFolderIds[type]);
        }

        /// <summary>
        /// Builds a local URL for a file of the specified id
        /// </summary>
        /// <param name="id">The identifier of the specified file.</param>
        /// <returns>Returns the constructed local URL for a file resource.</returns>
        public static string BuildLocalUrl(Guid id)
        {
            // No sub-folder segment is added; the id sits directly under the local root.
            return string.Concat(IoConstants.LocalRootId, Path.DirectorySeparatorChar, id);
        }

        /// <summary>
        /// Gets a local directory path to the sub folder regarding the specified resource type.
        /// </summary>
        /// <param name="type">The knitting file type.</param>
        /// <returns>Returns a localized destination for a specific file resource..</returns>
        public static Tuple<Guid,string> LocalSubFolderInfo(KnittingElementTypes type)
        {
            // The translation is resolved first, so an unsupported type throws here before the
            // ContainsKey check can return null.
            string translation = GetLocalSubFolderTranslation(type);

            // Null is returned only for types that have a translation but no sub-folder id.
            if (IoConstants.LocalSubFolderIds.ContainsKey(type))
            {
                return Tuple.Create(IoConstants.LocalSubFolderIds[type], translation);
            }

            return null;
        }

        /// <summary>
        /// Gets the local sub folder translation by given knitting element type.
        /// </summary>
        /// <param name="type">The type of the knitting element.</param>
        /// <returns>Returns the sub folder translation of the given knitting element.</returns>
        /// <exception cref="ArgumentOutOfRangeException">The type is not supported.</exception>
        public static string GetLocalSubFolderTranslation(KnittingElementTypes type)
        {
            string result = string.Empty;

            switch (type)
            {
            // Undefined shares the Drawing folder name with DrawingModule.
            case KnittingElementTypes.Undefined:
                result = Lanvemex.Vision.Resources.Drawing;
                break;
            case KnittingElementTypes.DrawingModule:
                result = Lanvemex.Vision.Resources.Drawing;
                break;
            case KnittingElementTypes.TechnicModule:
                result = Lanvemex.Vision.Resources.Technic;
                break;
            case KnittingElementTypes.ColorArrangement:
                result = Lanvemex.Vision.Resources.Color;
                break;
            case KnittingElementTypes.ModuleArrangement:
                result = Lanvemex.Vision.Resources.Byte;
                break;
            case KnittingElementTypes.Smx:
                // Smx uses a literal instead of a resource, so its name is the same in every
                // language.
                result = "Smx";
                break;
            case KnittingElementTypes.Scpx:
                result = Lanvemex.Vision.Resources.Scpx;
                break;
            case KnittingElementTypes.Cpx:
                result = Lanvemex.Vision.Resources.Cpx;
                break;
            case KnittingElementTypes.CamSet:
                result = Lanvemex.Vision.Resources.CamSet;
                break;
            case KnittingElementTypes.Pxm:
                result = Lanvemex.Vision.Resources.Pxm;
                break;
            case KnittingElementTypes.YcPreset:
                result = Lanvemex.Vision.Resources.Yt;
                break;
            default:
                // Any type not listed, including newly added enum members, throws instead of
                // falling back to a default folder.
                throw new ArgumentOutOfRangeException("type");
            }

            return result;
        }
    }
}
