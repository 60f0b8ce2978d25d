/*
 * Holds one set of YC control values (border and clamp settings, colour keys, needle positions,
 * offsets, corrections, home positions and run flags) as get/set properties over private fields,
 * and converts them to and from attributes on an XML element. Save writes schema version 14 only,
 * emitting each value that differs from its default or empty marker and then stamping the version.
 * Load reads that version back and parses each attribute straight into the backing fields.
 * GetWriteable hands out either this instance or a shallow MemberwiseClone, depending on IsLocked.
 * ==, != and Equals all compare the persisted values except UsedColorKey.
 */
using System;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using System.Xml.Linq;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data;
using Lanvemex.Components.Native;
using System.Runtime.InteropServices;

namespace Lanvemex.Components.Data.PatternData.State
{
  /// <summary>
  /// Equality is by value: two distinct instances whose compared members match are == and
  /// Equals-equal even though they are different objects.
  /// </summary>
  sealed class ControlDataYc : IControlDataYc, IDataContract, IControlDataYcRw
  {
    /// <summary>
    /// Load passes these fields as out arguments to the TryParse methods, which a property cannot
    /// be given. When parsing fails, TryParse has already set the field to its type's default (0,
    /// false or the enum's zero value) before the error is reported.
    /// </summary>
    private IControlDataEnums.YCBorderPos _BorderPos;
    private UInt16 _BorderPosOffsetNeedle;
    private IControlDataEnums.Clamp _Clamp;
    private UInt16 _ClampOffsetRow;
    private Key16 _YcColorKey;
    private Key16 _PlatingColorKey;
    private Key16 _UsedColorKey;
    private bool _IsOutside;
    private Int16 _AbsoluteYcPosNic32;
    private Int16 _MaxAbsoluteYcPosNic32;
    private Byte _ReplacingColorId;
    private Boolean _IsReverseRun;
    private Boolean _IsSwing;
    private Boolean _IsPlatingAutarc;
    private Boolean _IsNoInlayRun;
    private UInt16 _ColorPosLeftNeedle;
    private UInt16 _ColorPosRightNeedle;
    private Int16 _OffsetPosLeftDeziNic;
    private Int16 _OffsetPosRightDeziNic;
    private Int16 _MaxOffsetPosLeftDeziNic;
    private Int16 _MaxOffsetPosRightDeziNic;
    private Int16 _CorrectionLeftDeziNic;
    private Int16 _CorrectionRightDeziNic;
    private Int16 _YdOptimizeLeftDeziNic;
    private Int16 _YdOptimizeRightDeziNic;
    private bool _YdOptimizeLeftTruncation;
    private bool _YdOptimizeRightTruncation;
    private bool _IsUndoAbility;

    /// <summary>
    /// The left and right colour positions start at the empty marker, so a new instance reports
    /// IsColorPosLeftNeedleEmpty and IsColorPosRightNeedleEmpty and Save writes neither. The other
    /// value fields start at their type defaults, which are also the values Save omits.
    /// </summary>
    public ControlDataYc()
    {
      this.ColorPosLeftNeedle = ControlDataYcDef.EmptyValueOfColorPos;
      this.ColorPosRightNeedle = ControlDataYcDef.EmptyValueOfColorPos;
      this.YdOptimizeLeftTruncation = false;
      this.YdOptimizeRightTruncation = false;
      this.IsUndoAbility = true;
    }

    /// <summary>Gibt eine schreibbare Instanz des Datenobjektes zurück.</summary>
    public IControlDataYcRw GetWriteable()
    {
      // When IsLocked reports true, the caller gets a MemberwiseClone, and setting properties on
      // it leaves this instance's fields unchanged. Otherwise the caller writes into this very
      // object.
      if (this.IsLocked())
        return (IControlDataYcRw)this.Clone();
      // ReSharper disable once SuspiciousTypeConversion.Global
      return this;
    }

    /// <summary>
    /// Set to true by the constructor, but Save does not write it, Load does not read it and
    /// AreEqual does not compare it. A saved entry therefore reloads into a fresh instance with
    /// true again, and two instances differing only here are equal.
    /// </summary>
    public bool IsUndoAbility
    {
      get { return _IsUndoAbility; }
      set { _IsUndoAbility = value; }
    }

    /// <summary>
    /// The flag under which GetWriteable hands out a copy, as set by the yarn colour list that holds
    /// the entry (its WritingAllowed, the IsWriteable of control data).
    /// </summary>
    public bool WritingAllowed { get; set; }

    public bool IsLocked()
    {
      return WritingAllowed;
    }

