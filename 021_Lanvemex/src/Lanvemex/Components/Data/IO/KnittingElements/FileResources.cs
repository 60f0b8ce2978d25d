// The allocation table's resources: its database schema and queries, file names and texts, in the
// plain form the table's use of them asks for.
using System.Collections.Generic;
using System.IO;

namespace Lanvemex.Components.Data.IO.KnittingElements
{
    internal static class FileResources
    {
        // Database files: the filters whose extension follows the '*', the names of the default files, and the
        // connection string's parts.
        public const string DbFileType = "*.sdf";
        public const string FileTypeCache = "*.db2";
        public const string Db_Empty = ".sdf";
        public const string Cache_Empty = ".db2";
        public const string Std_DefaultDbName = "KnittingElements.sdf";
        public static readonly string Std_DataBasePath = Path.DirectorySeparatorChar.ToString();
        public const string Std_DatabaseIdentifer = ".sdf";
        public const string ConnectionFileStart = "Data Source=";
        public const string Version_Data = ";Persist Security Info=False";

        // The schema: the tree of each root ([Fat]: its id and the tree's XML) and the knitting elements
        // ([KnittingElements]: id, data and thumbnail, as the knitting element items read and write them).
        public const string Sql_TypePlaceholder = "{IdType}";
        public const string Sql_TypeValue = "nvarchar";
        public const string Sql_SizePlaceholder = "{IdSize}";
        public const string Sql_SizeValue = "36";
        public const string TableExists_CreateTable_Fat = "CREATE TABLE [Fat] (";
        public const string TableExists_Column_Id = "[ID] {IdType}({IdSize}) NOT NULL COLLATE NOCASE, ";
        public const string TableExists_Fat_Columns = "[ParentID] {IdType}({IdSize}) NULL, ";
        public const string TableExists_Fat_Xml = "[Xml] ntext NULL";
        public const string TableExists_Fat_Constraint = "";
        public const string TableExists_Fat_End = ")";
        public const string TableExists_CreateTable_FatElements = "CREATE TABLE [KnittingElements] (";
        public const string TableExists_FatElements_Columns = "[ParentID] {IdType}({IdSize}) NULL, [Thumbnail] image NULL, ";
        public const string TableExists_FatElements_Xml = "[KEData] ntext NULL";
        public const string TableExists_FatElements_End = ")";
        public const string TableExists_AlterTable_Fat = "CREATE TABLE [Substitutes] ([ID] {IdType}({IdSize}) NOT NULL, [Thumbnail] image NULL); CREATE TABLE [Gallery] ([ID] int NOT NULL, [Image] image NULL); ";
        public const string TableExists_AlterTable_PrimFat = "CREATE UNIQUE INDEX [PK_Fat] ON [Fat] ([ID]); ";
        public const string TableExists_AlterTable_PrimFatElements = "CREATE UNIQUE INDEX [PK_KnittingElements] ON [KnittingElements] ([ID]); ";
        public const string TableExists_AlterTable_ForeignFat_FatElements = "CREATE INDEX [FK_Fat_Parent] ON [Fat] ([ParentID]); ";
        public const string TableExists_AlterTable_ForeignFatElements_Parent = "CREATE INDEX [FK_KnittingElements_Parent] ON [KnittingElements] ([ParentID]);";

        // Queries and the columns they hand back. An id is appended to a query that ends with a quote, and
        // Std_NameField closes it.
        public const string Std_Nr_Stolldb = "Nr";
        public const string Std_XmlStructure = "Xml";
        public const string Std_Nr_Data = "ID";
        public const string Std_Count_KedDb = "Nr";
        public const string Std_NameField = "'";
        public const string TableExists_Select = "SELECT COUNT(*) AS [Nr] FROM [Fat]";
        public const string TableExists_Count_Stolldb = "SELECT [Xml] FROM [Fat] WHERE [ID] = '";
        public const string Std_Check_KedDb = "SELECT COUNT(*) AS [Nr] FROM [Fat]";
        public const string Std_Insert_KedDb = "INSERT INTO [Fat] ([ID], [Xml]) VALUES ('00000000-0000-0000-0000-000000000000', NULL)";
        public const string Std_Select_KedDb = "SELECT COUNT(*) AS [Nr] FROM [Fat] WHERE [Xml] IS NOT NULL";
        public const string Std_Select_Fat = "SELECT [ID] FROM [KnittingElements]";
        public const string Std_Select_FatElement = "SELECT [ID] FROM [KnittingElements] WHERE [ID] = '";
        public const string Std_Delete_FatElement = "DELETE FROM [KnittingElements] WHERE [ID] = '";

        // The substitutes' thumbnails: their table and columns.
        public const string FatTable_Substitutes = "[Substitutes]";
        public const string FatFile_Substitutes_Thumbnail = "Thumbnail";
        public const string Id = "ID";

        // The element that collects the removed elements until they are deleted from the database.
        public const string Std_RemovedElementsTag = "RemovedElements";

        // The names of the table's undo steps.
        public const string Transaction_Copy = "Copy";
        public const string Transaction_Delete = "Delete";
        public const string Transaction_Move = "Move";
        public const string Transaction_Rename = "Rename";

        // Texts: the copy's name, the states, the errors.
        public const string Copy_NameFormat = "{0} {1}";
        public const string Copy_NameSuffixKey = "Copy_NameSuffix";
        public const string ErrorInfoMessageState_Created = "The knitting element database was created.";
        public const string ErrorInfoMessageState_Loaded = "The Dalranix knitting element database could not be opened.";
        public const string ErrorInfoMessageState_LoadedAsReadOnly = "The knitting element database could not be opened.";
        public const string ErrorMessageData_RootNode = "Root";
        public const string ErrorMessage_RootType = "The root element is no folder.";
        public const string ErrorMessage_FilterLevel = "The filter level of the root element is invalid.";
        public const string ErrorMessage_CopyInvalidId = "The element to copy or its new folder was not found.";
        public const string ErrorMessage_DeleteInvalidId = "The element to delete was not found.";
        public const string ErrorMessage_LinkInvalidId = "The element to link or its new folder was not found.";
        public const string ErrorMessage_MoveInvalidId = "The element to move or its new folder was not found.";

        /// <summary>
        /// The texts looked up by key.
        /// </summary>
        public static readonly Texts ResourceManager = new Texts();

        internal sealed class Texts
        {
            private readonly Dictionary<string, string> texts = new Dictionary<string, string>
            {
                { Copy_NameSuffixKey, "(Copy)" },
            };

            public string GetString(string key)
            {
                string text;
                return this.texts.TryGetValue(key, out text) ? text : key;
            }
        }
    }
}
