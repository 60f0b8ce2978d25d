/*
 * Implements a shape line item of a pattern table: it keeps the line's stepping, gore, flag,
 * location, key and stitch-length-border values in fields and exposes them through
 * ITableItemRefShapeLine. Most setters follow the same sequence: return if the value is unchanged,
 * pass the old value, the new value and a property id to ZA, store the value, call QYK.J on cap
 * when the item has a table, then notify through KC. Sub-objects such as gore data and rasterize
 * information are created lazily or by SetDefaultValues, and SetTable rebinds them to the table.
 * UC copies the whole state to another item, while CopyBehaviourTo, CopySteppingsTo,
 * CopyCoordinatesTo and CopyAttributesTo each copy a chosen subset through the target's interface.
 */
#pragma warning disable 0108
#pragma warning disable 1591
namespace A
{
    using System;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.Infrastructure;
    using GoreDataRef = Lanvemex.Vision.Models.DataTasks.PatternData.Tables.GoreDataRef;
    using FadeOutRef = Lanvemex.Vision.Models.DataTasks.PatternData.Tables.FadeOutRef;
    using MultiStepNarrowingRef = Lanvemex.Vision.DataModel.MultiStepNarrowingRef;
    using RasterizeInformation = Lanvemex.Vision.Data.PatternData.Tables.RasterizeInformation;

    /// <summary>
    /// Shape line item of a pattern table.
    /// </summary>
    internal sealed partial class UYD : Lanvemex.Vision.Data.Internal.StitchTableItemRefPositionInfo, ITableItemRefShapeLine
    {
        /// <summary>
        /// The other stored properties use this setter as their template. Because of the equality
        /// test, assigning the current value does nothing: with 3 already stored, setting 3 calls
        /// neither ZA nor KC.
        /// </summary>
        public ushort SteppingFactor
        {
            get
            {
                return this.cez;
            }

            set
            {
                // ZA has to run before the assignment because it receives the field's current
                // value. If the call moved below the store, both arguments would hold the new
                // value.
                if (this.cez != value)
                {
                    this.ZA(this.cez, value, TableItemRefShapeLineProperties.SteppingFactor);
                    this.cez = value;
                    // cap is null while the item has no table. In that case the QYK.J call is
                    // skipped, but the change is still stored and KC still runs.
                    if (this.cap != null)
                    {
                        QYK.J(this.cap);
                    }

                    // Notification comes last, so anything reached through KC sees the field
                    // already updated.
                    this.KC(TableItemRefShapeLineProperties.SteppingFactor);
                }
            }
        }

        /// <summary>
        /// For a bool, every real toggle runs the full sequence. Setting false, then true, then
        /// false gives two ZA calls and two notifications.
        /// </summary>
        public bool IsSteppingFactorFixedForSubLine
        {
            get
            {
                return this.cfd;
            }

            set
            {
                if (this.cfd != value)
                {
                    this.ZA(this.cfd, value, TableItemRefShapeLineProperties.IsSteppingFactorFixedForSubLine);
                    this.cfd = value;
                    if (this.cap != null)
                    {
                        QYK.J(this.cap);
                    }

                    this.KC(TableItemRefShapeLineProperties.IsSteppingFactorFixedForSubLine);
                }
            }
        }

        /// <summary>
        /// This is kept apart from SteppingFactor. UC and CopySteppingsTo copy both fields, so a
        /// target receives the hand-knitting stepping together with the normal one.
        /// </summary>
        public ushort SteppingFactorHandKnitting
        {
            get
            {
                return this.cfa;
            }

            set
            {
                if (this.cfa != value)
                {
                    this.ZA(this.cfa, value, TableItemRefShapeLineProperties.SteppingFactorHandKnitting);
                    this.cfa = value;
                    if (this.cap != null)
                    {
                        QYK.J(this.cap);
                    }

                    this.KC(TableItemRefShapeLineProperties.SteppingFactorHandKnitting);
                }
            }
        }

        /// <summary>
        /// GroupFactor and GroupFactorId are stored independently, with no check that they agree.
        /// CopySteppingsTo and UC copy both.
        /// </summary>
        public ushort GroupFactor
        {
            get
            {
                return this.cfb;
            }

            set
            {
                if (this.cfb != value)
                {
                    this.ZA(this.cfb, value, TableItemRefShapeLineProperties.GroupFactor);
                    this.cfb = value;
                    if (this.cap != null)
                    {
                        QYK.J(this.cap);
                    }

                    this.KC(TableItemRefShapeLineProperties.GroupFactor);
                }
            }
        }