    /// <summary>Whether the colour entry is in use, as set (the Y-C entries of the yarn colour list).</summary>
    public bool IsActive { get; set; }

    /// <summary>The colour of the entry, as set.</summary>
    public Key16 ColorID { get; set; }

    /// <summary>As set (the interface's flag; no other member reads it).</summary>
    public bool DP { get; set; }

    /// <summary>As set (the interface's flag; no other member reads it).</summary>
    public bool JP { get; set; }

    /// <summary>
    /// Written by Save only when it is not Undefined. Load parses it back from the enum member name
    /// that SetAttributeValue stores.
    /// </summary>
    public IControlDataEnums.YCBorderPos BorderPos
    {
      get { return _BorderPos; }
      set { _BorderPos = value; }
    }

    public UInt16 BorderPosOffsetNeedle
    {
      get { return _BorderPosOffsetNeedle; }
      set { _BorderPosOffsetNeedle = value; }
    }

    /// <summary>
    /// Omitted by Save when Undefined, so an Undefined clamp and a missing attribute load the same
    /// way into a fresh instance.
    /// </summary>
    public IControlDataEnums.Clamp Clamp
    {
      get { return _Clamp; }
      set { _Clamp = value; }
    }

    /// <summary>
    /// Compared in the second group of AreEqual together with the bool flags. It is saved only when
    /// non-zero.
    /// </summary>
    public UInt16 ClampOffsetRow
    {
      get { return _ClampOffsetRow; }
      set { _ClampOffsetRow = value; }
    }

    /// <summary>
    /// Load uses this key as the fallback for UsedColorKey when the UsedColorKey attribute cannot
    /// be parsed.
    /// </summary>
    public Key16 YcColorKey
    {
      get { return _YcColorKey; }
      set { _YcColorKey = value; }
    }

    public Key16 PlatingColorKey
    {
      get { return _PlatingColorKey; }
      set { _PlatingColorKey = value; }
    }

    /// <summary>
    /// Saved and loaded like the other colour keys, but AreEqual does not compare it, so instances
    /// that differ only in UsedColorKey are equal.
    /// </summary>
    public Key16 UsedColorKey
    {
      get { return _UsedColorKey; }
      set { _UsedColorKey = value; }
    }

    /// <summary>Flag, wenn die Vorrichtung außerhalb des gültigen Bereiches aufgrund von zwei Ride-In-Fahrten ist.</summary>
    public bool IsOutside
    {
      get { return _IsOutside; }
      set { _IsOutside = value; }
    }

    /// <summary>Absolute Position der Vorrichtung auf dem Zylinder in nic*32 (absolut = mit pNIC).</summary>
    public Int16 AbsoluteYcPosNic32
    {
      get { return _AbsoluteYcPosNic32; }
      set { _AbsoluteYcPosNic32 = value; }
    }

    /// <summary>Maximaler Wert von AbsoluteYcPosNic32.</summary>
    public Int16 MaxAbsoluteYcPosNic32
    {
      get { return _MaxAbsoluteYcPosNic32; }
      set { _MaxAbsoluteYcPosNic32 = value; }
    }

    public UInt16 ColorPosLeftNeedle
    {
      get { return _ColorPosLeftNeedle; }
      set { _ColorPosLeftNeedle = value; }
    }

    /// <summary>
    /// True while the position still holds ControlDataYcDef.EmptyValueOfColorPos, the value the
    /// constructor assigns. Save skips the attribute in exactly this case.
    /// </summary>
    public bool IsColorPosLeftNeedleEmpty { get { return (ColorPosLeftNeedle == ControlDataYcDef.EmptyValueOfColorPos); } }

    public Int16 CorrectionLeftDeziNic
    {
      get { return _CorrectionLeftDeziNic; }
      set { _CorrectionLeftDeziNic = value; }
    }

    public bool IsCorrectionLeftDeziNicEmpty { get { return (CorrectionLeftDeziNic == ControlDataYcDef.EmptyValueOfCorrectionDeziNic); } }

    /// <summary>
    /// Null means no home position. Save writes it only when it has a value, so a stored 0 is
    /// written and reads back as 0, not as null.
    /// </summary>
    public byte? HomePosLeft { get; set; }

    /// <summary>
    /// Checks for null only, so a home position of 0 counts as set.
    /// </summary>
    public Boolean IsHomePosLeftEmpty { get { return (HomePosLeft == null); } }

    public bool YdOptimizeLeftTruncation
    {
      get { return _YdOptimizeLeftTruncation; }
      set { _YdOptimizeLeftTruncation = value; }
    }

