/*
 * Writes one table item of the merge-line kind into an XML element, adding each field only when it
 * differs from its default or sentinel value, so most items produce sparse XML. Save asks the
 * schema for the item type rather than reading it from the instance. An Unknown type returns null,
 * and any type other than TableItemMergeLine throws. After the item's own fields, the base class
 * writes its state into a separate child element. Load passes the node to LoadElement with a null
 * second argument.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace A
{
    internal sealed partial class UYD : Lanvemex.Vision.Data.Internal.StitchTableItemRefPositionInfo, Lanvemex.Components.Data.PatternData.Tables.ITableItemRefShapeLine, Lanvemex.Components.Data.PatternData.Tables.ITableItemRefPositionInfoLineBase,
    Lanvemex.Components.Data.PatternData.Tables.ITableItemRefPositionInfoBase, Lanvemex.Components.Data.PatternData.Tables.ITableItemRefBase, Lanvemex.Components.Data.PatternData.IDataContractRef,
    Lanvemex.Components.Data.PatternData.IDataContract, Lanvemex.ILanvemexCloneable<Lanvemex.Components.Data.PatternData.Tables.ITableItemRefBase>, System.IComparable
    {
        /// <summary>
        /// Fills the caller's targetNode in place and returns that same element. It returns null
        /// when the schema reports an Unknown item type.
        /// </summary>
        public override XElement Save(Lanvemex.Components.Data.PatternData.IStorageSchema schema, XElement targetNode)
        {
            var itemType = schema.GetEnum<GYD>(UOV.ItemType);
            Lanvemex.Components.Data.Position<double> positionInfo, toPositionInfo;
            Lanvemex.Components.Data.Position<int> gridNumber, vGridNumber, hGridNumber;
            if (itemType != GYD.Unknown)
            {
                // The Type attribute is set before the switch. A type that then reaches the
                // default branch throws with this attribute already on targetNode.
                targetNode.Set(GYD.Type, (int)itemType);
                switch (itemType)
                {
                    case GYD.TableItemMergeLine:
                        // Size and union members are written only when ces holds a value. The
                        // members lookup goes through the dependency-injection factory, and the
                        // null-conditional call means an unregistered allocation table leaves
                        // Members null, so the union members are skipped.
                        if (ces.HasValue)
                        {
                            targetNode.Set(GYD.Size, ces.Value);
                            var tableItemMergeGroupMemberTable = Lanvemex.DependencyInjectionFactory.GetInstance<Lanvemex.Components.Data.IO.KnittingElements.IKnittingElementAllocationTable>();
                            var Members = tableItemMergeGroupMemberTable?.GetAllocationsMembers(ces.Value);
                            if (Members.HasValue)
                            {
                                targetNode.Set(GYD.UnionMembers, Members.Value);
                            }
                        }

                        // The pair (cet, WH) is saved only when IsNotEqualIfDecimal reports it
                        // differs from Position<double>.Zero. For example, (0, 0) is omitted while
                        // (1.5, 0) is written.
                        positionInfo = new Lanvemex.Components.Data.Position<double>(cet, WH);
                        if (positionInfo.IsNotEqualIfDecimal(Lanvemex.Components.Data.Position<double>.Zero))
                        {
                            targetNode.Set(GYD.PositionInfo, positionInfo);
                        }

                        // The target position (HH, CH) follows the same omit-when-zero rule as the
                        // start position.
                        toPositionInfo = new Lanvemex.Components.Data.Position<double>(HH, CH);
                        if (toPositionInfo.IsNotEqualIfDecimal(Lanvemex.Components.Data.Position<double>.Zero))
                        {
                            targetNode.Set(GYD.ToPositionInfo, toPositionInfo);
                        }

                        // The three integer grid pairs (ceu/cev, cew/cex, cfk/cfl) are each
                        // written unless IsNotEqual says they equal Position<int>.Zero.
                        gridNumber = new Lanvemex.Components.Data.Position<int>(ceu, cev);
                        if (gridNumber.IsNotEqual(Lanvemex.Components.Data.Position<int>.Zero))
                        {
                            targetNode.Set(GYD.GridNumber, gridNumber);
                        }

                        vGridNumber = new Lanvemex.Components.Data.Position<int>(cew, cex);
                        if (vGridNumber.IsNotEqual(Lanvemex.Components.Data.Position<int>.Zero))
                        {
                            targetNode.Set(GYD.VGridNumber, vGridNumber);
                        }

                        hGridNumber = new Lanvemex.Components.Data.Position<int>(cfk, cfl);
                        if (hGridNumber.IsNotEqual(Lanvemex.Components.Data.Position<int>.Zero))
                        {
                            targetNode.Set(GYD.HGridNumber, hGridNumber);
                        }

                        // Enum-typed fields such as the curve type are omitted when they hold
                        // their enum's default value.
                        if (cey != default(Lanvemex.Components.Data.PatternData.Shape.ShapeCurveType))
                        {
                            targetNode.Set(GYD.CurveType, cey);
                        }

                        // For cez, and below for cfa and cfb, 255 is the value that is skipped.
                        // Zero is therefore written, so a stored 0 stays distinct from an absent
                        // attribute.
                        if (cez != 255)
                        {
                            targetNode.Set(GYD.CurveFirstPointLocation, cez);
                        }

                        if (cfd)
                        {
                            targetNode.Set(GYD.ClosedCurve, cfd);
                        }

                        if (cfa != 255)
                        {
                            targetNode.Set(GYD.FirstGrid, cfa);
                        }

                        if (cfb != 255)
                        {
                            targetNode.Set(GYD.EndGrid, cfb);
                        }

                        // A thickness of 0 is not written.
                        if (cfc != 0)
                        {
                            targetNode.Set(GYD.Thickness, cfc);
                        }

                        // Each boolean flag from here through TH, and XH further down, is written
                        // only when true, so a false flag leaves no attribute at all.
                        if (cfe)
                        {
                            targetNode.Set(GYD.BlackLine, cfe);
                        }

                        if (cff)
                        {
                            targetNode.Set(GYD.GrayLine, cff);
                        }

                        if (cfg)
                        {
                            targetNode.Set(GYD.RedLine, cfg);
                        }

                        if (PH)
                        {
                            targetNode.Set(GYD.MainLine, PH);
                        }

                        if (AH)
                        {
                            targetNode.Set(GYD.SubLine, AH);
                        }

                        if (VH)
                        {
                            targetNode.Set(GYD.AddLine, VH);
                        }

                        if (DH)
                        {
                            targetNode.Set(GYD.ShortRowsDirection, DH);
                        }

                        if (JH)
                        {
                            targetNode.Set(GYD.InvisibleLine, JH);
                        }

                        if (YH)
                        {
                            targetNode.Set(GYD.InvisibleLineForSample, YH);
                        }

                        if (RH)
                        {
                            targetNode.Set(GYD.InvisibleFirstOrEndLines, RH);
                        }

                        if (TH)
                        {
                            targetNode.Set(GYD.NumberOrCertificationMark, TH);
                        }

                        // Line location and main line type are skipped at their enum defaults.
                        if (cfh != default(Lanvemex.Components.Data.PatternData.Shape.LineLocation))
                        {
                            targetNode.Set(GYD.LineLocation, cfh);
                        }

                        if (cfi != default(Lanvemex.Components.Data.PatternData.Shape.ShapeMainLineType))
                        {
                            targetNode.Set(GYD.MainLineTypeK3, cfi);
                        }

                        // The main line type id is written only when cfj has a value.
                        if (cfj.HasValue)
                        {
                            targetNode.Set(GYD.MainLineTypeK3Id, cfj.Value);
                        }

                        // The keyed link fields (cfm, cfn, cfq, cfr) are skipped when their Key is
                        // 0, whatever else they hold.
                        if (cfm.Key != 0)
                        {
                            targetNode.Set(GYD.ToLink3, cfm);
                        }

                        // The element groups in J are flattened into one comma-separated string
                        // via ToCs16. An empty J writes nothing.
                        if (J.CountToInt() > 0)
                        {
                            targetNode.Set(GYD.ElementGroups, J.ToArray().ToCs16(','));
                        }

                        if (cfn.Key != 0)
                        {
                            targetNode.Set(GYD.FromLink3, cfn);
                        }

                        // The two link group numbers are written only when nonzero.
                        if (cfo != 0)
                        {
                            targetNode.Set(GYD.TertiaryFromLinkGroup, cfo);
                        }

                        if (cfp != 0)
                        {
                            targetNode.Set(GYD.TertiaryToLinkGroup, cfp);
                        }

                        if (cfq.Key != 0)
                        {
                            targetNode.Set(GYD.LinkRow3, cfq);
                        }

                        if (cfr.Key != 0)
                        {
                            targetNode.Set(GYD.CommandTableIdLine3, cfr);
                        }

                        if (XH)
                        {
                            targetNode.Set(GYD.FromStartNeedle, XH);
                        }

                        // The color is stored as its Int32 value and is omitted when it is
                        // LightGray.
                        if (cer != Lanvemex.Components.Data.DataColor.LightGray)
                        {
                            targetNode.Set(GYD.DataColor, cer.ToInt32());
                        }

                        // Each non-null child object becomes a nested element. Its tag name is the
                        // matching GYD member name converted by ToCamelCase.
                        if (cei != null)
                        {
                            targetNode.Add(cei.ToXElement(schema, GYD.NYD.ToString().ToCamelCase()));
                        }

                        if (cej != null)
                        {
                            // cej needs a second condition: it is written only when IsEmpty is
                            // false, so a non-null cej on an empty item is dropped.
                            if (!IsEmpty)
                            {
                                targetNode.Add(cej.ToXElement(schema, GYD.FYD.ToString().ToCamelCase()));
                            }
                        }

                        if (cek != null)
                        {
                            targetNode.Add(cek.ToXElement(schema, GYD.LYD.ToString().ToCamelCase()));
                        }

                        if (cel != null)
                        {
                            targetNode.Add(cel.ToXElement(schema, GYD.IYD.ToString().ToCamelCase()));
                        }

                        if (cem != null)
                        {
                            targetNode.Add(cem.ToXElement(schema, GYD.GYD.ToString().ToCamelCase()));
                        }

                        if (cen != null)
                        {
                            targetNode.Add(cen.ToXElement(schema, GYD.PYD.ToString().ToCamelCase()));
                        }

                        if (ceo != null)
                        {
                            targetNode.Add(ceo.ToXElement(schema, GYD.QYD.ToString().ToCamelCase()));
                        }

                        if (cep != null)
                        {
                            targetNode.Add(cep.ToXElement(schema, GYD.NZD.ToString().ToCamelCase()));
                        }

                        break;
                    // Every GYD value except Unknown and TableItemMergeLine ends here, and the
                    // message carries the numeric type value.
                    default:
                        throw new ArgumentOutOfRangeException(("Unknown table item merge line type : " + (int)itemType));
                }

                // Base class state goes into a fresh child element, after all of this item's own
                // attributes and children have been added.
                targetNode.Add(base.Save(schema, new XElement(GYD.JZD.ToString().ToCamelCase())));

                return targetNode;
            }

            // Reached only for GYD.Unknown. In that case nothing has been added to targetNode.
            return null;
        }

        /// <summary>
        /// Returns whatever LoadElement reports for this node, with null as its second argument.
        /// </summary>
        public override bool Load(XElement node)
        {
            return this.LoadElement(node, null);
        }
    }
}