        public ushort GroupFactorId
        {
            get
            {
                return this.cfc;
            }

            set
            {
                if (this.cfc != value)
                {
                    this.ZA(this.cfc, value, TableItemRefShapeLineProperties.GroupFactorId);
                    this.cfc = value;
                    if (this.cap != null)
                    {
                        QYK.J(this.cap);
                    }

                    this.KC(TableItemRefShapeLineProperties.GroupFactorId);
                }
            }
        }

        /// <summary>
        /// The object is created on first read with the current cap, which is null for a detached
        /// item; SetTable rebinds it later. That first read also raises a KC notification for
        /// GoreDataForMainLine, so a getter can produce a change event, though only once while cej
        /// stays set.
        /// </summary>
        public IGoreDataRef GoreDataForMainLine
        {
            get
            {
                if (this.cej == null)
                {
                    this.cej = new GoreDataRef(this.cap);
                    this.KC(TableItemRefShapeLineProperties.GoreDataForMainLine);
                }

                return this.cej;
            }
        }

        public bool IsGoreKnitting
        {
            get
            {
                return this.cfe;
            }

            set
            {
                if (this.cfe != value)
                {
                    this.ZA(this.cfe, value, TableItemRefShapeLineProperties.IsGoreKnitting);
                    this.cfe = value;
                    if (this.cap != null)
                    {
                        QYK.J(this.cap);
                    }

                    this.KC(TableItemRefShapeLineProperties.IsGoreKnitting);
                }
            }
        }

        /// <summary>
        /// CopySteppingsTo and UC copy this flag; CopyAttributesTo does not.
        /// </summary>
        public bool IsEndRowCompensationRow
        {
            get
            {
                return this.cff;
            }

            set
            {
                if (this.cff != value)
                {
                    this.ZA(this.cff, value, TableItemRefShapeLineProperties.IsEndRowCompensationRow);
                    this.cff = value;
                    if (this.cap != null)
                    {
                        QYK.J(this.cap);
                    }

                    this.KC(TableItemRefShapeLineProperties.IsEndRowCompensationRow);
                }
            }
        }

        /// <summary>
        /// CopySteppingsTo copies this flag together with the other hand-knitting values.
        /// </summary>
        public bool IsHandKnittingSuppressFirstYForSubLine
        {
            get
            {
                return this.cfg;
            }

            set
            {
                if (this.cfg != value)
                {
                    this.ZA(this.cfg, value, TableItemRefShapeLineProperties.IsHandKnittingSuppressFirstYForSubLine);
                    this.cfg = value;
                    if (this.cap != null)
                    {
                        QYK.J(this.cap);
                    }

                    this.KC(TableItemRefShapeLineProperties.IsHandKnittingSuppressFirstYForSubLine);
                }
            }
        }

        public bool IsHandKnittingSubstitutionRowForSubLine
        {
            get
            {
                return this.PH;
            }

            set
            {
                if (this.PH != value)
                {
                    this.ZA(this.PH, value, TableItemRefShapeLineProperties.IsHandKnittingSubstitutionRowForSubLine);
                    this.PH = value;
                    if (this.cap != null)
                    {
                        QYK.J(this.cap);
                    }

                    this.KC(TableItemRefShapeLineProperties.IsHandKnittingSubstitutionRowForSubLine);
                }
            }
        }

        /// <summary>
        /// This flag, IsStartForMainLine, IsVerticalAlwaysToOriginForMainLine and
        /// IsImitatedNeckProcessing are the four that IsBehaviourDefined tests and CopyBehaviourTo
        /// copies. Changing any one of them can flip IsBehaviourDefined.
        /// </summary>
        public bool IsHorizontalAlwaysToOriginForMainLine
        {
            get
            {
                return this.AH;
            }

            set
            {
                if (this.AH != value)
                {
                    this.ZA(this.AH, value, TableItemRefShapeLineProperties.IsHorizontalAlwaysToOriginForMainLine);
                    this.AH = value;
                    if (this.cap != null)
                    {
                        QYK.J(this.cap);
                    }

                    this.KC(TableItemRefShapeLineProperties.IsHorizontalAlwaysToOriginForMainLine);
                }
            }
        }

