/*
 * Reads a schema description from an XML resource embedded in the assembly and reports, for each
 * enum-named item, the stored form version to use. LoadSchema or LoadLatestSchema must run first
 * to fill the version table and SchemaVersion; the indexer and GetVersion then look items up by
 * enum member name. The static IsSchemaCompatible compares dotted version strings level by level.
 * The other members report fixed settings: exchange binary kind, no archive, and two flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;
using Lanvemex.Components.Data.PatternData;
namespace Lanvemex.Vision.Stores.PatternStore
{
    internal sealed class StorageSchema : IStorageSchema
    {

        /// <summary>
        /// The control dimensioning item's stored forms (its Ordinal attribute): v1_0, the one
        /// written, where each size entry saves itself, and v1_0_VALUE, read only, where a size
        /// entry holds its size and length as two attributes.
        /// </summary>
        internal const int v1_0 = 1;
        internal const int v1_0_VALUE = 0;

        /// <summary>
        /// SchemaV1Version is the baseline for the one-argument IsSchemaCompatible; SchemaV2Version
        /// names the schema LoadLatestSchema loads.
        /// </summary>
        private const string SchemaV1Version = "2.2.0";
        private const string SchemaV2Version = "3.1";

        /// <summary>
        /// Maps element names to version attributes. LoadSchema fills it and nothing clears it, so
        /// one instance can load only one schema; loading again with the same element names throws
        /// the duplicate error.
        /// </summary>
        private readonly Dictionary<string, int> versionList = new Dictionary<string, int>();

        private string version = string.Empty;
        private bool isShortName;
        private bool isTargetNative;

        public StorageSchema()
        {
        }

        /// <summary>
        /// Picks the first embedded resource whose name contains Schema.&lt;version&gt;.xml and
        /// walks its elements: root sets SchemaVersion, every other element adds its name and
        /// integer version. A missing version attribute makes int.Parse throw FormatException, and
        /// a repeated name throws SerializationException. The stream is closed either way, and the
        /// method returns true whenever it returns.
        /// </summary>
        public bool LoadSchema(string version)
        {
            var schemaFile = Assembly.GetExecutingAssembly().GetManifestResourceNames().FirstOrDefault(i => i.Contains("Schema." + version + ".xml"));
            var schemaStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(schemaFile);
            try
            {
                if (schemaStream != null)
                {
                    var reader = new XmlTextReader(schemaStream);

                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            var elementName = reader.Name;
                            if (elementName == "root")
                            {
                                this.version = reader.GetAttribute("version");
                            }
                            else if (!this.versionList.ContainsKey(reader.Name))
                            {
                                var v = reader.GetAttribute("version");
                                this.versionList.Add(reader.Name, int.Parse(v ?? string.Empty));
                            }
                            else
                            {
                                throw new SerializationException("LoadSchema: Element name " + reader.Name + " not unique");
                            }
                        }
                    }
                }
            }
            finally
            {
                if (schemaStream != null)
                {
                    schemaStream.Close();
                }
            }

            return true;
        }

        public string LatestSchemaVersion
        {
            get
            {
                return SchemaV2Version;
            }
        }

        public string MinimalSupportedSoftwareVersion
        {
            get
            {
                return "2014.FP1";
            }
        }

        public bool LoadLatestSchema()
        {
            return this.LoadSchema(SchemaV2Version);
        }

        public string SchemaVersion
        {
            get
            {
                return this.version;
            }
        }

        /// <summary>
        /// An item missing from the loaded schema, or any item before loading, reports 0, the same
        /// number as v1_0_VALUE.
        /// </summary>
        public int this[Enum id]
        {
            get
            {
                int version;
                if (!this.versionList.TryGetValue(id.ToString(), out version))
                    version = 0;
                return version;
            }
        }

        public int GetVersion(Enum id)
        {
            return this[id];
        }

        /// <summary>
        /// The stores write their data as exchange data, the one kind this schema knows.
        /// </summary>
        /// <summary>
        /// This schema writes the exchange binary, not an archive.
        /// </summary>
        public bool IsArchiveContext => false;

        /// <summary>
        /// Ignores defaultKind and always returns ExchangeBinary.
        /// </summary>
        public StorageSchemaKind GetStorageSchemaKind(StorageSchemaKind defaultKind)
        {
            return StorageSchemaKind.ExchangeBinary;
        }

        /// <summary>
        /// IsShortName and IsTargetNative are plain flags; nothing in this class reads them.
        /// </summary>
        public bool IsShortName
        {
            get
            {
                return this.isShortName;
            }

            set
            {
                this.isShortName = value;
            }
        }

        public bool IsTargetNative
        {
            get
            {
                return this.isTargetNative;
            }

            set
            {
                this.isTargetNative = value;
            }
        }
        /// <summary>
        /// Resets the schema state shared between saves (the knitting element's clone calls it after
        /// its save): every schema here is its own instance and keeps no shared state, so there is
        /// nothing to reset.
        /// </summary>
        public static void Reset(bool keepLoaded)
        {
        }

        /// <summary>
        /// Compares against SchemaV1Version: 2.3.0 passes because 2 equals 2 and then 3 exceeds 2,
        /// while 2.1.5 fails at 1 &lt; 2.
        /// </summary>
        public static bool IsSchemaCompatible(string schemaVersion)
        {
            return IsSchemaCompatible(schemaVersion, SchemaV1Version);
        }


        /// <summary>
        /// Indicates if a given schema version is compatible with another schema version.
        /// </summary>
        /// <param name="schemaVersion">The schema version to check, e.g. 2.0.0.0.</param>
        /// <param name="otherSchemaVersion">The schema version to compare against, e.g. 2.0.0.0.</param>
        /// <returns>
        /// <see langword="true"/>, if <paramref name="schemaVersion"/> is equal or higher than <paramref name="otherSchemaVersion"/>;
        /// <see langword="false"/>, otherwise.
        /// </returns>
        public static bool IsSchemaCompatible(string schemaVersion, string otherSchemaVersion)
        {
            // The NoSchemaVersion resource text as baseline returns false before any parsing; a
            // non-numeric level in either string makes int.Parse throw FormatException.
            if (otherSchemaVersion == Properties.Resource.NoSchemaVersion)
                return false;
            var otherSchemaVersionParts = otherSchemaVersion.Split('.').Select(int.Parse).ToArray();
            var schemaVersionParts = schemaVersion.Split('.').Select(int.Parse).ToArray();
            // Version numbers are only comparable with the same numbers of levels.
            if (schemaVersionParts.Length < otherSchemaVersionParts.Length)
                return false;
            for (var ii = 0; ii < otherSchemaVersionParts.Length; ++ii)
            {
                if (schemaVersionParts[ii] < otherSchemaVersionParts[ii])
                    return false;
                if (schemaVersionParts[ii] > otherSchemaVersionParts[ii])
                    break;
            }
            return true;
        }
    }

}