    public Int16 YdOptimizeLeftDeziNic
    {
      get { return _YdOptimizeLeftDeziNic; }
      set { _YdOptimizeLeftDeziNic = value; }
    }

    public bool IsYdOptimizeLeftDeziNicEmpty { get { return YdOptimizeLeftDeziNic == ControlDataYcDef.EmptyValueOfCorrectionDeziNic; } }

    public Byte ReplacingColorId
    {
      get { return _ReplacingColorId; }
      set { _ReplacingColorId = value; }
    }

    /// <summary>Pruefen der Zwangsbewegung, Musternadeln werden im rueckwaertsgang gestrickt.</summary>
    public Boolean IsReverseRun
    {
      get { return _IsReverseRun; }
      set { _IsReverseRun = value; }
    }

    /// <summary>
    /// Mirrors ColorPosLeftNeedle: it starts at the empty marker and is saved only when it differs
    /// from it.
    /// </summary>
    public UInt16 ColorPosRightNeedle
    {
      get { return _ColorPosRightNeedle; }
      set { _ColorPosRightNeedle = value; }
    }

    public bool IsColorPosRightNeedleEmpty { get { return (ColorPosRightNeedle == ControlDataYcDef.EmptyValueOfColorPos); } }

    public Int16 CorrectionRightDeziNic
    {
      get { return _CorrectionRightDeziNic; }
      set { _CorrectionRightDeziNic = value; }
    }

    public bool IsCorrectionRightDeziNicEmpty { get { return (CorrectionRightDeziNic == ControlDataYcDef.EmptyValueOfCorrectionDeziNic); } }

    /// <summary>
    /// Same rule as HomePosLeft: null is omitted on save, and any byte, 0 included, is written and
    /// restored.
    /// </summary>
    public byte? HomePosRight { get; set; }

    public Boolean IsHomePosRightEmpty { get { return (HomePosRight == null); } }

    public bool YdOptimizeRightTruncation
    {
      get { return _YdOptimizeRightTruncation; }
      set { _YdOptimizeRightTruncation = value; }
    }

    public Int16 YdOptimizeRightDeziNic
    {
      get { return _YdOptimizeRightDeziNic; }
      set { _YdOptimizeRightDeziNic = value; }
    }

    public bool IsYdOptimizeRightDeziNicEmpty { get { return YdOptimizeRightDeziNic == ControlDataYcDef.EmptyValueOfCorrectionDeziNic; } }

    public Int16 OffsetPosLeftDeziNic
    {
      get { return _OffsetPosLeftDeziNic; }
      set { _OffsetPosLeftDeziNic = value; }
    }

    public Int16 MaxOffsetPosLeftDeziNic
    {
      get { return _MaxOffsetPosLeftDeziNic; }
      set { _MaxOffsetPosLeftDeziNic = value; }
    }

    public bool IsOffsetPosLeftDeziNicEmpty { get { return OffsetPosLeftDeziNic == ControlDataYcDef.EmptyValueOfOffsetPos; } }

    public Int16 OffsetPosRightDeziNic
    {
      get { return _OffsetPosRightDeziNic; }
      set { _OffsetPosRightDeziNic = value; }
    }

    public Int16 MaxOffsetPosRightDeziNic
    {
      get { return _MaxOffsetPosRightDeziNic; }
      set { _MaxOffsetPosRightDeziNic = value; }
    }

    public bool IsOffsetPosRightDeziNicEmpty { get { return OffsetPosRightDeziNic == ControlDataYcDef.EmptyValueOfOffsetPos; } }

    /// <summary>Swingen - Hauptflag, verwendet von Prozessoren, um nicht hier zu abzufragen, ob die Swingstrecke ungleich der Einschubstrecke ist.</summary>
    public Boolean IsSwing
    {
      get { return _IsSwing; }
      set { _IsSwing = value; }
    }

    /// <summary>Flag für Repassierfahrt, wenn Plattieren auf eigene Gestellhälfte.</summary>
    public Boolean IsPlatingAutarc
    {
      get { return _IsPlatingAutarc; }
      set { _IsPlatingAutarc = value; }
    }

    /// <summary>Flag für No Inlay Run </summary>
    public Boolean IsNoInlayRun
    {
      get { return _IsNoInlayRun; }
      set { _IsNoInlayRun = value; }
    }

    #region IDataContract, IStorageHandler, IClone