        /// <summary>
        /// This is one of the four behaviour flags. CopyAttributesTo copies it as well as
        /// CopyBehaviourTo.
        /// </summary>
        public bool IsImitatedNeckProcessing
        {
            get
            {
                return this.VH;
            }

            set
            {
                if (this.VH != value)
                {
                    this.ZA(this.VH, value, TableItemRefShapeLineProperties.IsImitatedNeckProcessing);
                    this.VH = value;
                    if (this.cap != null)
                    {
                        QYK.J(this.cap);
                    }

                    this.KC(TableItemRefShapeLineProperties.IsImitatedNeckProcessing);
                }
            }
        }

        public bool IsInsertedByBindOffForSubLine
        {
            get
            {
                return this.DH;
            }

            set
            {
                if (this.DH != value)
                {
                    this.ZA(this.DH, value, TableItemRefShapeLineProperties.IsInsertedByBindOffForSubLine);
                    this.DH = value;
                    if (this.cap != null)
                    {
                        QYK.J(this.cap);
                    }

                    this.KC(TableItemRefShapeLineProperties.IsInsertedByBindOffForSubLine);
                }
            }
        }

        /// <summary>
        /// CopyAttributesTo and UC copy this flag; CopySteppingsTo does not.
        /// </summary>
        public bool IsLineFunctionDefinedByUser
        {
            get
            {
                return this.JH;
            }

            set
            {
                if (this.JH != value)
                {
                    this.ZA(this.JH, value, TableItemRefShapeLineProperties.IsLineFunctionDefinedByUser);
                    this.JH = value;
                    if (this.cap != null)
                    {
                        QYK.J(this.cap);
                    }

                    this.KC(TableItemRefShapeLineProperties.IsLineFunctionDefinedByUser);
                }
            }
        }

        /// <summary>
        /// This is a behaviour flag, so setting it true makes IsBehaviourDefined true regardless of
        /// the other three.
        /// </summary>
        public bool IsStartForMainLine
        {
            get
            {
                return this.YH;
            }

            set
            {
                if (this.YH != value)
                {
                    this.ZA(this.YH, value, TableItemRefShapeLineProperties.IsStartForMainLine);
                    this.YH = value;
                    if (this.cap != null)
                    {
                        QYK.J(this.cap);
                    }

                    this.KC(TableItemRefShapeLineProperties.IsStartForMainLine);
                }
            }
        }

        /// <summary>
        /// CopySteppingsTo copies this flag along with the sub-line stepping values.
        /// </summary>
        public bool IsStitchDensityTransitionForSubLine
        {
            get
            {
                return this.RH;
            }

            set
            {
                if (this.RH != value)
                {
                    this.ZA(this.RH, value, TableItemRefShapeLineProperties.IsStitchDensityTransitionForSubLine);
                    this.RH = value;
                    if (this.cap != null)
                    {
                        QYK.J(this.cap);
                    }

                    this.KC(TableItemRefShapeLineProperties.IsStitchDensityTransitionForSubLine);
                }
            }
        }

        /// <summary>
        /// This is the last of the four behaviour flags that IsBehaviourDefined tests.
        /// </summary>
        public bool IsVerticalAlwaysToOriginForMainLine
        {
            get
            {
                return this.TH;
            }

            set
            {
                if (this.TH != value)
                {
                    this.ZA(this.TH, value, TableItemRefShapeLineProperties.IsVerticalAlwaysToOriginForMainLine);
                    this.TH = value;
                    if (this.cap != null)
                    {
                        QYK.J(this.cap);
                    }

                    this.KC(TableItemRefShapeLineProperties.IsVerticalAlwaysToOriginForMainLine);
                }
            }
        }

        /// <summary>
        /// Among the copy methods, only UC carries this location over to another item.
        /// </summary>
        public LineLocation LineLocationForMainLine
        {
            get
            {
                return this.cfh;
            }

            set
            {
                if (this.cfh != value)
                {
                    this.ZA(this.cfh, value, TableItemRefShapeLineProperties.LineLocationForMainLine);
                    this.cfh = value;
                    if (this.cap != null)
                    {
                        QYK.J(this.cap);
                    }

                    this.KC(TableItemRefShapeLineProperties.LineLocationForMainLine);
                }
            }
        }

