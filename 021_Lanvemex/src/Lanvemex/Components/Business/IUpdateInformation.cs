/*
 * Describes one available update: version, setup URL, change lists and server filename.
 */
using System;
using System.Collections.Generic;


namespace Lanvemex.Components.Business
{
    public interface IUpdateInformation
    {
        string ApplicationName { get; }
        string ProductVersion { get; }
        string SetupUrl { get; }
        /// <summary>
        /// Nullable, so size and release date may be absent.
        /// </summary>
        long? Size { get; }
        DateTime? ReleaseDate { get; }
        string[] Flags { get; }
        string Description { get; }
        string RegistryEntry { get; }

        IEnumerable<string> Descriptions { get; }
        IEnumerable<string> Features { get; }
        IEnumerable<string> Enhancements { get; }
        IEnumerable<string> Bugfixes { get; }
        string ServerFilename { get; }
    }
}
