using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using static Lanvemex.Components.Data.PatternData.State.IControlDataEnums;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.PatternData.Translation.Symbols.Tables
{
  /// <summary>
  /// Represents a jacquard in an A section. 
  /// </summary>
  internal sealed class TableItemJacquard : TableItemJacquardRw, ITableItemJacquard, ITableItemJacquardRw
  {
    #region C.t.o.r.

    /// <summary>
    /// Initializes a new instance of the <see cref="TableItemJacquard"/> class.
    /// </summary>
    public TableItemJacquard()
    {
      // Both sequences start empty and are never null, which GetColorSequence, Save and the copy
      // methods rely on.
      this.nFrontSequence = new List<global::A.JacquardColorSequenceData>();
      this.nRearSequence = new List<global::A.JacquardColorSequenceData>();
    }

    #endregion C.t.o.r.


    #region Properties

    /// <summary>
    /// Gets or sets What takes part in the jacquard.
    /// </summary>
    public JacquardUseColors ColorUsage
    {
      get
      {
        return this.nColorUsage;
      }
      set
      {
        base.SetDirty(value != this.nColorUsage);
        this.nColorUsage = value;
      }
    }

    /// <summary>
    /// Gets or sets the index key of the jacquard.
    /// </summary>
    public UnionKeyOrId IdJacquardKe
    {
      get
      {
        return this.nIdJacquardKey;
      }
      set
      {
        base.SetDirty(value != this.nIdJacquardKey);
        this.nIdJacquardKey = value;
      }
    }

    /// <summary>
    /// Gets or sets the index key of the JacquardNetNarrower
    /// </summary>
    public UnionKeyOrId IdNetBackNarrowerKe
    {
      get
      {
        return this.nIdNetBackNarrowerKey;
      }
      set
      {
        base.SetDirty(value != this.nIdNetBackNarrowerKey);
        this.nIdNetBackNarrowerKey = value;
      }
    }

    /// <summary>
    /// Gets or sets the index key of the ending JacquardTransition.
    /// </summary>
    public UnionKeyOrId IdTransitionEndKe
    {
      get
      {
        return this.nIdTransitionEndKey;
      }
      set
      {
        base.SetDirty(value != this.nIdTransitionEndKey);
        this.nIdTransitionEndKey = value;
      }
    }

    /// <summary>
    /// Gets or sets the index key of the starting JacquardTransition.
    /// </summary>
    public UnionKeyOrId IdTransitionStartKe
    {
      get
      {
        return this.nIdTransitionStartKey;
      }
      set
      {
        base.SetDirty(value != this.nIdTransitionStartKey);
        this.nIdTransitionStartKey = value;
      }
    }

    /// <summary>
    /// Gets or sets the index of the relief color.
    /// </summary>
    public int IndexOfReliefColor
    {
      get
      {
        return this.nIndexOfReliefColor;
      }
      set
      {
        this.nIndexOfReliefColor = value;
      }
    }

    /// <summary>
    /// Gets or sets the type of the jacquard.
    /// </summary>
    public KnittingElementSubTypes JacquardType
    {
      get
      {
        return this.nKnittingElementSubType;
      }
      set
      {
        this.nKnittingElementSubType = value;
      }
    }

    /// <summary>
    /// Gets the kind of symbol table sequence.
    /// </summary>
    public override TableKind Kind
    {
      get
      {
        // Fixed for every instance; it identifies this item as a jacquard entry.
        return TableKind.Jacquard;
      }
    }

    /// <summary>
    /// Gets or sets which knitting layer (front, rear, both layers) is affected by jacquard.
    /// </summary>
    public KwLayer KnittingLayer
    {
      get
      {
        return this.nKnittingLayer;
      }
      set
      {
        base.SetDirty(value != this.nKnittingLayer);
        this.nKnittingLayer = value;
      }
    }

    /// <summary>
    /// Gets or sets the type of knitting made with this jacquard.
    /// </summary>
    public KnittingTechnology KnittingTechnology
    {
      get
      {
        return this.nKnittingTechnology;
      }
      set
      {
        base.SetDirty(value != this.nKnittingTechnology);
        this.nKnittingTechnology = value;
      }
    }

    /// <summary>
    /// Gets or sets the with of the JaquardNetNarrower.
    /// </summary>
    public int NetBackNarrowerWidth
    {
      get
      {
        return this.nNetBackNarrowerWidth;
      }
      set
      {
        base.SetDirty(value != this.nNetBackNarrowerWidth);
        this.nNetBackNarrowerWidth = value;
      }
    }

    /// <summary>
    /// Gets or sets the offset of the jacquard.
    /// </summary>
    public Position<int> Offset
    {
      get
      {
        return this.nOffset;
      }
      set
      {
        base.SetDirty(value != this.nOffset);
        this.nOffset = value;
      }
    }

    /// <summary>
    /// Gets or sets the offset of the transition start row.
    /// </summary>
    public int OffsetTransitionStart
    {
      get
      {
        return this.nOffsetTransitionStart;
      }
      set
      {
        base.SetDirty(value != this.nOffsetTransitionStart);
        this.nOffsetTransitionStart = value;
      }
    }
    /// <summary>
    /// Gets or sets what relationship of jq side (knit/purl) with jacquard on picture (black/white).
    /// </summary>
    public JacquardPictureSide PictureSide
    {
      get
      {
        return this.nPictureSide;
      }
      set
      {
        base.SetDirty(value != this.nPictureSide);
        this.nPictureSide = value;
      }
    }

    /// <summary>
    /// Gets or sets the use of stitch lengths of this jacquard.
    /// </summary>
    public JacquardUseOfStitchLength StitchLengthUsage
    {
      get
      {
        return this.nStitchLengthUsage;
      }
      set
      {
        base.SetDirty(value != this.nStitchLengthUsage);
        this.nStitchLengthUsage = value;
      }
    }

    /// <summary>The machine settings a jacquard border copies to the jacquard it makes (kept as set).</summary>
    public bool IsSinkerFrontSingle { get; set; }
    public bool IsSinkerFrontBack { get; set; }
    public bool IsSinkerFrontFront { get; set; }
    public bool IsSinkerFrontDouble { get; set; }
    public bool IsNeedleKnitting { get; set; }
    public bool IsNeedleTucking { get; set; }
    public bool IsRearNeedleMissRacking { get; set; }
    public bool IsFeederDraw { get; set; }
    public bool IsLiftPlateAlone { get; set; }
    public bool IsLiftPlateRearNeedle { get; set; }
    public bool IsCardReverse { get; set; }
    public int PageNumber { get; set; }
    public int CamLever { get; set; }

    /// <summary>The drawing attributes the jacquard editor compares and copies (kept as set).</summary>
    public int BorderWidth { get; set; }
    public UnionKeyOrId BorderKeyOrId { get; set; }
    public UnionKeyOrId FillerKeyOrId { get; set; }
    public UnionKeyOrId BridgeKeyOrId { get; set; }
    public List<int> SpecialRepeatWidthList { get; set; }
    public List<int> RepeatWidthList { get; set; }
    public int ChainLength { get; set; }
    public JacquardShiftKind ShiftKind { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the use second color sequence.
    /// </summary>
    public bool UseSecondColorSequence
    {
      get
      {
        return this.nUseSecondColorSequence;
      }
      set
      {
        // The value is only assigned when it differs from the current one.
        if (this.UseSecondColorSequence != value)
        {
          base.SetDirty(value != this.nUseSecondColorSequence);
          this.nUseSecondColorSequence = value;
        }
      }
    }

    #endregion

    #region Methods (IJacquardRw)

    /// <summary>
    /// Gets the list of jacquard colon sequence of an express sequence code.
    /// </summary>
    /// <param name="sequence">Type of JacquardColorSequenceNumber.</param>
    /// <returns>The list of jacquard colon sequence of an express sequence code.</returns>
    public IEnumerable<IJacquardColorSequence> GetColorSequence(
      JacquardColorSequenceNumber sequence)
    {
      // Any sequence number other than Sequence1 or Sequence2 yields an empty result.
      if (sequence == JacquardColorSequenceNumber.First)
      {
        foreach (global::A.JacquardColorSequenceData seq in this.nFrontSequence)
        {
          yield return seq;
        }
      }
      else if (sequence == JacquardColorSequenceNumber.Second)
      {
        foreach (global::A.JacquardColorSequenceData seq in this.nRearSequence)
        {
          yield return seq;
        }
      }
    }

    /// <summary>
    /// Gets the writeable instance of <see cref="ITableItemBaseRW"/>.
    /// </summary>
    /// <returns>The writeable instance of <see cref="ITableItemBaseRW"/>.</returns>
    public ITableItemJacquardRw GetWriteable()
    {
      // This instance is already writeable, so it is returned as is rather than copied.
      return this;
    }

    #endregion

    #region Methods (TableItemBaseRW)

    /// <summary>
    /// Copy all properties to new instance of the same type.
    /// </summary>
    /// <param name="item">Item to copy into.</param>
    public override void CopyTo(ITableItemBaseRw item)
    {
      // Only another TableItemJacquard can receive the values; any other implementation throws
      // NotSupportedException.
      TableItemJacquard jacquard = item as TableItemJacquard;
      if (jacquard != null)
      {
        base.CopyTo(item);
        jacquard.ColorUsage = this.ColorUsage;
        jacquard.Offset = this.Offset;
        jacquard.PictureSide = this.PictureSide;
        jacquard.StitchLengthUsage = this.StitchLengthUsage;
        // Fresh lists are created so that adding to or clearing a sequence on the target does not
        // change this instance's lists.
        jacquard.nFrontSequence = new List<global::A.JacquardColorSequenceData>();
        jacquard.nRearSequence = new List<global::A.JacquardColorSequenceData>();
        foreach (global::A.JacquardColorSequenceData i in this.nFrontSequence)
        {
          jacquard.nFrontSequence.Add(i);
        }
        foreach (global::A.JacquardColorSequenceData i in this.nRearSequence)
        {
          jacquard.nRearSequence.Add(i);
        }
        jacquard.IdJacquardKe = this.IdJacquardKe;
        jacquard.IdNetBackNarrowerKe = this.IdNetBackNarrowerKe;
        jacquard.IdTransitionEndKe = this.IdTransitionEndKe;
        jacquard.IdTransitionStartKe = this.IdTransitionStartKe;
        jacquard.KnittingLayer = this.KnittingLayer;
        jacquard.NetBackNarrowerWidth = this.NetBackNarrowerWidth;
        jacquard.UseSecondColorSequence = this.UseSecondColorSequence;
        jacquard.OffsetTransitionStart = this.OffsetTransitionStart;
        jacquard.KnittingTechnology = this.KnittingTechnology;
        jacquard.IndexOfReliefColor = this.IndexOfReliefColor;
        jacquard.JacquardType = this.JacquardType;
        jacquard.BorderWidth = this.BorderWidth;
        jacquard.BorderKeyOrId = this.BorderKeyOrId;
        jacquard.FillerKeyOrId = this.FillerKeyOrId;
        jacquard.BridgeKeyOrId = this.BridgeKeyOrId;
        jacquard.SpecialRepeatWidthList = this.SpecialRepeatWidthList;
        jacquard.RepeatWidthList = this.RepeatWidthList;
        jacquard.ChainLength = this.ChainLength;
        jacquard.ShiftKind = this.ShiftKind;
      }
      else
      {
        throw new NotSupportedException("item");
      }
    }

    /// <summary>
    /// Saves the TableItemBaseRW.
    /// </summary>
    /// <param name="schema">The Storage Schema.</param>
    /// <param name="targetNode">The XNode to save to.</param>
    /// <returns>The saved XNode.</returns>
    public override XElement Save(IStorageSchema schema, XElement targetNode)
    {
      // The schema decides the written format version. If it does not support this item, nothing
      // is written and null is returned.
      int targetVersion = schema.GetVersion(global::A.UOV.TableItemJacquard);
      if (targetVersion != 0)
      {
        // The version is written first, because Load reads it before it looks at anything else.
        targetNode.Add(new XAttribute(Jacquard_File_Format.b.ToString(), targetVersion));
        // Only version 0x11 (17) has a writer. Any other supported version throws, so the reader
        // and writer must be extended together.
        if (targetVersion == 0x11)
        {
          targetNode.Add(
            new XAttribute(Jacquard_File_Format.j1.ToString(), this.nIdJacquardKey));
          targetNode.Add(
            new XAttribute(Jacquard_File_Format.j2.ToString(), this.nIdNetBackNarrowerKey));
          targetNode.Add(
            new XAttribute(Jacquard_File_Format.j3.ToString(), this.nIdTransitionStartKey));
          targetNode.Add(
            new XAttribute(Jacquard_File_Format.j4.ToString(), this.nIdTransitionEndKey));
          targetNode.Add(
            new XAttribute(Jacquard_File_Format.j5.ToString(), this.StitchLengthUsage));
          targetNode.Add(
            new XAttribute(Jacquard_File_Format.j6.ToString(), this.PictureSide));
          targetNode.Add(
            new XAttribute(Jacquard_File_Format.j7.ToString(), this.ColorUsage));
          targetNode.Add(
            new XAttribute(Jacquard_File_Format.j8.ToString(), this.KnittingLayer));
          targetNode.Add(
            new XAttribute(Jacquard_File_Format.j9.ToString(), this.NetBackNarrowerWidth));
          targetNode.Add(
            new XAttribute(Jacquard_File_Format.j10.ToString(), this.UseSecondColorSequence));
          targetNode.Add(
            new XAttribute(Jacquard_File_Format.k0.ToString(), this.Offset));
          targetNode.Add(
            new XAttribute(Jacquard_File_Format.k1.ToString(), this.OffsetTransitionStart));
          targetNode.Add(
            new XAttribute(Jacquard_File_Format.k2.ToString(), this.KnittingTechnology));
          targetNode.Add(
            new XAttribute(Jacquard_File_Format.n1.ToString(), this.IndexOfReliefColor));
          targetNode.Add(
            new XAttribute(Jacquard_File_Format.n3.ToString(), this.JacquardType));

          // The index steps by 4 to match the reader, giving attribute names like "k30", "k34" for
          // the first and second entries.
          int i = 0;
          foreach (global::A.JacquardColorSequenceData seq in this.nFrontSequence)
          {
            targetNode.SetAttributeValue(
              Jacquard_File_Format.k3.ToString() + i, seq.ColorIndex.Key);
            targetNode.SetAttributeValue(
              Jacquard_File_Format.k4.ToString() + i, seq.StitchLengthFront.Key);
            targetNode.SetAttributeValue(
              Jacquard_File_Format.k5.ToString() + i, seq.StitchLengthRear.Key);
            // The user-added flag exists only for the front sequence. The rear loop below writes
            // no k6 counterpart.
            targetNode.SetAttributeValue(
              Jacquard_File_Format.k6.ToString() + i, seq.IsUserAddedColor);
            i += 4;
          }

          i = 0;
          foreach (global::A.JacquardColorSequenceData seq in this.nRearSequence)
          {
            targetNode.SetAttributeValue(
              Jacquard_File_Format.k7.ToString() + i, seq.ColorIndex.Key);
            targetNode.SetAttributeValue(
              Jacquard_File_Format.k8.ToString() + i, seq.StitchLengthFront.Key);
            targetNode.SetAttributeValue(
              Jacquard_File_Format.k9.ToString() + i, seq.StitchLengthRear.Key);
            i += 4;
          }
        }
        else
        {
          throw new NotSupportedException();
        }
        // The generic part goes into its own v child element, which Load hands to LoadGeneric.
        targetNode.Add(this.SaveGeneric(schema, new XElement(Jacquard_File_Format.v.ToString())));

        return targetNode;
      }
      return null;
    }

    /// <summary>
    /// Load the from an XNode.
    /// </summary>
    /// <param name="node">The XNode to load from.</param>
    /// <returns>Whether the XNode loading succeeded.</returns>
    public override bool Load(XElement node)
    {
      int? version = node.GetEnumAttributeValue(Jacquard_File_Format.b);
      // Without a version attribute, nothing can be interpreted, so the load fails.
      if (version == null)
      {
        FileReport.AddError(
          node.Name.LocalName, node.Name.ToString(), ErrorType.L108, true);
        return false;
      }

      // Only format 0x11 (17) is understood. Any other version is logged, but the method still
      // reports success and leaves every field at its current value.
      if (version != 0x11)
      {
        FileReport.AddError(
          node.Name.LocalName, Jacquard_File_Format.b.ToString(), ErrorType.L108, true);
        return true;
      }

      // The version attribute was read above, so it is skipped here; any attribute name that is
      // not a plain enum member (such as the indexed sequence keys) falls through to the else
      // branch below.
      foreach (XAttribute attribute in node.Attributes().Where(a => a.Name.LocalName != Jacquard_File_Format.b.ToString()))
      {
        Jacquard_File_Format item;
        if (Enum.TryParse<Jacquard_File_Format>(attribute.Name.LocalName, false, out item))
        {
          switch (item)
          {
            case Jacquard_File_Format.b:
              break;
            case Jacquard_File_Format.v:
              break;
            case Jacquard_File_Format.j1:
              if (!attribute.Value.TryConvert(out this.nIdJacquardKey))
              {
                FileReport.AddWarning(
                  node.Name.LocalName, attribute.Name.LocalName, WarningType.Notice52);
              }
              break;
            case Jacquard_File_Format.j2:
              if (!attribute.Value.TryConvert(out this.nIdNetBackNarrowerKey))
              {
                FileReport.AddWarning(
                  node.Name.LocalName, attribute.Name.LocalName, WarningType.Notice53);
              }
              break;
            case Jacquard_File_Format.j3:
              if (!attribute.Value.TryConvert(out this.nIdTransitionStartKey))
              {
                FileReport.AddWarning(
                  node.Name.LocalName, attribute.Name.LocalName, WarningType.Notice54);
              }
              break;
            case Jacquard_File_Format.j4:
              if (!attribute.Value.TryConvert(out this.nIdTransitionEndKey))
              {
                FileReport.AddWarning(
                  node.Name.LocalName, attribute.Name.LocalName, WarningType.Notice55);
              }
              break;
            case Jacquard_File_Format.j5:
              if (
                !Enum.TryParse<JacquardUseOfStitchLength>(
                  attribute.Value, out this.nStitchLengthUsage))
              {
                FileReport.AddError(
                  node.Name.LocalName, attribute.Name.LocalName, ErrorType.L109, true);
              }
              break;
            case Jacquard_File_Format.j6:
              if (!Enum.TryParse<JacquardPictureSide>(attribute.Value, out this.nPictureSide))
              {
                FileReport.AddError(
                  node.Name.LocalName, attribute.Name.LocalName, ErrorType.L110, true);
              }
              break;
            case Jacquard_File_Format.j7:
              if (!Enum.TryParse<JacquardUseColors>(attribute.Value, out this.nColorUsage))
              {
                FileReport.AddError(
                  node.Name.LocalName, attribute.Name.LocalName, ErrorType.L111, true);
              }
              break;
            case Jacquard_File_Format.j8:
              if (!Enum.TryParse<KwLayer>(attribute.Value, out this.nKnittingLayer))
              {
                FileReport.AddError(
                  node.Name.LocalName, attribute.Name.LocalName, ErrorType.L112, true);
              }
              break;
            case Jacquard_File_Format.j9:
              if (!attribute.Value.TryConvert(ref this.nNetBackNarrowerWidth))
              {
                FileReport.AddError(
                  node.Name.LocalName, attribute.Name.LocalName, ErrorType.L113, true);
              }
              break;
            case Jacquard_File_Format.j10:
              if (!attribute.Value.TryConvert(ref this.nUseSecondColorSequence))
              {
                FileReport.AddError(
                  node.Name.LocalName, attribute.Name.LocalName, ErrorType.L114, true);
              }
              break;
            case Jacquard_File_Format.k0:
              if (!attribute.Value.TryConvert(ref this.nOffset))
              {
                FileReport.AddError(
                  node.Name.LocalName, attribute.Name.LocalName, ErrorType.L115, true);
              }
              break;
            case Jacquard_File_Format.k1:
              if (!attribute.Value.TryConvert(ref this.nOffsetTransitionStart))
              {
                FileReport.AddError(
                  node.Name.LocalName, attribute.Name.LocalName, ErrorType.L116, true);
              }
              break;
            case Jacquard_File_Format.k2:
              if (!Enum.TryParse<KnittingTechnology>(attribute.Value, out this.nKnittingTechnology))
              {
                FileReport.AddError(
                  node.Name.LocalName, attribute.Name.LocalName, ErrorType.L117, true);
              }
              break;
            case Jacquard_File_Format.n1:
              if (!attribute.Value.TryConvert(ref this.nIndexOfReliefColor))
              {
                FileReport.AddError(
                  node.Name.LocalName, attribute.Name.LocalName, ErrorType.L118, true);
              }
              break;
            // n2 is only read, never written by Save. Its value is converted to a sub type, so
            // whichever of n2 or n3 appears later in the attribute order sets JacquardType.
            case Jacquard_File_Format.n2:
              {
                JacquardTypes type;
                if (!Enum.TryParse<JacquardTypes>(attribute.Value, out type))
                {
                  FileReport.AddError(
                    node.Name.LocalName, attribute.Name.LocalName, ErrorType.L119, true);
                }
                else
                {
                  this.nKnittingElementSubType = type.ConvertToKnittingElementSubTypes();
                }
              }
              break;
            case Jacquard_File_Format.n3:
              if (!Enum.TryParse<KnittingElementSubTypes>(attribute.Value, out this.nKnittingElementSubType))
              {
                FileReport.AddError(
                  node.Name.LocalName, attribute.Name.LocalName, ErrorType.L120, true);
              }
              break;
            default:
              break;
          }
        }
        else
        {
          // Frontsequence
          int id = 0;
          // Indexed keys are the enum name followed by a number that steps by 4, e.g. "k30",
          // "k34", "k38" for the first three front entries. Parsing stops at the first index whose
          // colour attribute is missing, so the indices must be contiguous from 0.
          while (this.ParseListOfColorSequence(node, id, JacquardColorSequenceNumber.First))
          {
            id += 4;
          }

          // Rearsequence
          id = 0;
          while (this.ParseListOfColorSequence(node, id, JacquardColorSequenceNumber.Second))
          {
            id += 4;
          }
          // Both sequences are read in full the first time an indexed attribute is met, and the
          // loop then ends.
          break;
        }
      }

      // Generic
      foreach (XElement child in node.Elements())
      {
        Jacquard_File_Format result;
        if (!Enum.TryParse<Jacquard_File_Format>(child.Name.LocalName, out result))
        {
          FileReport.AddWarning(
            node.Name.LocalName, child.Name.LocalName, WarningType.Notice56);
        }
        else
        {
          if (result == Jacquard_File_Format.v)
          {
            if (!this.LoadGeneric(child))
            {
              return false;
            }
          }
          else
          {
            FileReport.AddWarning(
              node.Name.LocalName, result.ToString(), WarningType.Notice57);
          }
        }
      }
      return true;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Create a new IJacquardColorSequenceRW item.
    /// </summary>
    /// <param name="colorIndex">The color index of the item.</param>
    /// <param name="stitchLengthFront">The stitch length front of the item.</param>
    /// <param name="stitchLengthRear">The stitch length rear of the item.</param>
    /// <param name="isUserAddedColor">
    /// A value indicating whether the sequence color item is the user added color.
    /// </param>
    /// <returns>The new IJacquardColorSequenceRW item.</returns>
    public IJacquardColorSequenceRw CreateColorSequenceItem(
      Key16 colorIndex, Key16 stitchLengthFront, Key16 stitchLengthRear, bool isUserAddedColor)
    {
      return new global::A.JacquardColorSequenceData(colorIndex, stitchLengthFront, stitchLengthRear, isUserAddedColor);
    }

    /// <summary>
    /// Add  IJacquardColorSequence item.
    /// </summary>
    /// <param name="sequenceNumber">The sequence of item.</param>
    /// <param name="item">The IJacquardColorSequenceRW item.</param>
    public void AddColorSequenceItem(
      JacquardColorSequenceNumber sequenceNumber, IJacquardColorSequenceRw item)
    {
      if (sequenceNumber == JacquardColorSequenceNumber.First)
      {
        // The cast throws if the item is not a global::A.JacquardColorSequenceData, e.g. one created
        // by CreateColorSequenceItem. Unknown sequence numbers are ignored.
        this.nFrontSequence.Add((global::A.JacquardColorSequenceData)item);
      }
      else if (sequenceNumber == JacquardColorSequenceNumber.Second)
      {
        this.nRearSequence.Add((global::A.JacquardColorSequenceData)item);
      }
    }

    /// <summary>
    /// Clears the color sequence.
    /// </summary>
    /// <param name="sequenceNumber">The sequence number of item.</param>
    public void ClearColorSequence(JacquardColorSequenceNumber sequenceNumber)
    {
      // Unknown sequence numbers leave both lists unchanged.
      if (sequenceNumber == JacquardColorSequenceNumber.First)
      {
        this.nFrontSequence.Clear();
      }
      else if (sequenceNumber == JacquardColorSequenceNumber.Second)
      {
        this.nRearSequence.Clear();
      }
    }

    /// <summary>
    /// LanvemexClone the item.
    /// </summary>
    /// <returns>The copy.</returns>
    public override ITableItemBaseRw LanvemexClone()
    {
      // MemberwiseClone would leave both instances sharing the same list objects, so new lists are
      // built below.
      TableItemJacquard jacquard = (TableItemJacquard)base.MemberwiseClone();
      jacquard.nFrontSequence = new List<global::A.JacquardColorSequenceData>();
      jacquard.nRearSequence = new List<global::A.JacquardColorSequenceData>();
      foreach (global::A.JacquardColorSequenceData i in this.nFrontSequence)
      {
        jacquard.nFrontSequence.Add(i);
      }
      foreach (global::A.JacquardColorSequenceData i in this.nRearSequence)
      {
        jacquard.nRearSequence.Add(i);
      }

      return jacquard;
    }

    /// <summary>
    /// Parses the list of color sequence.
    /// </summary>
    /// <param name="currentElement">The current element.</param>
    /// <param name="index">The index.</param>
    /// <param name="sequenceNumber">The sequence to add to.</param>
    /// <returns>
    /// Whether the load succeeded.
    /// </returns>
    private bool ParseListOfColorSequence(
      XElement currentElement, int index, JacquardColorSequenceNumber sequenceNumber)
    {
      // The key names must match those written by Save: k3/k4/k5 for the front sequence and
      // k7/k8/k9 for the rear sequence, each followed by the same index.
      string keyColorIndex = (sequenceNumber == JacquardColorSequenceNumber.First)
          ? Jacquard_File_Format.k3 + index.ToString()
          : Jacquard_File_Format.k7 + index.ToString();
      string keyStitchLengthFront = (sequenceNumber == JacquardColorSequenceNumber.First)
          ? Jacquard_File_Format.k4 + index.ToString()
          : Jacquard_File_Format.k8 + index.ToString();
      string keyStitchLengthRear = (sequenceNumber == JacquardColorSequenceNumber.First)
          ? Jacquard_File_Format.k5 + index.ToString()
          : Jacquard_File_Format.k9 + index.ToString();
      Key16 colorIndex;
      Key16 stitchLengthFront;
      Key16 stitchLengthRear;
      bool isUserAddedColor = false;

      var id = currentElement.Attribute(keyColorIndex);
      // A missing colour attribute is the normal end of the list and is not reported. Missing or
      // invalid stitch lengths after a colour was found are reported and also end the list.
      if (id == null)
      {
        return false;
      }
      else
      {
        if (!id.Value.TryConvert(out colorIndex))
        {
          FileReport.AddError(
              currentElement.Name.LocalName, id.Name.LocalName, ErrorType.L121, true);
          return false;
        }
        else
        {
          id = currentElement.Attribute(keyStitchLengthFront);
          if (id == null)
          {
            FileReport.AddError(
              currentElement.Name.LocalName, keyStitchLengthFront + currentElement.Name.LocalName, ErrorType.L122, true);
            return false;
          }
          else
          {
            if (!id.Value.TryConvert(out stitchLengthFront))
            {
              FileReport.AddError(
                  currentElement.Name.LocalName, keyStitchLengthFront + currentElement.Name.LocalName, ErrorType.L122, true);
              return false;
            }
          }

          id = currentElement.Attribute(keyStitchLengthRear);
          if (id == null)
          {
            FileReport.AddError(
              currentElement.Name.LocalName, keyStitchLengthRear + currentElement.Name.LocalName, ErrorType.L122, true);
            return false;
          }
          else
          {
            if (!id.Value.TryConvert(out stitchLengthRear))
            {
              FileReport.AddError(
                  currentElement.Name.LocalName, keyStitchLengthRear + currentElement.Name.LocalName, ErrorType.L122, true);
              return false;
            }
          }

          // Only the front sequence stores the user-added flag. Rear entries, and front entries
          // without a k6 attribute, load with false.
          if (sequenceNumber == JacquardColorSequenceNumber.First)
          {
            id = currentElement.Attribute(Jacquard_File_Format.k6.ToString() + index);

            if (id != null)
            {
              if (!id.Value.TryConvert(ref isUserAddedColor))
              {
                FileReport.AddError(
                    currentElement.Name.LocalName, Jacquard_File_Format.k6.ToString() + index + currentElement.Name.LocalName, ErrorType.L124, true);
                return false;
              }
            }
          }

          // An entry is added only after all of its required attributes have parsed, so a failing
          // index adds nothing for that index.
          global::A.JacquardColorSequenceData item = new global::A.JacquardColorSequenceData(colorIndex, stitchLengthFront, stitchLengthRear, isUserAddedColor);

          if (sequenceNumber == JacquardColorSequenceNumber.First)
          {
            this.nFrontSequence.Add(item);
          }
          else if (sequenceNumber == JacquardColorSequenceNumber.Second)
          {
            this.nRearSequence.Add(item);
          }
        }
      }

      return true;
    }

    #endregion Methods


    #region Fields
    private List<global::A.JacquardColorSequenceData> nFrontSequence;
    private List<global::A.JacquardColorSequenceData> nRearSequence;
    private JacquardUseColors nColorUsage;
    private UnionKeyOrId nIdJacquardKey;
    private UnionKeyOrId nIdNetBackNarrowerKey;
    private UnionKeyOrId nIdTransitionEndKey;
    private UnionKeyOrId nIdTransitionStartKey;
    private KnittingElementSubTypes nKnittingElementSubType;
    private KwLayer nKnittingLayer;
    private KnittingTechnology nKnittingTechnology;
    private int nNetBackNarrowerWidth;
    private Position<int> nOffset;
    private int nOffsetTransitionStart;
    private JacquardPictureSide nPictureSide;
    private JacquardUseOfStitchLength nStitchLengthUsage;
    private bool nUseSecondColorSequence;
    /// <summary>
    /// A relief colour index of 0 is kept when no n1 attribute is loaded.
    /// </summary>
    private int nIndexOfReliefColor = 0;

    #endregion Fields


    /// <summary>
    /// Attribute and element names of the file format.
    /// </summary>
    private enum Jacquard_File_Format
    {
      /// <summary>
      /// Key of the jacquard.
      /// </summary>
      j1 = 0,

      /// <summary>
      /// Key of the jacquard net narrower.
      /// </summary>
      j2 = 1,

      /// <summary>
      /// Key of the jacquard transition start.
      /// </summary>
      j3 = 2,

      /// <summary>
      /// Key of the jacquard transision end.
      /// </summary>
      j4 = 3,

      /// <summary>
      /// The use of stitch length in the jacquard.
      /// </summary>
      j5 = 4,

      /// <summary>
      /// The color side of jacquard on picture  (black/white).
      /// </summary>
      j6 = 5,

      /// <summary>
      /// Flag what gives color usage.
      /// </summary>
      j7 = 6,

      /// <summary>
      /// Flag what knitting is affected by jacquard.
      /// </summary>
      j8 = 7,

      /// <summary>
      /// Flag what gives net back narrower width.
      /// </summary>
      j9 = 8,

      /// <summary>
      /// Flag whether use or not second color sequence.
      /// </summary>
      j10 = 9,

      /// <summary>
      /// The offest.
      /// </summary>
      k0 = 10,

      /// <summary>
      /// The offset from transition start row.
      /// </summary>
      k1 = 11,

      /// <summary>
      /// The knitting technology (mono color knitting, multi-color-knitting).
      /// </summary>
      k2 = 12,

      /// <summary>
      /// Base of the color index of the front sequence.
      /// </summary>
      k3 = 13,

      /// <summary>
      /// Base of the front stitch length of the front sequence.
      /// </summary>
      k4 = 14,

      /// <summary>
      /// Base of the rear stitch length of the front sequence.
      /// </summary>
      k5 = 15,

      /// <summary>
      /// Base of the user added color flag of the front sequence.
      /// </summary>
      k6 = 16,

      /// <summary>
      /// Base of the color index of the rear sequence.
      /// </summary>
      k7 = 17,

      /// <summary>
      /// Base of the front stitch length of the rear sequence.
      /// </summary>
      k8 = 18,

      /// <summary>
      /// Base of the rear stitch length of the rear sequence.
      /// </summary>
      k9 = 19,

      /// <summary>
      /// The index of relief color.
      /// </summary>
      n1 = 20,

      /// <summary>
      /// The jacquard type.
      /// </summary>
      n2 = 21,

      /// <summary>
      /// The knitting element sub type.
      /// </summary>
      n3 = 22,

      /// <summary>
      /// Version of the table
      /// </summary>
      b = 23,

      /// <summary>
      /// Base Generic
      /// </summary>
      v = 24
    }
  }
}