        public TableOfShapePointsKind ShapePointKind
        {
            get
            {
                return this.shapePointKind;
            }
        }

        // The members the shape rasterizer's ShapeGroup reads; kept as set.
        public UnionKeyOrId? KnittingElement { get; set; }

        /// <summary>
        /// None of the auto-properties here goes through ZA, QYK.J or KC, so setting them raises no
        /// notification. UC copies none of them either, so a copied item keeps its own values.
        /// </summary>
        public bool FillWithDefaultElement { get; set; }

        public bool IsAttachmentLine { get; set; }

        public bool IsIntarsia { get; set; }

        /// <summary>
        /// The property starts as an empty array rather than null, so callers can enumerate it
        /// without a null check unless someone assigns null.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Key16> Overlays { get; set; } = new Key16[0];

        public System.Collections.Generic.IEnumerable<Key16> References { get; set; } = new Key16[0];

        public bool OverCast { get; set; }

        /// <summary>
        /// CopySteppingsTo, CopyAttributesTo and UC all copy the main line type.
        /// </summary>
        public ShapeMainLineType ShapeMainLineType
        {
            get
            {
                return this.cfi;
            }

            set
            {
                if (this.cfi != value)
                {
                    this.ZA(this.cfi, value, TableItemRefShapeLineProperties.ShapeMainLineType);
                    this.cfi = value;
                    if (this.cap != null)
                    {
                        QYK.J(this.cap);
                    }

                    this.KC(TableItemRefShapeLineProperties.ShapeMainLineType);
                    // After the usual notification, the type's byte value decides the flag passed
                    // to CUG.J. When it equals CUJ.J(365736), the flag is the fixed result of
                    // comparing CUJ.J(365744) with zero. Otherwise the flag is whether it equals
                    // CUJ.J(365740). This runs only when the type actually changes.
                    var lineType = (byte)value;
                    CUG.J(this, lineType == CUJ.J(365736) ? CUJ.J(365744) != 0 : lineType == CUJ.J(365740));
                }
            }
        }

        public Key16? RangeAttributeKey
        {
            get
            {
                return this.cfj;
            }
        }

        /// <summary>
        /// The setter through which UC and CopyAttributesTo write the key into the target.
        /// </summary>
        Key16? ITableItemRefShapeLine.RangeAttributeKey
        {
            get
            {
                return this.cfj;
            }

            // Nullable comparison applies here: null to null counts as unchanged, while null to a
            // key, or a key back to null, counts as a change and goes through ZA and KC.
            set
            {
                if (this.cfj != value)
                {
                    this.ZA(this.cfj, value, TableItemRefShapeLineProperties.RangeAttributeKey);
                    this.cfj = value;
                    if (this.cap != null)
                    {
                        QYK.J(this.cap);
                    }

                    this.KC(TableItemRefShapeLineProperties.RangeAttributeKey);
                }
            }
        }

        /// <summary>
        /// CopySteppingsTo copies both remaining-stepping values, X and Y.
        /// </summary>
        public int LineSteppingRemainingXInStitches
        {
            get
            {
                return this.cfk;
            }

            set
            {
                if (this.cfk != value)
                {
                    this.ZA(this.cfk, value, TableItemRefShapeLineProperties.LineSteppingRemainingXInStitches);
                    this.cfk = value;
                    if (this.cap != null)
                    {
                        QYK.J(this.cap);
                    }

                    this.KC(TableItemRefShapeLineProperties.LineSteppingRemainingXInStitches);
                }
            }
        }

        public int LineSteppingRemainingYInStitches
        {
            get
            {
                return this.cfl;
            }

            set
            {
                if (this.cfl != value)
                {
                    this.ZA(this.cfl, value, TableItemRefShapeLineProperties.LineSteppingRemainingYInStitches);
                    this.cfl = value;
                    if (this.cap != null)
                    {
                        QYK.J(this.cap);
                    }

                    this.KC(TableItemRefShapeLineProperties.LineSteppingRemainingYInStitches);
                }
            }
        }

        public ITableItemRefShapeLine Counterpart { get; set; }

