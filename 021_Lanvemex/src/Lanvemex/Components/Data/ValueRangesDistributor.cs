/*
 * Reads keyed values from an XML document whose root children each carry a key attribute and a
 * text value. The constructor picks the source once: an XML file at the output data path if it
 * exists, otherwise the embedded ValueRanges.xml resource. ExtractConfiguration copies that
 * embedded resource to the output path, so instances created after a successful extraction read
 * the file on disk instead, and edits to that file reach new instances. Each property searches the
 * loaded elements for the key equal to its own name and converts the element text to ushort or
 * double on every access.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Globalization;
namespace Lanvemex.Components.Data
{
    public partial class ValueRangesDistributor : IValueRangesDistributor
    {
        /// <summary>
        /// Suffix matched against embedded resource names in ExtractConfiguration; the constructor
        /// matches the same text written out literally, so changing this constant alone leaves the
        /// constructor looking for the old name.
        /// </summary>
        private const string CONFIGURATION_FILE = "ValueRanges.xml";
        /// <summary>
        /// Child elements of the loaded document's root, assigned only in the constructor. Stays
        /// null when the file is absent and no embedded stream is opened, in which case every
        /// property getter throws ArgumentNullException from First. The sequence from Elements() is
        /// deferred, so each getter re-walks the in-memory tree from the start.
        /// </summary>
        private readonly IEnumerable<XElement> ValueRangesCollection;

        public ValueRangesDistributor()
        {
            // The file on disk takes priority over the embedded copy; the path is computed again
            // on the next line rather than stored, so both calls must yield the same path.
            if (File.Exists(DataAccessPathCalculatorData.GetDataAccessPath(Data.OUTPUT)))
            {
                // Root is the document element; its direct children are the key/value entries, and
                // any deeper nesting is not searched by the getters.
                ValueRangesCollection = 
                    XDocument.Load(DataAccessPathCalculatorData.GetDataAccessPath(Data.OUTPUT)).Root.Elements();
                // Returning here skips the embedded resource entirely, so whatever file is on disk
                // is used as is.
                return;
            }
            // FirstOrDefault takes the first resource name ending with the file name, in the order
            // GetResourceNames returns them, and yields null if none match.
            string filename = EmbeddedResources.GetResourceNames(Resource.ValueRanges).FirstOrDefault(x => x.EndsWith("ValueRanges.xml"));
            // Open receives whatever name was found, including null when nothing matched; its
            // result is checked before use.
            var stream = EmbeddedResources.Open(Resource.ValueRanges, filename);
            // Only a non-null stream leads to loading; otherwise the constructor finishes with the
            // collection unset.
            if (stream != null)
            {
                // XDocument.Load reads the whole stream into an in-memory tree, which is why the
                // stream can be closed right after while the elements stay usable.
                ValueRangesCollection = XDocument.Load(stream).Root.Elements();
                // The stream is handed back through EmbeddedResources rather than disposed
                // directly.
                EmbeddedResources.Close(stream);
            }
        }

        /// <summary>
        /// Writes the embedded configuration byte for byte to the output path, overwriting any
        /// existing file there, and returns true; returns false when no stream is opened. It does
        /// not reload ValueRangesCollection, so instances that already exist keep the values they
        /// loaded.
        /// </summary>
        public bool ExtractConfiguration()
        {
            // Same resource lookup as the constructor, matching on the CONFIGURATION_FILE suffix.
            string filename = EmbeddedResources.GetResourceNames(Resource.ValueRanges).FirstOrDefault(x => x.EndsWith(CONFIGURATION_FILE));
            var stream = EmbeddedResources.Open(Resource.ValueRanges, filename);
            if (stream != null)
            {
                // Buffer sized to the full stream length so the bytes can be written out in one
                // call.
                var buffer = new byte[stream.Length];
                stream.Read(buffer, 0, buffer.Length);
                EmbeddedResources.Close(stream);
                // WriteAllBytes creates or overwrites the file at the same path the constructor
                // checks first.
                File.WriteAllBytes(DataAccessPathCalculatorData.GetDataAccessPath(Data.OUTPUT), buffer);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each getter looks up the first root child whose key attribute equals the property name
        /// via nameof, so renaming a property also changes the XML key it needs. Example: an
        /// element with key Pattern_MaxRows and text 200 returns 200. A missing key makes First
        /// throw InvalidOperationException; with duplicate keys the earliest element in document
        /// order wins; an earlier child without a key attribute throws NullReferenceException on
        /// .Value.
        /// </summary>
        public ushort Pattern_MaxRows
        {
            get
            {
                // Value is the element's concatenated text content; it is converted by ToUShort on
                // every read, so nothing is cached between calls.
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Pattern_MaxRows)).Value.ToUShort();
            }
        }

        public ushort Pattern_MaxNeedles
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Pattern_MaxNeedles)).Value.ToUShort();
            }
        }

        public ushort Pattern_MaxCntYc
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Pattern_MaxCntYc)).Value.ToUShort();
            }
        }

        public ushort Pattern_MaxCntYcOld
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Pattern_MaxCntYcOld)).Value.ToUShort();
            }
        }

        public ushort Pattern_MaxCntYcPerTrack
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Pattern_MaxCntYcPerTrack)).Value.ToUShort();
            }
        }

        public ushort Pattern_MaxNeedleBeds
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Pattern_MaxNeedleBeds)).Value.ToUShort();
            }
        }

        public ushort Pattern_MaxKnitSys
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Pattern_MaxKnitSys)).Value.ToUShort();
            }
        }

        public ushort Pattern_MaxGauge
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Pattern_MaxGauge)).Value.ToUShort();
            }
        }

        public ushort KnittingElement_MaxRows
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(KnittingElement_MaxRows)).Value.ToUShort();
            }
        }

        public ushort KnittingElement_MaxNeedles
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(KnittingElement_MaxNeedles)).Value.ToUShort();
            }
        }

        public ushort Dialog_StitchDensity_MaxValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Dialog_StitchDensity_MaxValue)).Value.ToUShort();
            }
        }

        /// <summary>
        /// Minimum and maximum for the same setting are separate keys read independently; nothing
        /// here checks that the minimum does not exceed the maximum.
        /// </summary>
        public ushort Dialog_StitchDensity_MinValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Dialog_StitchDensity_MinValue)).Value.ToUShort();
            }
        }

        /// <summary>
        /// Table entries follow the same key naming; the key in the XML must match the full
        /// property name exactly, since string equality here is ordinal and case-sensitive.
        /// </summary>
        public ushort Table_MaxYciIndex
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_MaxYciIndex)).Value.ToUShort();
            }
        }

        public ushort Table_SubItem_MinValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_SubItem_MinValue)).Value.ToUShort();
            }
        }

        public ushort Table_SubItem_MaxValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_SubItem_MaxValue)).Value.ToUShort();
            }
        }

        /// <summary>
        /// Double-valued entries are converted with NumberStyles.Float and the invariant culture,
        /// so a value such as 0.5 in the XML is written with a dot as decimal separator regardless
        /// of the machine's regional settings, and exponent notation like 1e2 is accepted.
        /// </summary>
        public double Table_TakeDownMain_WmValue_MinValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_TakeDownMain_WmValue_MinValue)).Value.ToDouble(NumberStyles.Float, CultureInfo.InvariantCulture);
            }
        }

        public double Table_TakeDownMain_WmValue_MaxValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_TakeDownMain_WmValue_MaxValue)).Value.ToDouble(NumberStyles.Float, CultureInfo.InvariantCulture);
            }
        }

        public double Table_TakeDownMain_WmMin_MinValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_TakeDownMain_WmMin_MinValue)).Value.ToDouble(NumberStyles.Float, CultureInfo.InvariantCulture);
            }
        }

        public double Table_TakeDownMain_WmMin_MaxValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_TakeDownMain_WmMin_MaxValue)).Value.ToDouble(NumberStyles.Float, CultureInfo.InvariantCulture);
            }
        }

        public double Table_TakeDownMain_WmMax_MinValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_TakeDownMain_WmMax_MinValue)).Value.ToDouble(NumberStyles.Float, CultureInfo.InvariantCulture);
            }
        }

        public double Table_TakeDownMain_WmMax_MaxValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_TakeDownMain_WmMax_MaxValue)).Value.ToDouble(NumberStyles.Float, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Entries in this group are read as ushort, unlike the double-valued Wm entries above, so
        /// their XML text must suit the ToUShort conversion rather than the double one.
        /// </summary>
        public ushort Table_TakeDownMain_NMin_MinValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_TakeDownMain_NMin_MinValue)).Value.ToUShort();
            }
        }

        public ushort Table_TakeDownMain_NMin_MaxValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_TakeDownMain_NMin_MaxValue)).Value.ToUShort();
            }
        }

        public ushort Table_TakeDownMain_NMax_MinValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_TakeDownMain_NMax_MinValue)).Value.ToUShort();
            }
        }

        public ushort Table_TakeDownMain_NMax_MaxValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_TakeDownMain_NMax_MaxValue)).Value.ToUShort();
            }
        }

        public ushort Table_TakeDownMain_Wmi_MinValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_TakeDownMain_Wmi_MinValue)).Value.ToUShort();
            }
        }

        public ushort Table_TakeDownMain_Wmi_MaxValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_TakeDownMain_Wmi_MaxValue)).Value.ToUShort();
            }
        }

        public ushort Table_TakeDownMain_Wmc_MinValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_TakeDownMain_Wmc_MinValue)).Value.ToUShort();
            }
        }

        public ushort Table_TakeDownMain_Wmc_MaxValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_TakeDownMain_Wmc_MaxValue)).Value.ToUShort();
            }
        }

        public ushort Table_TakeDownMain_WmPlusC_MinValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_TakeDownMain_WmPlusC_MinValue)).Value.ToUShort();
            }
        }

        public ushort Table_TakeDownMain_WmPlusC_MaxValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_TakeDownMain_WmPlusC_MaxValue)).Value.ToUShort();
            }
        }

        public ushort Table_TakeDownMain_WmkPlusC_MinValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_TakeDownMain_WmkPlusC_MinValue)).Value.ToUShort();
            }
        }

        public ushort Table_TakeDownMain_WmkPlusC_MaxValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_TakeDownMain_WmkPlusC_MaxValue)).Value.ToUShort();
            }
        }

        public ushort Table_TakeDownMain_WmTurnBack_MinValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_TakeDownMain_WmTurnBack_MinValue)).Value.ToUShort();
            }
        }

        public ushort Table_TakeDownMain_WmTurnBack_MaxValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_TakeDownMain_WmTurnBack_MaxValue)).Value.ToUShort();
            }
        }

        /// <summary>
        /// Auxiliary take-down bounds use the same lookup; adding a new bound needs both a property
        /// here and a matching element in whichever XML source the instance loads.
        /// </summary>
        public ushort Table_TakeDownAuxiliary_Wplus_MinValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_TakeDownAuxiliary_Wplus_MinValue)).Value.ToUShort();
            }
        }

        public ushort Table_TakeDownAuxiliary_Wplus_MaxValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_TakeDownAuxiliary_Wplus_MaxValue)).Value.ToUShort();
            }
        }

        public ushort Table_TakeDownAuxiliary_WplusP_MinValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_TakeDownAuxiliary_WplusP_MinValue)).Value.ToUShort();
            }
        }

        public ushort Table_TakeDownAuxiliary_WplusP_MaxValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_TakeDownAuxiliary_WplusP_MaxValue)).Value.ToUShort();
            }
        }

        public ushort Table_TakeDownAuxiliary_WplusC_MinValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_TakeDownAuxiliary_WplusC_MinValue)).Value.ToUShort();
            }
        }

        public ushort Table_TakeDownAuxiliary_WplusC_MaxValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_TakeDownAuxiliary_WplusC_MaxValue)).Value.ToUShort();
            }
        }

        /// <summary>
        /// Carriage speed bounds are doubles like the main take-down Wm entries and are converted
        /// the same invariant-culture way.
        /// </summary>
        public double Table_CarriageSpeed_Speed0_MinValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_CarriageSpeed_Speed0_MinValue)).Value.ToDouble(NumberStyles.Float, CultureInfo.InvariantCulture);
            }
        }

        public double Table_CarriageSpeed_Speed0_MaxValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_CarriageSpeed_Speed0_MaxValue)).Value.ToDouble(NumberStyles.Float, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Same lookup as Speed0; like every other getter, reading it throws if the loaded XML
        /// lacks this key.
        /// </summary>
        public double Table_CarriageSpeed_Speed1_MinValue
        {
            get
            {
                return ValueRangesCollection.First(x => x.Attribute("key").Value == nameof(Table_CarriageSpeed_Speed1_MinValue)).Value.ToDouble(NumberStyles.Float, CultureInfo.InvariantCulture);
            }
        }
    }
}
