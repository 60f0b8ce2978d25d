namespace Lanvemex
{
    /// <summary>
    /// Names DependencyInjectionFactory reads its bindings and implementation assemblies by, and
    /// shared messages.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// File name of the dynamic binding data, beside the program or embedded in this assembly.
        /// </summary>
        public const string INJECTTOPRIOR = "DynamicBinding.xml";

        /// <summary>
        /// The numbers one and zero, as the area measurements count rows and columns with them.
        /// </summary>
        public const int One = 1;
        public const int Zero = 0;
        public const bool True = true;
        public const bool False = false;

        /// <summary>
        /// The shape line business's numbers: the smallest gauge it divides by, the decimals a
        /// target height is rounded to, the target height stored where no gauge is set, and the
        /// sub number of a main line's first sub line.
        /// </summary>
        public const double dEps = 1e-9;
        public const int cBeforePoint = 0;
        public const double cInvalidVal = -1;
        public const ushort cFirstChildIndex = 1;

        /// <summary>
        /// Root element of the dynamic binding data; each child binds one IID to a Type and Assembly.
        /// </summary>
        public const string INJECTROOT = "DynamicBinding";

        /// <summary>
        /// File name of this assembly, which holds DependencyInjectionFactory.
        /// </summary>
        public const string PHXASM = "Lanvemex.dll";

        /// <summary>
        /// Message of the ArgumentException the colour cubes throw for an empty colour list.
        /// </summary>
        public const string ArgumentCannotBeEmpty = "The argument cannot be empty.";

        /// <summary>
        /// The install of this program, as the online help address names it (its first two
        /// underscore-separated parts).
        /// </summary>
        public const string Install = "Lanvemex_2.3.16.0";

        public const string Underscore = "_";

        public const string ForwardSlash = "/";

        public const string BackSlash = "\\";

        /// <summary>
        /// Start of the online help address: a placeholder (the reserved .invalid domain).
        /// </summary>
        public const string HelpUrlStart = "https://help.lanvemex.invalid/";

        /// <summary>
        /// Between the application name and the install in the online help address.
        /// </summary>
        public const string ActivationUrl = "/";

        /// <summary>
        /// End of a help address, online or local: the topic's page, shown without navigation.
        /// </summary>
        public const string HelpUrlEnd = "/index.html?nav=false";

        /// <summary>
        /// Start of a local help address; the local help folder follows it.
        /// </summary>
        public const string ProtocolUrl = "file:///";

        /// <summary>
        /// Extensions of the shape files the shape service imports: a stitch shape (SHP) and a
        /// drawing interchange file (DXF).
        /// </summary>
        public const string ExtensionShp = ".shp";

        public const string ExtensionDxf = ".dxf";
    

        /// <summary>
        /// Names of the context menu and template editor commands (LanvemexCommands), whose hashes key their cache;
        /// each is its own name.
        /// </summary>
        public const string ShowNeedleOccupancyContextMenu = "ShowNeedleOccupancyContextMenu";
        public const string ShowYarnContextMenu = "ShowYarnContextMenu";
        public const string ShowAnchorPointsDialog = "ShowAnchorPointsDialog";
        public const string ResetToYarnColor = "ResetToYarnColor";
        public const string TemplateEditRibbonNew = "TemplateEditRibbonNew";
        public const string TemplateEditRibbonOpen = "TemplateEditRibbonOpen";
        public const string TemplateEditRibbonSave = "TemplateEditRibbonSave";
        public const string TemplateEditRibbonSaveAs = "TemplateEditRibbonSaveAs";
        public const string TemplateEditRibbonSaveAll = "TemplateEditRibbonSaveAll";
        public const string TemplateEditRibbonClose = "TemplateEditRibbonClose";
        public const string TemplateEditRibbonCloseAll = "TemplateEditRibbonCloseAll";
        public const string TemplateEditRibbonExit = "TemplateEditRibbonExit";
        public const string TemplateEditRibbonCut = "TemplateEditRibbonCut";
        public const string TemplateEditRibbonCopy = "TemplateEditRibbonCopy";
        public const string TemplateEditRibbonPaste = "TemplateEditRibbonPaste";
        public const string TemplateEditRibbonAddMainRow = "TemplateEditRibbonAddMainRow";
        public const string TemplateEditRibbonAddSubrow = "TemplateEditRibbonAddSubrow";
        public const string TemplateEditRibbonDeleteRow = "TemplateEditRibbonDeleteRow";

        /// <summary>The cache key of the yarn carrier track command, used as it is.</summary>
        public const int ShowYarnCarrierTrackId = 1;
    }
}