        /// <summary>
        /// Among the copy methods, only UC copies the mirrored key.
        /// </summary>
        public Key16 ShapeLineMirroredKey
        {
            get
            {
                return this.cfm;
            }

            set
            {
                // Only the Key member is compared. A value with the same Key as the stored one is
                // ignored and not stored, even if its other members differ.
                if (this.cfm.Key != value.Key)
                {
                    this.ZA(this.cfm, value, TableItemRefShapeLineProperties.ShapeLineMirroredKey);
                    this.cfm = value;
                    if (this.cap != null)
                    {
                        QYK.J(this.cap);
                    }

                    this.KC(TableItemRefShapeLineProperties.ShapeLineMirroredKey);
                }
            }
        }

        public Key16 StitchDensityKey
        {
            get
            {
                return this.cfn;
            }

            set
            {
                // The Key-only comparison applies here too. Among the copy methods, only UC copies
                // the stitch density key.
                if (this.cfn.Key != value.Key)
                {
                    this.ZA(this.cfn, value, TableItemRefShapeLineProperties.StitchDensityKey);
                    this.cfn = value;
                    if (this.cap != null)
                    {
                        QYK.J(this.cap);
                    }

                    this.KC(TableItemRefShapeLineProperties.StitchDensityKey);
                }
            }
        }

        /// <summary>
        /// The stitch-length border widths and keys are copied only by UC and CopyAttributesTo.
        /// </summary>
        public ushort StitchLengthBorderWidthFront
        {
            get
            {
                return this.cfo;
            }

            set
            {
                if (this.cfo != value)
                {
                    this.ZA(this.cfo, value, TableItemRefShapeLineProperties.StitchLengthBorderWidthFront);
                    this.cfo = value;
                    if (this.cap != null)
                    {
                        QYK.J(this.cap);
                    }

                    this.KC(TableItemRefShapeLineProperties.StitchLengthBorderWidthFront);
                }
            }
        }

        public ushort StitchLengthBorderWidthRear
        {
            get
            {
                return this.cfp;
            }

            set
            {
                if (this.cfp != value)
                {
                    this.ZA(this.cfp, value, TableItemRefShapeLineProperties.StitchLengthBorderWidthRear);
                    this.cfp = value;
                    if (this.cap != null)
                    {
                        QYK.J(this.cap);
                    }

                    this.KC(TableItemRefShapeLineProperties.StitchLengthBorderWidthRear);
                }
            }
        }

        public Key16 StitchLengthBorderKeyFront
        {
            get
            {
                return this.cfq;
            }

            set
            {
                // As with the other Key16 setters, a value with an equal Key is neither stored nor
                // notified.
                if (this.cfq.Key != value.Key)
                {
                    this.ZA(this.cfq, value, TableItemRefShapeLineProperties.StitchLengthBorderKeyFront);
                    this.cfq = value;
                    if (this.cap != null)
                    {
                        QYK.J(this.cap);
                    }

                    this.KC(TableItemRefShapeLineProperties.StitchLengthBorderKeyFront);
                }
            }
        }

        public Key16 StitchLengthBorderKeyRear
        {
            get
            {
                return this.cfr;
            }

            set
            {
                // The Key-only comparison applies here as well.
                if (this.cfr.Key != value.Key)
                {
                    this.ZA(this.cfr, value, TableItemRefShapeLineProperties.StitchLengthBorderKeyRear);
                    this.cfr = value;
                    if (this.cap != null)
                    {
                        QYK.J(this.cap);
                    }

                    this.KC(TableItemRefShapeLineProperties.StitchLengthBorderKeyRear);
                }
            }
        }

        public bool IsCurveStart
        {
            get
            {
                // Without an ITableRefShapeLine table the result is a fixed constant.
                var table = this.cap as ITableRefShapeLine;
                if (table != null)
                {
                    // When CBG.J reports true, the table lookup is skipped and the result is the
                    // constant derived from CUJ.J(365828).
                    if (!CBG.J(this))
                    {
                        // HBG.J receives the table and this item's MQM.J value, so the answer
                        // comes from the table rather than from any field of this item.
                        return HBG.J(table, MQM.J(this));
                    }

                    return CUJ.J(365828) != 0;
                }

                return CUJ.J(365832) != 0;
            }
        }