    /// <summary>
    /// Hauptlogik für das Serialisieren der Klassendaten in das Xml-Dokument.
    /// </summary>
    /// <param name="schema">Die Definition Interpreter für verschiedene XML-Versionen.</param>
    /// <param name="targetNode">Der Zielknoten im Element.</param>
    /// <returns>Return null, wenn nichts zu speichern ist.</returns>
    public XElement Save(IStorageSchema schema, XElement targetNode)
    {
      // The version comes from the storage schema, not from this object. With Undefined, nothing
      // is written, targetNode is left untouched and the caller gets null.
      var version = (SchemaVersion)schema.GetVersion(StorageKeys.StorageVersion);
      if (version == SchemaVersion.Undefined)
        return null;
      // Version 14
      if (version == SchemaVersion.Version14)
      {
        // Each value is written only when it differs from its default or empty marker, so the
        // element holds just the non-default values. For example, ClampOffsetRow 0 writes nothing
        // and ClampOffsetRow 3 writes the attribute as "3". Because Load does not reset fields for
        // missing attributes, these omissions read back correctly only into an instance still at
        // its constructor defaults.
        if (ClampOffsetRow != 0)
          targetNode.SetAttributeValue(ControlDataYcDef.ClampOffsetRow, ClampOffsetRow);
        if (YcColorKey.Key != 0)
          targetNode.SetAttributeValue(ControlDataYcDef.YcColorKey, YcColorKey);
        if (PlatingColorKey.Key != 0)
          targetNode.SetAttributeValue(ControlDataYcDef.PlatingColorKey, PlatingColorKey);
        // Bool flags are written only when true. SetAttributeValue formats a bool as "true", which
        // Boolean.TryParse accepts on load.
        if (IsOutside)
          targetNode.SetAttributeValue(ControlDataYcDef.IsOutside, IsOutside);
        if (AbsoluteYcPosNic32 != 0)
          targetNode.SetAttributeValue(ControlDataYcDef.AbsoluteYcPosNic32, AbsoluteYcPosNic32);
        if (MaxAbsoluteYcPosNic32 != 0)
          targetNode.SetAttributeValue(ControlDataYcDef.MaxAbsoluteYcPosNic32, MaxAbsoluteYcPosNic32);
        if (ReplacingColorId != 0)
          targetNode.SetAttributeValue(ControlDataYcDef.ReplacingColorId, ReplacingColorId);
        if (IsReverseRun)
          targetNode.SetAttributeValue(ControlDataYcDef.IsReverseRun, IsReverseRun);
        // The colour positions are tested against the empty marker set by the constructor rather
        // than against 0, unlike the neighbouring numeric values.
        if (ColorPosLeftNeedle != ControlDataYcDef.EmptyValueOfColorPos)
          targetNode.SetAttributeValue(ControlDataYcDef.ColorPosLeftNeedle, ColorPosLeftNeedle);
        if (IsPlatingAutarc)
          targetNode.SetAttributeValue(ControlDataYcDef.IsPlatingAutarc, IsPlatingAutarc);
        if (IsSwing)
          targetNode.SetAttributeValue(ControlDataYcDef.IsSwing, IsSwing);
        if (YdOptimizeLeftDeziNic != 0)
          targetNode.SetAttributeValue(ControlDataYcDef.YdOptimizeLeftDeziNic, YdOptimizeLeftDeziNic);
        if (YdOptimizeRightDeziNic != 0)
          targetNode.SetAttributeValue(ControlDataYcDef.YdOptimizeRightDeziNic, YdOptimizeRightDeziNic);
        // Like the other flags, the truncation flags are written only when they are true, and
        // nothing is written when they are false. Any change here has to keep this in step with how
        // Load and the constructor defaults treat a missing attribute.
        if (YdOptimizeLeftTruncation)
          targetNode.SetAttributeValue(ControlDataYcDef.YdOptimizeLeftTruncation, YdOptimizeLeftTruncation);
        if (YdOptimizeRightTruncation)
          targetNode.SetAttributeValue(ControlDataYcDef.YdOptimizeRightTruncation, YdOptimizeRightTruncation);
        if (UsedColorKey.Key != 0)
          targetNode.SetAttributeValue(ControlDataYcDef.UsedColorKey, UsedColorKey);
        if (IsNoInlayRun)
          targetNode.SetAttributeValue(ControlDataYcDef.IsNoInlayRun, IsNoInlayRun);
        // SetAttributeValue stores the enum's member name, and Load's Enum.TryParse reads that
        // name back.
        if (BorderPos != IControlDataEnums.YCBorderPos.Undefined)
          targetNode.SetAttributeValue(ControlDataYcDef.BorderPos, BorderPos);
        if (BorderPosOffsetNeedle != 0)
          targetNode.SetAttributeValue(ControlDataYcDef.BorderPosOffsetNeedle, BorderPosOffsetNeedle);
        if (Clamp != IControlDataEnums.Clamp.Undefined)
          targetNode.SetAttributeValue(ControlDataYcDef.Clamp, Clamp);
        if (ColorPosRightNeedle != ControlDataYcDef.EmptyValueOfColorPos)
          targetNode.SetAttributeValue(ControlDataYcDef.ColorPosRightNeedle, ColorPosRightNeedle);
        if (CorrectionLeftDeziNic != 0)
          targetNode.SetAttributeValue(ControlDataYcDef.CorrectionLeftDeziNic, CorrectionLeftDeziNic);
        if (CorrectionRightDeziNic != 0)
          targetNode.SetAttributeValue(ControlDataYcDef.CorrectionRightDeziNic, CorrectionRightDeziNic);
        if (OffsetPosLeftDeziNic != 0)
          targetNode.SetAttributeValue(ControlDataYcDef.OffsetPosLeftDeziNic, OffsetPosLeftDeziNic);
        if (OffsetPosRightDeziNic != 0)
          targetNode.SetAttributeValue(ControlDataYcDef.OffsetPosRightDeziNic, OffsetPosRightDeziNic);
        if (MaxOffsetPosLeftDeziNic != 0)
          targetNode.SetAttributeValue(ControlDataYcDef.MaxOffsetPosLeftDeziNic, MaxOffsetPosLeftDeziNic);
        if (MaxOffsetPosRightDeziNic != 0)
          targetNode.SetAttributeValue(ControlDataYcDef.MaxOffsetPosRightDeziNic, MaxOffsetPosRightDeziNic);
        // Only a non-null nullable byte reaches SetAttributeValue, so the attribute is never
        // written for an absent home position.
        if (HomePosLeft != null)
          targetNode.SetAttributeValue(ControlDataYcDef.HomePosLeft, HomePosLeft);
        if (HomePosRight != null)
          targetNode.SetAttributeValue(ControlDataYcDef.HomePosRight, HomePosRight);

        // Version als Attribut dazukommt
        if (targetNode.HasAttributes)
          targetNode.SetAttributeValue(SchemaKeys.VersionKey, version);
      }
      else
      {
        // Any version other than Undefined and Version14 is reported through
        // FileParsingError.Throw, with the version in the message.
        FileParsingError.Throw("XML-Version '{0}' für 'YC-Control-Daten' nicht unterstützt.", version);
      }

      // Wenn gar keine Attribute angehängt wurden, dann nichts zurückgeben.
      if (!targetNode.HasAttributes)
        return null;

      // Returns the same element that was passed in. HasAttributes also counts attributes the node
      // had before the call, so a node that arrived with attributes is returned, and gets the
      // version stamp, even when no value here was written.
      return targetNode;
    }

