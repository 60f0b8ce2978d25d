// The keys under which the store's classes read their versions, semantics, columns and parameters from the
// storage schema (FatStorageSchema, its resource FatStorageVersion1.0.xml): written with the members
// callers use.
namespace Lanvemex.Components.Data.IO.KnittingElements
{
    /// <summary>
    /// The versions of the stored file: its type and the format of its fat tags.
    /// </summary>
    internal enum VersionTypes { FileType, FatFormat }

    /// <summary>
    /// The semantics of a stored knitting element: the current one and the least a reader must know.
    /// </summary>
    internal enum SemanticKeys { KnittingElement, MinKnittingElement }

    /// <summary>
    /// The columns the elements are stored under.
    /// </summary>
    internal enum BuiltInStorageColumns { FatType }

    /// <summary>
    /// The parameters of the stored tree.
    /// </summary>
    internal enum FatParamCode { FilterLevel, RecipeSchema, ParentRsSchema, ConnectionId }

    /// <summary>
    /// When the tree's elements are loaded: on request, element by element.
    /// </summary>
    internal enum FilterLevel { OnRequest = 1 }

    /// <summary>
    /// The kinds of stored files: the store's own data and the pattern maker's (written under the older
    /// attribute names).
    /// </summary>
    internal enum FileTypes { FatData = 1, PatternMakerData = 2 }

    /// <summary>
    /// The recipe schemas a folder is written in: the complete one holds its fabric type and children.
    /// </summary>
    internal enum RecipeFatSchemaType { Complete = 1 }

    /// <summary>
    /// The folders' default values (IoConstants.GetDefaultValue).
    /// </summary>
    internal enum DefaultValueType { FolderEmptyOnCreation, FolderDefaultImage, FolderDefaultEmptyImage, GalleryImageNoId, GalleryImageQueryByID }

    /// <summary>
    /// The versions of the stored substitutes: the current one is the storage schema's knitting element
    /// semantic.
    /// </summary>
    internal enum FatFileVersions { Version_8_0_0 = 1 }
}