        public void SetDefaultValues()
        {
            // Does nothing when the item is not in an ITableRefShapeLine table.
            var table = this.cap as ITableRefShapeLine;
            if (table != null)
            {
                // The item PBG.J returns is cast to UYD, so any other implementation makes the
                // cast throw InvalidCastException.
                var defaults = (UYD)PBG.J(table);
                // The defaults item's sub-objects are replaced with new instances built on this
                // item's cap, so UC below has a non-null source for each of them except cen, which
                // is not reset here.
                defaults.cek = new FadeOutRef(this.cap);
                defaults.cei = new CurveParameterRef(this.cap);
                defaults.cej = new GoreDataRef(this.cap);
                defaults.cel = new NarrowingRef(this.cap);
                defaults.cem = new WideningRef(this.cap);
                defaults.ceo = new MultiStepNarrowingRef(this.cap);
                defaults.cep = new MultiStepWideningRef(this.cap);
                // This copies the defaults item into this one, passing the bool derived from
                // CUJ.J(365836) as withKey.
                defaults.UC(this, CUJ.J(365836) != 0);
            }
        }

        public IRasterizeInformation RasterizeInformation
        {
            // The object is created on first read and then kept. Unlike GoreDataForMainLine,
            // creating it raises no notification, and SetTable does not rebind it.
            get { return this.ceq ?? (this.ceq = new RasterizeInformation()); }
        }

        public bool IsInUcs { get; set; }

        internal override void SetTable(global::A.TableRefCollectionBase table)
        {
            // The base call comes first, so the sub-objects below receive cap as it stands after
            // the table change.
            base.SetTable(table);
            // Only sub-objects that already exist are rebound; missing ones are skipped.
            if (this.cei != null) this.cei.SetModifyEnqueue(this.cap);
            if (this.cek != null) this.cek.SetModifyEnqueue(this.cap);
            if (this.cej != null) this.cej.SetModifyEnqueue(this.cap);
            if (this.ceo != null) this.ceo.SetModifyEnqueue(this.cap);
            if (this.cep != null) this.cep.SetModifyEnqueue(this.cap);
            if (this.cel != null) this.cel.SetModifyEnqueue(this.cap);
            if (this.cen != null) this.cen.SetModifyEnqueue(this.cap);
            // cem is the only sub-object bound through SetDataInstance instead of
            // SetModifyEnqueue.
            if (this.cem != null) this.cem.SetDataInstance(this.cap);
        }

        public override void CopyTo(ITableItemRefBase item, bool withKey)
        {
            // The cast means copying into any ITableItemRefBase that is not a UYD throws
            // InvalidCastException.
            this.UC((UYD)item, withKey);
        }

        public void UC(UYD target, bool withKey = false)
        {
            // Base fields are copied first. Then each stored field goes through its own helper
            // call, and the sub-objects come last.
            base.CopyBaseTo(target, withKey);
            QOG.WH(target, this.ces);
            IOG.WH(target, this.cet);
            LOG.WH(target, this.WH);
            EOG.WH(target, this.ceu);
            ZOG.WH(target, this.cev);
            SOG.WH(target, this.HH);
            FOG.WH(target, this.CH);
            NOG.WH(target, this.cew);
            XOG.WH(target, this.cex);
            YOG.WH(target, this.cey);
            JOG.WH(target, this.cez);
            POG.WH(target, this.cfd);
            DOG.WH(target, this.cfa);
            VOG.WH(target, this.cfb);
            AOG.WH(target, this.cfc);
            COG.WH(target, this.cfe);
            HOG.WH(target, this.cff);
            WOG.WH(target, this.cfg);
            BUG.WH(target, this.PH);
            OUG.WH(target, this.AH);
            UUG.WH(target, this.VH);
            GUG.WH(target, this.DH);
            KUG.WH(target, this.JH);
            MUG.WH(target, this.YH);
            QUG.WH(target, this.RH);
            IUG.WH(target, this.TH);
            FUG.WH(target, this.cfh);
            NUG.WH(target, this.cfi);
            XUG.WH(target, this.cfj);
            TUG.WH(target, this.cfk);
            RUG.WH(target, this.cfl);
            YUG.WH(target, this.cfm);
            QQM.J(target, SPE.J(this.J));
            JUG.WH(target, this.cfn);
            DUG.WH(target, this.cfo);
            VUG.WH(target, this.cfp);
            AUG.WH(target, this.cfq);
            PUG.WH(target, this.cfr);
            CUG.WH(target, this.XH);
            // cer is passed through QBG.J before it reaches the target, rather than copied
            // directly.
            MOG.WH(target, QBG.J(this.cer));
            // A sub-object is copied only when this item's one exists. If the source's is null,
            // the target's object is left as it was rather than cleared.
            if (this.cei != null) LBG.J(this.cei, IBG.J(target));
            if (this.cej != null) FBG.J(this.cej, SBG.J(target));
            if (this.cek != null) ZBG.J(this.cek, EBG.J(target));
            if (this.cel != null) XBG.J(this.cel, NBG.J(target));
            if (this.cem != null) RBG.J(this.cem, TBG.J(target));
            if (this.cen != null) RQM.WH(this.cen, YBG.J(target));
            if (this.ceo != null) DBG.J(this.ceo, JBG.J(target));
            if (this.cep != null) ABG.J(this.cep, VBG.J(target));
        }

