/*
 * Carries the identity of a dragged item and converts it to and from a single XML element string.
 * ToString writes optional name, id and local key attributes plus an always-present source
 * attribute; Parse reads them back by attribute name and builds the instance only once the source
 * parses. Parse returns null when the source is missing or when any source, id or local key value
 * fails to parse. An empty name, an empty Guid and a local key whose Key is zero are treated as
 * absent on both sides.
 */
using System;
using System.Xml.Linq;
using Lanvemex.Components.Data;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// Class that holds data in drag and drop operations.
    /// </summary>
    public class DragAndDropData
    {
        #region Member fields

        private string fullyQualifiedName;
        /// <summary>
        /// Null means no id; ToString emits the attribute only when this has a value.
        /// </summary>
        private Guid? id;
        /// <summary>
        /// A Key of zero counts as "not set" in both ToString and Parse.
        /// </summary>
        private FKey16 localKeId;
        private DataSource source;

        #endregion Member fields

        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="DragAndDropData"/> class.
        /// </summary>
        /// <param name="source">The source.</param>
        public DragAndDropData(DataSource source)
        {
            this.source = source;
        }

        #endregion Constructor(s)

        #region Properties

        /// <summary>
        /// Gets or sets the fully qualified name (with Path).
        /// </summary>
        /// <value>
        /// The fully qualified name.
        /// </value>
        public string FullyQualifiedName
        {
            get { return this.fullyQualifiedName; }
            set { this.fullyQualifiedName = value; }
        }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        public Guid? Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// Gets or sets the local key Id.
        /// </summary>
        /// <value>
        /// The local key unique identifier.
        /// </value>
        public FKey16 LocalKeId
        {
            get { return this.localKeId; }
            set { this.localKeId = value; }
        }

        /// <summary>
        /// Gets or sets the source.
        /// </summary>
        /// <value>
        /// The source.
        /// </value>
        public DataSource Source
        {
            get { return this.source; }
            set { this.source = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Parses the specified stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <returns></returns>
        public static DragAndDropData Parse(string stream)
        {
            // Malformed XML throws here rather than returning null; the root element's name is
            // never checked, only its attributes.
            XElement xmlElement = XElement.Parse(stream, LoadOptions.None);
            string fullyQualifiedNamespace = string.Empty;
            Guid id = Guid.Empty;
            FKey16 localKeId = default(FKey16);
            DataSource source;
            // A single unparsable attribute makes the whole result null, even when the source was
            // read.
            bool allattributesParsed = true;
            DragAndDropData data = null;
            // Attributes whose names match no case are ignored.
            foreach (var attribute in xmlElement.Attributes())
            {
                var attributeName = attribute.Name.ToString();
                switch (attributeName)
                {
                    // The instance is created only here, so the source attribute is required. If
                    // it appears more than once, each successful parse replaces the instance and
                    // the last one wins.
                    case AdtnN.SourceNamespace:
                        if (Enum.TryParse(attribute.Value, out source))
                        {
                            data = new DragAndDropData(source);
                        }
                        else
                        {
                            allattributesParsed = false;
                        }

                        break;

                    case AdtnN.FullyQualifiedNameNamespace:
                        fullyQualifiedNamespace = attribute.Value;
                        break;

                    case AdtnN.IdNamespace:
                        if (!Guid.TryParse(attribute.Value, out id))
                        {
                            allattributesParsed = false;
                        }

                        break;

                    case AdtnN.LocalIdNamespace:
                        if (!FKey16.TryParse(attribute.Value, out localKeId))
                        {
                            allattributesParsed = false;
                        }

                        break;
                }
            }

            // With no source attribute, data is still null and the method falls through to return
            // null.
            if (data != null && allattributesParsed)
            {
                if (!string.IsNullOrEmpty(fullyQualifiedNamespace))
                {
                    data.FullyQualifiedName = fullyQualifiedNamespace;
                }

                // Guid.Empty is the "not read" value, so an explicit empty Guid in the XML also
                // leaves Id null.
                if (id != Guid.Empty)
                {
                    data.Id = id;
                }

                if (id != Guid.Empty)
                {
                    data.Id = id;
                }

                // Same zero-key rule as ToString, so a round trip keeps a zero key unset.
                if (localKeId.Key != default(int))
                {
                    data.LocalKeId = localKeId;
                }

                return data;
            }

            return null;
        }

        /// <summary>
        /// Gets a string representation of this instance.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            XElement element = new XElement(AdtnN.InformationNamespace);
            if (!string.IsNullOrEmpty(this.FullyQualifiedName))
            {
                element.Add(new XAttribute(AdtnN.FullyQualifiedNameNamespace, this.FullyQualifiedName));
            }

            if (this.Id.HasValue)
            {
                // A Guid.Empty that was set explicitly is still written here, but Parse drops it
                // again.
                element.Add(new XAttribute(AdtnN.IdNamespace, this.Id));
            }

            if (this.LocalKeId.Key != default(int))
            {
                element.Add(new XAttribute(AdtnN.LocalIdNamespace, this.LocalKeId));
            }

            // Written unconditionally because Parse cannot build an instance without it. The enum
            // is written as its name, which Enum.TryParse reads back.
            element.Add(new XAttribute(AdtnN.SourceNamespace, this.Source));

            // DisableFormatting keeps the element on one line with no indentation.
            return element.ToString(SaveOptions.DisableFormatting);
        }

        #endregion Methods
    }
}