    /// <summary>
    /// Übernimmt die Xml-Daten in die Objektinstanz.
    /// Wenn das Xml-Knoten leer ist, wird die Instanz nicht angefasst.
    /// </summary>
    /// <param name="node"></param>
    /// <returns>Return false, wenn keine Version angegeben ist.</returns>
    public bool Load(XElement node)
    {
      // Prüfen, ob leer oder Root-Node angeliefert wird
      var version = node.TryGetAttributeEnum<SchemaVersion>(SchemaKeys.VersionKey);
      // Without a version value, the node is treated as empty or as a root node: false is returned
      // and no field of the instance changes.
      if (!version.HasValue)
      {
        // nicht unterstützt
        return false;
      }
      // Version 14
      if (version.Value == SchemaVersion.Version14)
      {
        // Attributes are handled in document order, each matched by its full name string. Fields
        // whose attribute is missing keep whatever value the instance already had.
        foreach (var attr in node.Attributes())
        {
          var attrName = attr.Name.ToString();
          switch (attrName)
          {
            // Enum.TryParse matches member names case-sensitively and also accepts numeric
            // strings. A digit string therefore loads as a cast number even when no member has
            // that value.
            case ControlDataYcDef.BorderPos:
              if (Enum.TryParse(attr.Value, out this._BorderPos))
                break;
              FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToEnum);
              break;
            case ControlDataYcDef.Clamp:
              // A failed TryParse has already set _Clamp to the enum's zero value before the
              // "Left" check runs. The "Left" branch is reached only when "Left" is not itself a
              // Clamp member name, and it then sets Undefined explicitly without reporting an
              // error.
              if (Enum.TryParse(attr.Value, out this._Clamp))
                break;
              else if (attr.Value.Equals("Left"))
              {
                //Alte Datenversion, Clamp wird nicht mehr verwendet
                this.Clamp = IControlDataEnums.Clamp.Undefined;
                break;
              }
              FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToEnum);
              break;
            case ControlDataYcDef.IsPlatingAutarc:
              // Boolean.TryParse accepts "true" or "false" in any letter case, with surrounding
              // whitespace. Text such as "1" or "yes" fails and is reported as ValueToBool.
              if (Boolean.TryParse(attr.Value, out this._IsPlatingAutarc))
                break;
              FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToBool);
              break;
            case ControlDataYcDef.IsSwing:
              if (Boolean.TryParse(attr.Value, out this._IsSwing))
                break;
              FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToBool);
              break;

