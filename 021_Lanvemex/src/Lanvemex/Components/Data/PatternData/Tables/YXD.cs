/*
 * Holds one Yci table item, made of a name and eight nullable numeric values, plus a group of
 * auto-properties for import data, and moves it between instances and XML. Each setter of the core
 * values stores its field and then calls HRU.J on the inherited _changeInfo. CopyTo copies into
 * another YXD after the base copy. Save and Load share one layout: the schema version as attribute
 * v, the core values as attributes t0 to t8, and base data as a child element b. The import
 * auto-properties are copied by CopyTo but take no part in Save or Load.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
  using System.Xml.Linq;
  using static Lanvemex.Components.Data.PatternData.FileReport;
  using System;
  using System.Collections.Generic;
  using A;

  internal sealed class YXD : Lanvemex.Vision.Data.ItemDataBase, ITableItemYci, ITableItemYciRw
  {
    /// <summary>
    /// The member names are used verbatim as XML names: t0 to t8 and v for attributes, and b for
    /// the child element that holds base-class data.
    /// </summary>
    private enum XmlKey
    {
      t0,
      t1,
      t2,
      t3,
      t4,
      t5,
      t6,
      t7,
      t8,
      b,
      v,
    }

    /// <summary>
    /// Null in any of these nullable fields means the value is absent, and Save then writes no
    /// attribute for it.
    /// </summary>
    private short? engagingWidth;

    private sbyte? heightOffset;

    private short? ka;

    private short? kb;

    private short? kIa;

    private short? kIb;

    private ushort? msec;

    /// <summary>
    /// This field is stored under attribute t6, because attribute v carries the schema version
    /// instead.
    /// </summary>
    private byte? v;

    /// <summary>
    /// The name starts empty rather than null, and Save always writes it as t0, even when it is
    /// empty.
    /// </summary>
    private string name = string.Empty;

    public YXD()
    {
    }

    /// <summary>
    /// Each core setter stores the value and then calls HRU.J with _changeInfo by reference.
    /// Assigning the backing field directly, as CopyTo and Load do, skips that call.
    /// </summary>
    public short? EngagingWidth
    {
      get
      {
        return engagingWidth;
      }

      set
      {
        engagingWidth = value;
        HRU.J(ref _changeInfo, true);
      }
    }

    public sbyte? HeightOffset
    {
      get
      {
        return heightOffset;
      }

      set
      {
        heightOffset = value;
        HRU.J(ref _changeInfo, true);
      }
    }

    public bool IsYC
    {
      get
      {
        // This is true only when IQU.J returns Complete for this item, and false for any other
        // status.
        return IQU.J(this) == YciInterfaceCompatibilityStatus.Complete;
      }
    }

    public short? Ka
    {
      get
      {
        return ka;
      }

      set
      {
        ka = value;
        HRU.J(ref _changeInfo, true);
      }
    }

    public short? Kb
    {
      get
      {
        return kb;
      }

      set
      {
        kb = value;
        HRU.J(ref _changeInfo, true);
      }
    }

    public short? KIa
    {
      get
      {
        return kIa;
      }

      set
      {
        kIa = value;
        HRU.J(ref _changeInfo, true);
      }
    }

    public short? KIb
    {
      get
      {
        return kIb;
      }

      set
      {
        kIb = value;
        HRU.J(ref _changeInfo, true);
      }
    }

    public override TableKind Kind
    {
      get
      {
        return TableKind.Yci;
      }
    }

    public ushort? MSEC
    {
      get
      {
        return msec;
      }

      set
      {
        msec = value;
        HRU.J(ref _changeInfo, true);
      }
    }

    public string Name
    {
      get
      {
        return name;
      }

      set
      {
        name = value;
        HRU.J(ref _changeInfo, true);
      }
    }

    public byte? V
    {
      get
      {
        return v;
      }

      set
      {
        v = value;
        HRU.J(ref _changeInfo, true);
      }
    }

    public ushort YCI
    {
      get
      {
        return QQU.J(this);
      }
    }

    public ITableItemYciRw GetWriteable()
    {
      return VRU.J(this);
    }

    // The initial data of an M1 .spf import, kept as set.
    public Key16 YarnCarrierKey { get; set; }

    public Key16 YarnKey { get; set; }

    public ushort? SpecialColorSequenceSize { get; set; }

    public ushort? YarnReservoirSize { get; set; }

    public ushort? YarnReservoirCapacity { get; set; }

    public ushort? MaximumYarnReservoirRings { get; set; }

    public ushort? MaximumYarnReservoirDiameter { get; set; }

    public ushort? MaximumYarnReservoirDiameterAtMinimumLength { get; set; }

    public ushort? DefaultBoost { get; set; }

    public ushort? DefaultSpernrate { get; set; }

    public ushort? SpernInterval { get; set; }

    /// <summary>
    /// The target must itself be a YXD. Otherwise nothing is copied, not even base data, and an
    /// ArgumentException is thrown.
    /// </summary>
    public override void CopyTo(ITableItemBaseRw item)
    {
      YXD yxd = item as YXD;
      if (yxd != null)
      {
        base.CopyTo(item);
        // The name is assigned to the field directly rather than through the Name setter, so this
        // line does not call HRU.J. The engaging width and height offset are assigned the same way,
        // and the other values are copied through the helper pairs.
        yxd.name = name;
        yxd.engagingWidth = engagingWidth;
        yxd.heightOffset = heightOffset;
        // Each of these lines reads a value from this item through one helper and passes it, with
        // the target, to a second helper.
        AMU.J(yxd, VMU.J(this));
        CMU.J(yxd, PMU.J(this));
        WMU.J(yxd, HMU.J(this));
        OQU.J(yxd, BQU.J(this));
        GQU.J(yxd, UQU.J(this));
        MQU.J(yxd, KQU.J(this));
        // The import values are plain auto-properties, so these assignments make no HRU.J call.
        yxd.YarnCarrierKey = YarnCarrierKey;
        yxd.YarnKey = YarnKey;
        yxd.SpecialColorSequenceSize = SpecialColorSequenceSize;
        yxd.YarnReservoirSize = YarnReservoirSize;
        yxd.YarnReservoirCapacity = YarnReservoirCapacity;
        yxd.MaximumYarnReservoirRings = MaximumYarnReservoirRings;
        yxd.MaximumYarnReservoirDiameter = MaximumYarnReservoirDiameter;
        yxd.MaximumYarnReservoirDiameterAtMinimumLength = MaximumYarnReservoirDiameterAtMinimumLength;
        yxd.DefaultBoost = DefaultBoost;
        yxd.DefaultSpernrate = DefaultSpernrate;
        yxd.SpernInterval = SpernInterval;
        return;
      }

      throw new ArgumentException("Element must be a YciElement.");
    }

    /// <summary>
    /// When ZZQ.J gives version 0 for this schema, Save returns null and leaves targetNode
    /// untouched. Otherwise it fills in targetNode and returns that same node.
    /// </summary>
    public override XElement Save(IStorageSchema schema, XElement targetNode)
    {
      int version = ZZQ.J(schema, UOV.YC);
      if (version != 0)
      {
        targetNode.AddAttributeElement(XmlKey.v, version);
        // Only one version is supported. Any other nonzero version throws a
        // LanvemexPatternDataException that names the class and the version.
        if (version == unchecked((int)0x975d581aU))
        {
          targetNode.AddAttributeElement(XmlKey.t0, name);
          // Null values are skipped, so on a later Load the matching field keeps whatever it held
          // before.
          if (ka.HasValue)
          {
            targetNode.AddAttributeElement(XmlKey.t1, ka);
          }

          if (kb.HasValue)
          {
            targetNode.AddAttributeElement(XmlKey.t2, kb);
          }

          if (kIa.HasValue)
          {
            targetNode.AddAttributeElement(XmlKey.t3, kIa);
          }

          if (kIb.HasValue)
          {
            targetNode.AddAttributeElement(XmlKey.t4, kIb);
          }

          if (msec.HasValue)
          {
            targetNode.AddAttributeElement(XmlKey.t5, msec);
          }

          if (v.HasValue)
          {
            targetNode.AddAttributeElement(XmlKey.t6, v);
          }

          if (engagingWidth.HasValue)
          {
            targetNode.AddAttributeElement(XmlKey.t7, engagingWidth);
          }

          if (heightOffset.HasValue)
          {
            targetNode.AddAttributeElement(XmlKey.t8, heightOffset);
          }
        }
        else
        {
          throw new LanvemexPatternDataException(GetType().Name + ": Invalid schema version " + version);
        }

        // Base-class data is nested as a child element named "b", and Load hands it back to base.Load.
        targetNode.AddElement(base.Save(schema, new XElement(XmlKey.b.ToString())));
        return targetNode;
      }

      return null;
    }

    /// <summary>
    /// Load returns true without reading anything when the v attribute is missing. It returns false
    /// only when base.Load fails on a b child.
    /// </summary>
    public override bool Load(XElement node)
    {
      int? num = EIA.J(node, XmlKey.v);
      if (!num.HasValue)
      {
        return true;
      }

      // An unsupported version is reported through TCY.J and the node is skipped. The method still
      // returns true, so the caller carries on.
      if (num.Value != unchecked((int)0x975d581aU))
      {
        TCY.J(node.NameAsString(), "Unknown element version", ErrorType.g, false);
        return true;
      }

      // Attributes are read before child elements, so this type's fields are set before base.Load
      // runs.
      foreach (XAttribute item in node.Attributes())
      {
        XmlKey result;
        // The match ignores case, so T1 is taken as t1. Unknown names are reported with EZQ.J, and
        // loading continues.
        if (!Enum.TryParse(item.NameAsString(), true, out result))
        {
          EZQ.J(node.NameAsString(), item.NameAsString(), WarningType.o);
        }
        else
        {
          switch (result)
          {
            // The version has already been checked above.
            case XmlKey.v:
              break;
            case XmlKey.t0:
              name = item.ValueAsString();
              break;
            case XmlKey.t1:
              // A value outside the short range, such as 40000, fails to parse. In that case ka
              // keeps its previous value and the failure goes to MZQ.J, and each field reports
              // with its own error type.
              if (short.TryParse(item.ValueAsString(), out short result2))
              {
                ka = result2;
              }
              else
              {
                MZQ.J(node.NameAsString(), result, ErrorType.StringIsNotShort);
              }

              break;
            case XmlKey.t2:
              if (short.TryParse(item.ValueAsString(), out short result3))
              {
                kb = result3;
              }
              else
              {
                MZQ.J(node.NameAsString(), result, ErrorType.JZB);
              }

              break;
            case XmlKey.t3:
              if (short.TryParse(item.ValueAsString(), out short result4))
              {
                kIa = result4;
              }
              else
              {
                MZQ.J(node.NameAsString(), result, ErrorType.KZB);
              }

              break;
            case XmlKey.t4:
              if (short.TryParse(item.ValueAsString(), out short result5))
              {
                kIb = result5;
              }
              else
              {
                MZQ.J(node.NameAsString(), result, ErrorType.LZB);
              }

              break;
            case XmlKey.t5:
              if (ushort.TryParse(item.ValueAsString(), out ushort result6))
              {
                msec = result6;
              }
              else
              {
                MZQ.J(node.NameAsString(), result, ErrorType.MZB);
              }

              break;
            case XmlKey.t6:
              if (byte.TryParse(item.ValueAsString(), out byte result7))
              {
                v = result7;
              }
              else
              {
                MZQ.J(node.NameAsString(), result, ErrorType.NZB);
              }

              break;
            case XmlKey.t7:
              if (short.TryParse(item.ValueAsString(), out short result8))
              {
                engagingWidth = result8;
              }
              else
              {
                MZQ.J(node.NameAsString(), result, ErrorType.OZB);
              }

              break;
            // An sbyte accepts only -128 to 127, so 200 is rejected and heightOffset stays as it
            // was.
            case XmlKey.t8:
              if (sbyte.TryParse(item.ValueAsString(), out sbyte result9))
              {
                heightOffset = result9;
              }
              else
              {
                MZQ.J(node.NameAsString(), result, ErrorType.PZB);
              }

              break;
            // This branch is reached only by b used as an attribute name, since every other key
            // has its own case.
            default:
              EZQ.J(node.NameAsString(), item.NameAsString(), WarningType.o);
              break;
          }
        }
      }

      foreach (XElement item2 in node.Elements())
      {
        XmlKey result10;
        // Unlike attributes, element names are matched with exact case, so a child named B is
        // reported rather than loaded.
        if (!Enum.TryParse(item2.NameAsString(), out result10))
        {
          EZQ.J(node.NameAsString(), item2.NameAsString(), WarningType.o);
        }
        else if (result10 == XmlKey.b)
        {
          // Each child named b is passed to base.Load. The first failure stops the loop and makes
          // Load return false.
          if (!base.Load(item2))
          {
            return false;
          }
        }
        else
        {
          // Known names other than b, such as t0 used as an element name, are reported and
          // skipped.
          EZQ.J(node.NameAsString(), result10.ToString(), WarningType.o);
        }
      }

      return true;
    }
  }
}