        public void CopyBehaviourTo(ITableItemRefShapeLine targetItem)
        {
            // This copies exactly the four fields IsBehaviourDefined tests, so adding a behaviour
            // flag means updating both members.
            LOF.J(targetItem, this.YH);
            KBG.J(targetItem, this.TH);
            MBG.J(targetItem, this.AH);
            ONI.J(targetItem, this.VH);
        }

        public bool IsBehaviourDefined
        {
            get
            {
                // This is true when any of the four behaviour flags is set. For example, only
                // IsImitatedNeckProcessing true gives true, and all four false gives false.
                return this.YH || this.TH || this.AH || this.VH;
            }
        }
        public void CopySteppingsTo(ITableItemRefShapeLine targetItem)
        {
            // This copies every field CopyCoordinatesTo copies, plus the stepping, group, gore and
            // hand-knitting values and the main line type. The sub-object copies at the end are
            // each guarded by a null check.
            RNZ.J(targetItem, this.cey);
            RYZ.J(targetItem, this.cfi);
            // This copy is not null-checked: it reads the object from NBG.WH(this) and writes into
            // the one SMX.J returns for the target.
            OKG.J(SMX.J(targetItem), PQZ.J(NBG.WH(this)));
            RHZ.J(targetItem, this.ceu);
            YHZ.J(targetItem, this.cev);
            DHZ.J(targetItem, this.cez);
            ZZZ.J(targetItem, this.cfd);
            AHZ.J(targetItem, this.cfk);
            CHZ.J(targetItem, this.cfl);
            WHZ.J(targetItem, this.cew);
            OWZ.J(targetItem, this.cex);
            GWZ.J(targetItem, this.HH);
            MWZ.J(targetItem, this.CH);
            IWZ.J(targetItem, this.cet);
            SWZ.J(targetItem, this.WH);
            EWZ.J(targetItem, this.cfa);
            NWZ.J(targetItem, this.cfg);
            TWZ.J(targetItem, this.PH);
            CRZ.J(targetItem, this.cfb);
            MYZ.J(targetItem, this.cfc);
            ENI.J(targetItem, this.cfe);
            NZZ.J(targetItem, this.DH);
            YWZ.J(targetItem, this.cff);
            QJS.J(targetItem, this.RH);
            if (this.cei != null) LBG.J(this.cei, QVZ.J(targetItem));
            if (this.cen != null) RQM.WH(this.cen, JXZ.J(targetItem));
            if (this.ceo != null) DBG.J(this.ceo, NMX.J(targetItem));
            if (this.cep != null) ABG.J(this.cep, TMX.J(targetItem));
        }

        public void CopyCoordinatesTo(ITableItemRefShapeLine targetItem)
        {
            // These eight position fields are a subset of what CopySteppingsTo copies. No flags,
            // keys or sub-objects are copied.
            RHZ.J(targetItem, this.ceu);
            YHZ.J(targetItem, this.cev);
            WHZ.J(targetItem, this.cew);
            OWZ.J(targetItem, this.cex);
            GWZ.J(targetItem, this.HH);
            MWZ.J(targetItem, this.CH);
            IWZ.J(targetItem, this.cet);
            SWZ.J(targetItem, this.WH);
        }