            case ControlDataYcDef.BorderPosOffsetNeedle:
              // UInt16.TryParse rejects negative text and values above 65535. For example, "-1" or
              // "70000" leaves the field at 0 and is reported as ValueToUInt16.
              if (UInt16.TryParse(attr.Value, out this._BorderPosOffsetNeedle))
                break;
              FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToUInt16);
              break;
            case ControlDataYcDef.ColorPosLeftNeedle:
              if (UInt16.TryParse(attr.Value, out this._ColorPosLeftNeedle))
                break;
              FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToUInt16);
              break;
            case ControlDataYcDef.ColorPosRightNeedle:
              if (UInt16.TryParse(attr.Value, out this._ColorPosRightNeedle))
                break;
              FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToUInt16);
              break;
            case ControlDataYcDef.CorrectionLeftDeziNic:
              // The DeziNic values are Int16, so text outside -32768 to 32767, such as "40000",
              // fails and is reported as ValueToInt16.
              if (Int16.TryParse(attr.Value, out this._CorrectionLeftDeziNic))
                break;
              FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToInt16);
              break;
            case ControlDataYcDef.CorrectionRightDeziNic:
              if (Int16.TryParse(attr.Value, out this._CorrectionRightDeziNic))
                break;
              FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToInt16);
              break;
            case ControlDataYcDef.OffsetPosLeftDeziNic:
              if (Int16.TryParse(attr.Value, out this._OffsetPosLeftDeziNic))
                break;
              FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToInt16);
              break;
            case ControlDataYcDef.OffsetPosRightDeziNic:
              if (Int16.TryParse(attr.Value, out this._OffsetPosRightDeziNic))
                break;
              FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToInt16);
              break;
            case ControlDataYcDef.MaxOffsetPosLeftDeziNic:
              if (Int16.TryParse(attr.Value, out this._MaxOffsetPosLeftDeziNic))
                break;
              FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToInt16);
              break;
            case ControlDataYcDef.MaxOffsetPosRightDeziNic:
              if (Int16.TryParse(attr.Value, out this._MaxOffsetPosRightDeziNic))
                break;
              FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToInt16);
              break;
            case ControlDataYcDef.YdOptimizeLeftDeziNic:
              if (Int16.TryParse(attr.Value, out this._YdOptimizeLeftDeziNic))
                break;
              FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToInt16);
              break;
            case ControlDataYcDef.YdOptimizeRightDeziNic:
              if (Int16.TryParse(attr.Value, out this._YdOptimizeRightDeziNic))
                break;
              FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToInt16);
              break;
            case ControlDataYcDef.ClampOffsetRow:
              if (UInt16.TryParse(attr.Value, out this._ClampOffsetRow))
                break;
              FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToUInt16);
              break;
            case ControlDataYcDef.YcColorKey:
              if (Key16.TryParse(attr.Value, out this._YcColorKey))
                break;
              FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToKey);
              break;
            case ControlDataYcDef.PlatingColorKey:
              if (Key16.TryParse(attr.Value, out this._PlatingColorKey))
                break;
              FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToKey);
              break;
            case ControlDataYcDef.UsedColorKey:
              if (Key16.TryParse(attr.Value, out this._UsedColorKey))
                break;
              // Before the error is reported, a failed UsedColorKey falls back to whatever
              // YcColorKey holds at this point. Attributes are read in document order and Save
              // writes YcColorKey first, so for saved files this is the file's own YcColorKey, or
              // the previous value if that attribute is absent.
              this.UsedColorKey = this.YcColorKey;
              FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToKey);
              break;
            case ControlDataYcDef.ReplacingColorId:
              // Byte.TryParse accepts 0 to 255 only. "256" or "-1" leaves the field at 0 and is
              // reported as ValueToByte.
              if (Byte.TryParse(attr.Value, out this._ReplacingColorId))
                break;
              FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToByte);
              break;
            case ControlDataYcDef.HomePosLeft:
              {
                // The text is parsed into a local first, so a bad value leaves HomePosLeft as it
                // was (null or an earlier value). The out-to-field cases instead reset their field
                // to its default on failure.
                byte value;
                if (!Byte.TryParse(attr.Value, out value))
                {
                  FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToByte);
                  break;
                }
                this.HomePosLeft = value;
                break;
              }
            case ControlDataYcDef.HomePosRight:
              {
                // Same handling as HomePosLeft: only a parsed byte replaces the current value.
                byte value;
                if (!Byte.TryParse(attr.Value, out value))
                {
                  FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToByte);
                  break;
                }
                this.HomePosRight = value;
                break;
              }
            // A truncation flag that is absent keeps its current value, which is false in a
            // freshly constructed instance, matching Save's habit of omitting false flags.
            case ControlDataYcDef.YdOptimizeLeftTruncation:
              if (Boolean.TryParse(attr.Value, out this._YdOptimizeLeftTruncation))
                break;
              FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToBool);
              break;
            case ControlDataYcDef.YdOptimizeRightTruncation:
              if (Boolean.TryParse(attr.Value, out this._YdOptimizeRightTruncation))
                break;
              FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToBool);
              break;
            case ControlDataYcDef.IsOutside:
              if (Boolean.TryParse(attr.Value, out this._IsOutside))
                break;
              FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToBool);
              break;
            // The absolute YC position and its maximum are read as Int16, the same type Save wrote
            // them with, so any value Save produced parses back unchanged.
            case ControlDataYcDef.AbsoluteYcPosNic32:
              if (Int16.TryParse(attr.Value, out this._AbsoluteYcPosNic32))
                break;
              FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToInt16);
              break;
            case ControlDataYcDef.MaxAbsoluteYcPosNic32:
              if (Int16.TryParse(attr.Value, out this._MaxAbsoluteYcPosNic32))
                break;
              FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToInt16);
              break;
            case ControlDataYcDef.IsReverseRun:
              if (Boolean.TryParse(attr.Value, out this._IsReverseRun))
                break;
              FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToBool);
              break;
            case ControlDataYcDef.IsNoInlayRun:
              if (Boolean.TryParse(attr.Value, out this._IsNoInlayRun))
                break;
              FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.ValueToBool);
              break;

            // The version attribute was already evaluated before the loop, so it is skipped here
            // instead of falling into the default branch.
            case SchemaKeys.VersionKey:
              // Ist durch die initiale Prüfung hier gelandet; ignorieren
              break;
            // Every attribute name needs a case above. If a value is added to Save without a
            // matching case, elements written by Save are reported here as NameNotFound when
            // loaded.
            default:
              // nicht unterstütztes Attribut
              FileParsingError.Throw(node.Name.ToString(), attr.Name.ToString(), ErrorType.NameNotFound);
              break;
          }
        }

      }
      else
      {
        // A version that parses but is not Version14 is reported as ValueToEnum against the
        // version attribute, and no attribute is read.
        FileParsingError.Throw(node.Name.ToString(), SchemaKeys.VersionKey, ErrorType.ValueToEnum);
      }

      // Reached for any node that carried a version value, whichever branch ran, so true only
      // tells the caller that a version was present.
      return true;
    }

    #endregion IDataContract
    /// <summary>
    /// Liefert eine Kopie der Instanz.
    /// </summary>
    /// <returns>Die Kopie.</returns>
    public object Clone()
    {
      // Kopie
      return this.MemberwiseClone();
    }
    #region equals

    /// <summary>
    /// Überschreibt die Vergleichsmethode für zwei Instanzen.
    /// </summary>
    /// <param name="obj">Die zweite Vergleichsinstanz.</param>
    /// <returns>TRUE, wenn die Daten gleich sind.</returns>
    public override bool Equals(object obj)
    {
      // The as cast yields null both for null and for objects of any other type.
      var oObj = obj as ControlDataYc;

      // AreEqual(oObj, null) is true only when oObj is null, since two nulls are reference-equal.
      // Null and foreign types therefore compare unequal, while this instance itself is never null
      // here.
      if (ControlDataYc.AreEqual(oObj, null))
        return false;

      return ControlDataYc.AreEqual(this, oObj);
    }

    /// <summary>
    /// Setzt den Vergleichsoperator für zwei Instanzen dieser Klasse.
    /// </summary>
    /// <param name="a">Erste.</param>
    /// <param name="b">Zweite.</param>
    /// <returns>TRUE, wenn vergleichsgleich.</returns>
    public static bool operator ==(ControlDataYc a, ControlDataYc b)
    {
      // Routing through AreEqual means null == null is true and x == null is false, without
      // dereferencing either side.
      return AreEqual(a, b);
    }

    /// <summary>
    /// Setzt den Vergleichsoperator für zwei Instanzen dieser Klasse.
    /// </summary>
    /// <param name="a">Erste.</param>
    /// <param name="b">Zweite.</param>
    /// <returns>TRUE, wenn ungleich.</returns>
    public static bool operator !=(ControlDataYc a, ControlDataYc b)
    {
      // Defined as the exact negation of ==, so both operators always agree.
      return AreEqual(a, b) == false;
    }

    /// <summary>
    /// Stellt den Vergleich zweier Instanzen dieser Klasse dar.
    /// </summary>
    /// <param name="a">Erste.</param>
    /// <param name="b">Zweite.</param>
    /// <returns>True, wenn vergleichsgleich.</returns>
    private static bool AreEqual(ControlDataYc a, ControlDataYc b)
    {
      // Covers both the same instance and two null references in one test.
      if (ReferenceEquals(a, b))
      {
        return true;
      }
      // The casts make these reference comparisons. Without them, == would call the overloaded
      // operator, which calls AreEqual again and recurses without end.
      if (((object)a == null) || ((object)b == null))
      {
        return false;
      }

      // Both enums are compared, the two colour keys by their Key, and every position, offset and
      // correction value. The nullable home positions use lifted ==, so null equals only null and
      // null differs from 0. UsedColorKey, IsActive, ColorID, DP, JP, WritingAllowed and
      // IsUndoAbility are not compared.
      if (
          // Enums
          a.BorderPos == b.BorderPos
          && a.Clamp == b.Clamp
          // YC-Farbschlüssel
          && a.YcColorKey.Key == b.YcColorKey.Key
          && a.PlatingColorKey.Key == b.PlatingColorKey.Key
          // Positionen, -Flags
          && a.IsOutside == b.IsOutside
          && a.AbsoluteYcPosNic32 == b.AbsoluteYcPosNic32
          && a.MaxAbsoluteYcPosNic32 == b.MaxAbsoluteYcPosNic32
          && a.ReplacingColorId == b.ReplacingColorId
          && a.IsReverseRun == b.IsReverseRun

          && a.BorderPosOffsetNeedle == b.BorderPosOffsetNeedle
          && a.ColorPosLeftNeedle == b.ColorPosLeftNeedle
          && a.ColorPosRightNeedle == b.ColorPosRightNeedle
          && a.CorrectionLeftDeziNic == b.CorrectionLeftDeziNic
          && a.CorrectionRightDeziNic == b.CorrectionRightDeziNic
          && a.OffsetPosLeftDeziNic == b.OffsetPosLeftDeziNic
          && a.OffsetPosRightDeziNic == b.OffsetPosRightDeziNic
          && a.MaxOffsetPosLeftDeziNic == b.MaxOffsetPosLeftDeziNic
          && a.MaxOffsetPosRightDeziNic == b.MaxOffsetPosRightDeziNic
          && a.HomePosLeft == b.HomePosLeft
          && a.HomePosRight == b.HomePosRight)
      {
        // Bools
        if (a.IsPlatingAutarc == b.IsPlatingAutarc
            && a.IsSwing == b.IsSwing
            // Optimale Entlastung
            && a.YdOptimizeLeftDeziNic == b.YdOptimizeLeftDeziNic
            && a.YdOptimizeRightDeziNic == b.YdOptimizeRightDeziNic
            && a.YdOptimizeLeftTruncation == b.YdOptimizeLeftTruncation
            && a.YdOptimizeRightTruncation == b.YdOptimizeRightTruncation

            && a.ClampOffsetRow == b.ClampOffsetRow

            && a.IsNoInlayRun == b.IsNoInlayRun
            )
        {
          // Reached only when every member of both groups matches. Splitting the test into two ifs
          // does not change the result of one combined condition.
          return true;
        }
      }

      // Any single differing compared member ends up here, for example IsSwing true on one side
      // and false on the other.
      return false;
    }

    #endregion // equals
    /// <summary>
    /// Ermittelt einen HashCode basierend auf den Member-Werten dieser Instanz.
    /// </summary>
    /// <returns>Der HashCode.</returns>
    public override int GetHashCode()
    {
      return this.GetHashCodeByReflaction();
    }
  }
}
