namespace Lanvemex.Components.Infrastructure
{
  /// <summary>
  /// Enumeration of evidence message kinds, each a module area identified by its short sign.
  /// </summary>
  public enum EvidenceMessageKind
  {
    /// <summary>
    /// Each kind is an explicit multiple of 4096 (0x1000), starting at 65536 (0x10000). For
    /// example, BIO = 69632 = 0x11000 = 17 × 4096. Because the numbers are explicit, reordering
    /// members does not change any value, but editing a number does. Some multiples are unused,
    /// such as 81920 between CAD and CLP, 106496 before ESV, 147456 before KIS and 184320 before
    /// SNC. C# does not reject duplicate enum values, so a new kind must be given a multiple that
    /// no existing member uses.
    /// </summary>
    PRE = 65536,
    BIO = 69632,
    ATC = 73728,
    CAD = 77824,
    CLP = 86016,
    COC = 90112,
    CCT = 94208,
    CTH = 98304,
    RAZ = 102400,
    ESV = 110592,
    KED = 114688,
    YCT = 118784,
    ECA = 122880,
    EKA = 126976,
    ENA = 131072,
    ITC = 135168,
    IYC = 139264,
    IBO = 143360,
    KIS = 151552,
    KOS = 155648,
    MST = 159744,
    OYD = 163840,
    OVR = 167936,
    CHK = 172032,
    PRR = 176128,
    ROT = 180224,
    SNC = 188416,
    SRG = 192512,
    SRT = 196608,
    YGH = 200704,
    YAC = 204800,
    YCC = 208896,
    YTA = 212992,
    TDN = 217088,
    KEC = 221184,
    COP = 225280,
    RSF = 229376,
    RDS = 233472,
    CTA = 237568,
    FID = 241664,
    FIO = 245760,
    CPS = 249856,
    BIS = 253952,
    RST = 258048,
    OXO = 262144,
    REZ = 266240,
    EJA = 270336,
    CJA = 274432,
    ISF = 278528,
    TFJ = 282624,
    IJT = 286720,
    JTD = 290816,
    KIO = 294912,
    SOR = 299008,
    /// <summary>
    /// The sequence jumps here from 299008 to 327680, leaving 303104 through 323584 unassigned.
    /// </summary>
    STG = 327680,
    CYC = 331776,
    PER = 335872,
    IPT = 339968,
    MDD = 344064,
    YCD = 348160,
    JBD = 352256,
    PBD = 356352
  }

  /// <summary>
  /// Declaration interface of evidence message base
  /// </summary>
	public interface IEvidenceMessageBase
	{
    /// <summary>
    /// Short sign of the module area, which generates this message
    /// </summary>
    string ShortSign { get; }

    /// <summary>
    /// ID die den Zeilenbereich markiert, 1 heisst, alle 2 heisst gerade 3 heisst ungerade
    /// </summary>
    string SelectionQuery { get; }

    /// <summary>
    /// Liste der Parameter, die an diese Meldung gebunden sind.
    /// </summary>
    object[] Params { get; }

    /// <summary>
    /// Referenz auf eine ggf. vorhandene ParentMessage.
    /// </summary>
    IEvidenceMessageBase ParentMsg { get; }
    /// <summary>
    /// Flag indicating whether the message is critical.
    /// Messages with this flag will be excluded from efficiency optimizations, so its 
    /// results may be different.
    /// </summary>
    bool IsCritical { get; }
    /// <summary>
    /// Message string that is used for development only.
    /// Will never be displayed to the user.
    /// Default is an empty string.
    /// </summary>
    string DevelopmentMessage { get; }

    /// <summary>
    /// Die Schlüsselnummer des personalisierten Textes.
    /// </summary>
    int MessageId { get; }
    /// <summary>
    /// The named representation of the integer message id value.<br/>
    /// The expression can be text fragments as well and should be a legal c# identifier.
    /// <br/><br/>Syntax: ThisName.MessageIdAsEnumName, e.g.:
    /// <br/><code>EvidenceMessageCAD.Message_10103.MessageIdAsEnumName</code> = "Process_Unit_Control_Cam_Empty_1"<br/>
    /// </summary>
    /// <example> This sample shows how to call the <see cref="MessageIdAsEnumName"/> property.
    /// <code>
    /// EvidenceMessageCAD.Message_10103.MessageIdAsEnumName;
    /// </code>
    /// </example>
    string MessageIdAsEnumName { get; }

    /// <summary>
    /// Referenz auf des Objekt in dessen Kontext die Meldung bewertet werden soll.
    /// Da sich z.B. meistens auch die Information im bearbeiteten Objekt befindet, z.B. "Knotenfehler 14", ist hier das bearbeitete Objekt der Kontext.
    /// Die Meldung kann auch aus generischer informationssicht in andre Kontexten referenziert werden.
    /// </summary>
    global::System.WeakReference<object> Context { get; }

    /// <summary>
    /// ChangeContext replaces the context with a newContext
    /// </summary>
    /// <param name="newContext"></param>
    void ChangeContext(object newContext);

    /// <summary>
    /// Array of SelectionQuery strings.
    /// </summary>
    string[] SelectionQueryList { get; }
  }
}