        public void CopyAttributesTo(ITableItemRefShapeLine targetItem)
        {
            // The first three values are read through helpers on this item rather than from
            // fields. ENI.J is also the helper CopySteppingsTo feeds from cfe, but here it
            // receives UBG.J's value.
            YEZ.J(targetItem, BBG.J(this));
            JKS.J(targetItem, OBG.J(this));
            ENI.J(targetItem, UBG.J(this));
            RNZ.J(targetItem, this.cey);
            RYZ.J(targetItem, this.cfi);
            BBX.J(targetItem, this.ces);
            if (this.cel != null) XBG.J(this.cel, SMX.J(targetItem));
            if (this.cem != null) RBG.J(this.cem, EMX.J(targetItem));
            if (this.ceo != null) DBG.J(this.ceo, NMX.J(targetItem));
            if (this.cep != null) ABG.J(this.cep, TMX.J(targetItem));
            if (this.cek != null) ZBG.J(this.cek, DMX.J(targetItem));
            // Apart from UC, this is the only copy method that carries over the stitch-length
            // border widths and keys and the range attribute key.
            CXL.J(targetItem, this.cfo);
            HXL.J(targetItem, this.cfp);
            WXL.J(targetItem, this.cfq);
            BTL.J(targetItem, this.cfr);
            GBG.J(targetItem, this.JH);
            ONI.J(targetItem, this.VH);
            NRS.J(targetItem, this.cfj);
        }

        protected override void GC()
        {
            // cer is rebuilt from this item's MQM.J value only when RDM.J matches it against
            // EFK.J(). The value goes into a local because OFK.J takes it by ref, which needs a
            // variable.
            if (RDM.J(this.cer, EFK.J()))
            {
                var key = MQM.J(this);
                this.cer = OFK.J(ref key);
            }
        }

        protected override void OnPropertyChanged(TableItemRefBaseProperty property)
        {
            // A base property change is forwarded by name: its ToString text becomes a
            // TableItemRefShapeLineProperties value through CCI.J, so the mapping depends on the
            // names lining up. The cast selects the private KC overload, so this method does not
            // call itself.
            this.KC((TableItemRefShapeLineProperties)CCI.J(FOJ.J(typeof(TableItemRefShapeLineProperties).TypeHandle), property.ToString()));
        }

        protected override void KC(YAD property)
        {
            // YAD values are mapped the same way, by name.
            this.KC((TableItemRefShapeLineProperties)CCI.J(FOJ.J(typeof(TableItemRefShapeLineProperties).TypeHandle), property.ToString()));
        }

        protected override void OnPatternDataChanged(TableItemRefPositionInfoLineBaseProperties property)
        {
            // Position-line changes are mapped to this class's property set by name in the same
            // way.
            this.KC((TableItemRefShapeLineProperties)CCI.J(FOJ.J(typeof(TableItemRefShapeLineProperties).TypeHandle), property.ToString()));
        }

        private void KC(TableItemRefShapeLineProperties property)
        {
            // Every notification in this class ends here. NNR.J receives ceh and an argument array
            // holding this item and WWU.J of the property.
            NNR.J(this.ceh, new object[] { this, WWU.J(property) });
        }

        /// <summary>
        /// The default line values the line takes, kept as set.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.Tables.IDefaultShapeLineValues DefaultLineValues { get; set; }

        /// <summary>
        /// Whether the line is a seam, kept as set.
        /// </summary>
        public bool IsSeam { get; set; }

        /// <summary>
        /// The eyelet knitting ranges placed on the line.
        /// </summary>
        public System.Collections.Generic.IList<Lanvemex.Components.Data.PatternData.Tables.IKnittingRangePlacementData> EyeletKnittingRangePlacements { get; } = new System.Collections.Generic.List<Lanvemex.Components.Data.PatternData.Tables.IKnittingRangePlacementData>();

        /// <summary>
        /// Removes the eyelet knitting ranges placed on the line.
        /// </summary>
        public void RemoveEyeletKnittingRanges()
        {
            // The list is cleared in place. Since the property has no setter, every holder of the
            // list sees it empty afterwards.
            EyeletKnittingRangePlacements.Clear();
        }
    }
}
