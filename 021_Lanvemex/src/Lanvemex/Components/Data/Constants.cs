namespace Lanvemex.Components.Data
{
    public static class Constants
    {
        /// <summary>
        /// File name of the data components' assembly, which DependencyInjectionFactory doesn't bind to.
        /// </summary>
        public const string phxasm = "Lanvemex.Components.Data.dll";

        /// <summary>
        /// Knitting system numbers of the technique engine's yarn carrier states
        /// (<c>MovedYcType.System</c>): system n is n, and no system is -1.
        /// </summary>
        public const int SystemNone = -1;

        public const int System0 = 0;

        public const int System1 = 1;

        public const int System2 = 2;

        public const int System3 = 3;

        public const int System4 = 4;

        public const int System5 = 5;

        public const int System6 = 6;

        /// <summary>
        /// Handle of the empty set of Sintral print keys, the entry that ControlDataSintralPrint's
        /// shared table starts with (no other set is stored under it).
        /// </summary>
        public const int EmptySintralPrintKey = 0;

        /// <summary>
        /// Hash code of a control data that holds no value (empty).
        /// </summary>
        public const int UnknownControlDataGetHashCodeValue = 0;

        /// <summary>
        /// The clipboard formats and XML names of the element definitions that a device tool puts
        /// on the clipboard for the knitting element import (A.ImportKeFromClipboard):
        /// one format and root element for an element (KOS) and one for a folder (KHS), the
        /// setting elements named by their upper-cased names (the import upper-cases the element
        /// names before it compares them).
        /// </summary>
        public const string KOSClipboardFormat = "KOS";

        public const string KHSClipboardFormat = "KHS";

        public const string DeviceRootElementType = "KOS";

        public const string KHSDeviceRootElementType = "KHS";

        public const string CategoryProperty = "CATEGORY";

        public const string DescriptionProperty = "DESCRIPTION";

        public const string LaceRowsProperty = "LACEROWS";

        public const string LaceStitchesProperty = "LACESTITCHES";

        public const string ArgyleScalingProperty = "ARGYLESCALING";

        /// <summary>
        /// The braces around a category GUID, trimmed before it is parsed.
        /// </summary>
        public const string GuidTrimCharacters = "{}";

        /// <summary>
        /// The byte order mark that leads the UTF-16 clipboard text, removed before the XML is
        /// parsed.
        /// </summary>
        public const string SuperfluousCharactersHeader = "\uFEFF";

        /// <summary>
        /// Formula syntax of the measurement business (in the form NCalc reads):
        /// a reference is written in square brackets, by name ([Chest]) or by id, where the id is
        /// the prefix and the table item key ([M12] a measurement, [F3] a formula; NCalc takes
        /// these as parameter names, which OnParameterHandling parses into prefix and key; the
        /// default that UpdateExpessions registers under the bare key ("12") doesn't shadow them,
        /// as NCalc looks up its parameters before it asks the handler). A length typed with its unit (12.5cm, 5in) is stored in
        /// centimetres between its own start mark and the reference end ({12.5]).
        /// </summary>
        public const string REFERENCE_START = "[";

        public const string REFERENCE_END = "]";

        public const string NAME_REFERENCE_FORMAT = "[{0}]";

        public const string MEASUREMENT_ID_PREFIX = "M";

        public const string FORMULA_ID_PREFIX = "F";

        public const string MEASUREMENT_ID_REFERENCE_FORMAT = "[M{0}]";

        public const string FORMULA_ID_REFERENCE_FORMAT = "[F{0}]";

        public const string UNIT_VALUE_START = "{";

        public const string UNIT_VALUE_FORMAT = "{{{0}]";

        public const string UNIT_DISPLAY_FORMAT = "{0}{1}";

        public const string UNIT_METRIC = "cm";

        public const string UNIT_IMPERIAL = "in";

        public const double CM_PER_INCH = 2.54;

        /// <summary>
        /// The position NCalc gives in the message of a parse error ("... at line 1:7"): the
        /// marker, and the separator before the position.
        /// </summary>
        public const string ERROR_POSITION_MARKER = "line 1:";

        public const char ERROR_POSITION_SEPARATOR = ':';

        /// <summary>
        /// The shape keys of a template's (setter 7) point and rectangle shapes and the text key and
        /// value of its point shape: the keys 1 and 2 in their order, the texts empty.
        /// </summary>
        public const ushort SK_POINT = 1;

        public const ushort SK_RECTANGLE = 2;

        public const string PST_KEY = "";

        public const string PST_VALUE = "";
    }
}
