using Lanvemex.Components.Data.IO.KnittingElements;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace Lanvemex.Components.Data.IO.KnittingElements
{
	/// <summary>
	/// Class FatStorageSchema.
	/// </summary>
	internal sealed partial class FatStorageSchema : IFatStorageSchema
	{
		#region Fields

		/// <summary>
		/// The (current) schema version.
		/// </summary>
		private const string version = "1.0";

		/// <summary>
		/// Name of the schema's version element, and the end of its resource's name before the version.
		/// </summary>
		private const string versionName = "Version";

		/// <summary>
		/// Determines whether this instance is short name.
		/// </summary>
		private Boolean isShortName;

		/// <summary>
		/// Determines whether this instance is target native.
		/// </summary>
		private Boolean isTargetNative;

		/// <summary>
		/// The elements.
		/// </summary>
		private readonly Dictionary<string, int> elements = new Dictionary<string, int>();

		/// <summary>
		/// The schema version.
		/// </summary>
		private string schemaVersion = string.Empty;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="FatStorageSchema"/> class.
		/// </summary>
		public FatStorageSchema()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets a value indicating whether this instance is short name.
		/// </summary>
		/// <value><c>true</c> if this instance is short name; otherwise, <c>false</c>.</value>
		public bool IsShortName
		{
			get { return isShortName; }
			set { isShortName = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is target native.
		/// </summary>
		/// <value><c>true</c> if this instance is target native; otherwise, <c>false</c>.</value>
		public bool IsTargetNative
		{
			get { return isTargetNative; }
			set { isTargetNative = value; }
		}

		/// <summary>
		/// Keys are the enum member's name, not its numeric value, so renaming an enum member
		/// silently maps it to 0 until the schema element is renamed to match.
		/// </summary>
		public int this [Enum id]
		{
			get
			{
				// An unknown element, or one queried before any schema is loaded, reports version
				// 0 instead of throwing.
				if (!elements.TryGetValue(id.ToString(), out int value))
					value = 0;

				return value;
			}
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets the version of the schema.
		/// </summary>
		/// <value>The version.</value>
		public string SchemaVersion
		{
			get { return schemaVersion; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Gets the version for the given identifier.
		/// </summary>
		/// <param name="id">The identifier.</param>
		/// <returns>System.Int32.</returns>
		public Int32 GetVersion(Enum id)
		{
			return this[id];
		}

		/// <summary>
		/// Loads the latest schema.
		/// </summary>
		/// <returns>
		/// 	<c>true</c> if schema could be loaded, otherwise, <c>false</c>.
		/// </returns>
		public Boolean LoadLatestSchema()
		{
			return LoadSchema(version);
		}

		/// <summary>
		/// Loads the schema.
		/// </summary>
		/// <param name="version">The version.</param>
		/// <returns>
		/// 	<c>true</c> if schema could be loaded, otherwise, <c>false</c>.
		/// </returns>
		public Boolean LoadSchema(string version)
		{
			try
			{
				// Picks the first embedded resource whose name ends with versionName plus the
				// version text, ignoring case; if none matches, name is null.
				var name = Assembly.GetExecutingAssembly().GetManifestResourceNames()
					.FirstOrDefault(resource =>
						resource.EndsWith(versionName + version, StringComparison.OrdinalIgnoreCase));

				// A missing resource gives a null stream, which skips parsing, yet the method
				// still returns true with nothing loaded.
				using (var bstream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name))
				{
					if (bstream != null)
					{
						var reader = new XmlTextReader(bstream);
						// Null resolver stops the reader from fetching external DTDs or entities
						// while parsing.
						reader.XmlResolver = null;

						while (reader.Read())
						{
							var nodeType = reader.NodeType;

							if (nodeType == XmlNodeType.Element)
							{
								var elementName = reader.LocalName;

								// The version element supplies the schema version through its "v"
								// attribute; every other element is an entry.
								if (elementName == versionName)
								{
									schemaVersion = reader.GetAttribute("v");
								}
								else if (!elements.ContainsKey(reader.LocalName))
								{
									// we expect the elements to be integer values
									var value = reader.GetAttribute("v");
									// A missing "v" attribute is converted from an empty string.
									elements.Add(reader.LocalName, (value ?? string.Empty).ToInteger());
								}
								else
								{
									// A repeated element name aborts the load; the outer catch
									// turns this into false, but entries added before the
									// duplicate stay in the dictionary.
									throw
									new InvalidOperationException("Duplicate FatStorage element." + reader.LocalName);
								}
							}
						}

						reader.Close();
						bstream.Close();
					}
				}

				// Loading again on the same instance keeps earlier entries, so any name already
				// present throws and the load reports false.
				return true;
			}
			catch
			{
				// be fail safe for all cases
				return false;
			}
		}

		#endregion
	}
}
