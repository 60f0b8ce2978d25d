/*
 * STD presents a GTD entry together with a second ITableItemColorParameter as one read-only colour
 * parameter item. Every nullable property returns the entry's value when it has one and the
 * fallback's value otherwise, while the two non-nullable shortening flags come from the entry
 * alone. GetWriteable and CopyTo delegate to the entry and never consult the fallback. Save
 * instead copies the resolved values into a fresh GTD by reflection and saves that, so the stored
 * form carries the merged values, and Load always throws.
 */
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Lanvemex.Components.Data.PatternData.Processing
{
    sealed class STD : Lanvemex.Vision.Data.ItemDataBase, ITableItemColorParameter
    {
        /// <summary>
        /// The entry whose own values take precedence; it receives GetWriteable and CopyTo and is
        /// not changed by Save.
        /// </summary>
        private readonly GTD _item;
        /// <summary>
        /// Consulted only when the entry's value for a property is null; the constructor does not
        /// check it, so a null fallback throws a NullReferenceException on the first such read.
        /// </summary>
        private readonly ITableItemColorParameter _fallback;

        public STD(GTD item, ITableItemColorParameter fallback)
        {
            _item = item;
            _fallback = fallback;
        }

        public override TableKind Kind
        {
            get
            {
                // A fixed kind, independent of both the entry and the fallback.
                return TableKind.ColorParameter;
            }
        }

        public CombineYc? CombineYarnCarrier
        {
            get
            {
                // Each nullable property below follows this pattern: for example, if the entry's
                // value is null and the fallback gives 5, the result is 5; if the entry holds 0,
                // the result is 0, because HasValue is true for zero; if both are null, the result
                // is null.
                var result = _item.CombineYarnCarrier;
                // Only a missing value falls through; an entry value that equals a default, such
                // as 0 or false, still wins over the fallback.
                return !result.HasValue ? _fallback.CombineYarnCarrier : result;
            }
        }

        public SwingYc? SwingYarnCarrier
        {
            get
            {
                var result = _item.SwingYarnCarrier;
                return !result.HasValue ? _fallback.SwingYarnCarrier : result;
            }
        }

        public FirstKnittingDirection? FirstKnittingDirectionYarnCarrier
        {
            get
            {
                var result = _item.FirstKnittingDirectionYarnCarrier;
                return !result.HasValue ? _fallback.FirstKnittingDirectionYarnCarrier : result;
            }
        }

        public bool? OptimizedYarnCarrier
        {
            get
            {
                var result = _item.OptimizedYarnCarrier;
                return !result.HasValue ? _fallback.OptimizedYarnCarrier : result;
            }
        }

        public UnionKeyOrId? KnittingElementKnitIn
        {
            get
            {
                var result = _item.KnittingElementKnitIn;
                return !result.HasValue ? _fallback.KnittingElementKnitIn : result;
            }
        }

        public byte? KnittingElementKnitInRepetionWidth
        {
            get
            {
                var result = _item.KnittingElementKnitInRepetionWidth;
                return !result.HasValue ? _fallback.KnittingElementKnitInRepetionWidth : result;
            }
        }

        public byte? KnittingElementKnitInMoveRowOffset
        {
            get
            {
                var result = _item.KnittingElementKnitInMoveRowOffset;
                return !result.HasValue ? _fallback.KnittingElementKnitInMoveRowOffset : result;
            }
        }

        public byte? PriorityKnitIn
        {
            get
            {
                var result = _item.PriorityKnitIn;
                return !result.HasValue ? _fallback.PriorityKnitIn : result;
            }
        }

        public short? KnitInRowOffset
        {
            get
            {
                var result = _item.KnitInRowOffset;
                return !result.HasValue ? _fallback.KnitInRowOffset : result;
            }
        }

        public KnittingRowPlacement? KnitInRowPlacement
        {
            get
            {
                var result = _item.KnitInRowPlacement;
                return !result.HasValue ? _fallback.KnitInRowPlacement : result;
            }
        }

        public UnionKeyOrId? KnittingElementBindingColorFieldBegin
        {
            get
            {
                var result = _item.KnittingElementBindingColorFieldBegin;
                return !result.HasValue ? _fallback.KnittingElementBindingColorFieldBegin : result;
            }
        }

        public TypeBindingFieldBeginAndEnd? BindingFieldBegin
        {
            get
            {
                var result = _item.BindingFieldBegin;
                return !result.HasValue ? _fallback.BindingFieldBegin : result;
            }
        }

        public short? KnotColumnOffsetKnitIn
        {
            get
            {
                var result = _item.KnotColumnOffsetKnitIn;
                return !result.HasValue ? _fallback.KnotColumnOffsetKnitIn : result;
            }
        }

        public ushort? CountColumnsUsedForKnitIn
        {
            get
            {
                var result = _item.CountColumnsUsedForKnitIn;
                return !result.HasValue ? _fallback.CountColumnsUsedForKnitIn : result;
            }
        }

        public KnitOutDirection? DirectionKnitOut
        {
            get
            {
                var result = _item.DirectionKnitOut;
                return !result.HasValue ? _fallback.DirectionKnitOut : result;
            }
        }

        public short? KnitOutPosition
        {
            get
            {
                var result = _item.KnitOutPosition;
                return !result.HasValue ? _fallback.KnitOutPosition : result;
            }
        }

        public UnionKeyOrId? KnittingElementKnitOut
        {
            get
            {
                var result = _item.KnittingElementKnitOut;
                return !result.HasValue ? _fallback.KnittingElementKnitOut : result;
            }
        }

        public byte? KnittingElementKnitOutRepetionWidth
        {
            get
            {
                var result = _item.KnittingElementKnitOutRepetionWidth;
                return !result.HasValue ? _fallback.KnittingElementKnitOutRepetionWidth : result;
            }
        }

        public byte? KnittingElementKnitOutMoveRowOffset
        {
            get
            {
                var result = _item.KnittingElementKnitOutMoveRowOffset;
                return !result.HasValue ? _fallback.KnittingElementKnitOutMoveRowOffset : result;
            }
        }

        public byte? PriorityKnitOut
        {
            get
            {
                var result = _item.PriorityKnitOut;
                return !result.HasValue ? _fallback.PriorityKnitOut : result;
            }
        }

        public short? KnitOutRowOffset
        {
            get
            {
                var result = _item.KnitOutRowOffset;
                return !result.HasValue ? _fallback.KnitOutRowOffset : result;
            }
        }

        public KnittingRowPlacement? KnitOutRowPlacement
        {
            get
            {
                var result = _item.KnitOutRowPlacement;
                return !result.HasValue ? _fallback.KnitOutRowPlacement : result;
            }
        }

        public UnionKeyOrId? KnittingElementBindingColorFieldEnd
        {
            get
            {
                var result = _item.KnittingElementBindingColorFieldEnd;
                return !result.HasValue ? _fallback.KnittingElementBindingColorFieldEnd : result;
            }
        }

        public TypeBindingFieldBeginAndEnd? BindingFieldEnd
        {
            get
            {
                var result = _item.BindingFieldEnd;
                return !result.HasValue ? _fallback.BindingFieldEnd : result;
            }
        }

        public short? KnotColumnOffsetKnitOut
        {
            get
            {
                var result = _item.KnotColumnOffsetKnitOut;
                return !result.HasValue ? _fallback.KnotColumnOffsetKnitOut : result;
            }
        }

        public ushort? CountRowsNotUsedForKnitOut
        {
            get
            {
                var result = _item.CountRowsNotUsedForKnitOut;
                return !result.HasValue ? _fallback.CountRowsNotUsedForKnitOut : result;
            }
        }

        public BindingType? BindingLeft
        {
            get
            {
                var result = _item.BindingLeft;
                return !result.HasValue ? _fallback.BindingLeft : result;
            }
        }

        public BindingType? BindingRight
        {
            get
            {
                var result = _item.BindingRight;
                return !result.HasValue ? _fallback.BindingRight : result;
            }
        }

        public DirectionBinding? BindingDirectionLeft
        {
            get
            {
                var result = _item.BindingDirectionLeft;
                return !result.HasValue ? _fallback.BindingDirectionLeft : result;
            }
        }

        public DirectionBinding? BindingDirectionRight
        {
            get
            {
                var result = _item.BindingDirectionRight;
                return !result.HasValue ? _fallback.BindingDirectionRight : result;
            }
        }

        public UnionKeyOrId? KnittingElementBindingLeftSide
        {
            get
            {
                var result = _item.KnittingElementBindingLeftSide;
                return !result.HasValue ? _fallback.KnittingElementBindingLeftSide : result;
            }
        }

        public UnionKeyOrId? KnittingElementBindingRightSide
        {
            get
            {
                var result = _item.KnittingElementBindingRightSide;
                return !result.HasValue ? _fallback.KnittingElementBindingRightSide : result;
            }
        }

        public byte? StepBorderLeft
        {
            get
            {
                var result = _item.StepBorderLeft;
                return !result.HasValue ? _fallback.StepBorderLeft : result;
            }
        }

        public byte? StepBorderRight
        {
            get
            {
                var result = _item.StepBorderRight;
                return !result.HasValue ? _fallback.StepBorderRight : result;
            }
        }

        public UnionKeyOrId? KnittingElementBorderCorrectingLeft
        {
            get
            {
                var result = _item.KnittingElementBorderCorrectingLeft;
                return !result.HasValue ? _fallback.KnittingElementBorderCorrectingLeft : result;
            }
        }

        /// <summary>
        /// A plain bool has no unset state for a fallback check to detect, so this flag is read
        /// from the entry alone.
        /// </summary>
        public bool IsKnittingElementBorderCorrectingLeftShortening
        {
            get
            {
                return _item.IsKnittingElementBorderCorrectingLeftShortening;
            }
        }

        public UnionKeyOrId? KnittingElementBorderCorrectingRight
        {
            get
            {
                var result = _item.KnittingElementBorderCorrectingRight;
                return !result.HasValue ? _fallback.KnittingElementBorderCorrectingRight : result;
            }
        }

        public bool IsKnittingElementBorderCorrectingRightShortening
        {
            get
            {
                // As with the left flag, the fallback is never asked for this value.
                return _item.IsKnittingElementBorderCorrectingRightShortening;
            }
        }

        public Clamp? ClampSetting
        {
            get
            {
                var result = _item.ClampSetting;
                return !result.HasValue ? _fallback.ClampSetting : result;
            }
        }

        public ushort? ClampRowOffset
        {
            get
            {
                var result = _item.ClampRowOffset;
                return !result.HasValue ? _fallback.ClampRowOffset : result;
            }
        }

        public ClampOpen? ClampOpenSetting
        {
            get
            {
                var result = _item.ClampOpenSetting;
                return !result.HasValue ? _fallback.ClampOpenSetting : result;
            }
        }

        public ushort? ClampOpenRowOffset
        {
            get
            {
                var result = _item.ClampOpenRowOffset;
                return !result.HasValue ? _fallback.ClampOpenRowOffset : result;
            }
        }

        public BorderPos? BorderPosSetting
        {
            get
            {
                var result = _item.BorderPosSetting;
                return !result.HasValue ? _fallback.BorderPosSetting : result;
            }
        }

        public short? BorderPosNeedleOffset
        {
            get
            {
                var result = _item.BorderPosNeedleOffset;
                return !result.HasValue ? _fallback.BorderPosNeedleOffset : result;
            }
        }

        public YcInSystem? YarnCarrierInSystem
        {
            get
            {
                var result = _item.YarnCarrierInSystem;
                return !result.HasValue ? _fallback.YarnCarrierInSystem : result;
            }
        }

        public Multigauge? MultiGaugeSetting
        {
            get
            {
                var result = _item.MultiGaugeSetting;
                return !result.HasValue ? _fallback.MultiGaugeSetting : result;
            }
        }

        public Key16? YpiIndex
        {
            get
            {
                var result = _item.YpiIndex;
                return !result.HasValue ? _fallback.YpiIndex : result;
            }
        }

        public ITableItemColorParameterRw GetWriteable()
        {
            // The writable form comes from the entry, not from this view, so changes made through
            // it affect the entry's values, which this view then prefers over the fallback.
            return _item.GetWriteable();
        }

        public override void CopyTo(ITableItemBaseRw item)
        {
            // The fallback is not consulted here, so any value this view would take from the
            // fallback is not passed on by CopyTo; Save, by contrast, writes the resolved values.
            _item.CopyTo(item);
        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // The targetNode argument is not used; the data goes into a new element named after
            // the tag, and this view is passed as the item, so its fallback-resolved getters
            // supply the saved values.
            return pSave(this, schema, pGetXmlNode(EProcessingColIoTags.C_XPath));
        }

        public override bool Load(XElement node)
        {
            // Pass true so the exception carries the read-only message; the view cannot be loaded
            // back from XML.
            throw pGetInvalidCall(true);
        }

        /// <summary>The node names of the processing colour parameters' stored form.</summary>
        private enum EProcessingColIoTags
        {
            /// <summary>
            /// The member name becomes the element name through ToString in pGetXmlNode.
            /// </summary>
            C_XPath,
        }

        /// <summary>The node the view is saved into, named by its tag.</summary>
        private static XElement pGetXmlNode(EProcessingColIoTags tag)
        {
            // Enum ToString yields the member name, so C_XPath produces an empty C_XPath element,
            // and each call creates a new one.
            return new XElement(tag.ToString());
        }

        /// <summary>
        /// Saves a colour parameter item as an entry (GTD) holding the values the item reads, so a
        /// view saves its resolved values in the entry's stored form.
        /// </summary>
        private static XElement pSave(ITableItemColorParameter item, IStorageSchema schema, XElement targetNode)
        {
            // A fresh entry is built so that saving leaves the wrapped entry untouched and can
            // reuse GTD's own stored form.
            var entry = new GTD();
            // Key and Description are read through the item passed in, which for this view means
            // its own members rather than the wrapped entry's.
            entry.Key = item.Key;
            entry.Description = item.Description;
            // Type.GetProperties on an interface lists only the properties that interface itself
            // declares, so members it inherits from other interfaces are not visited.
            foreach (var property in typeof(ITableItemColorParameterRw).GetProperties())
            {
                // The value is matched by property name on the read interface; GetProperty on an
                // interface type also sees only that interface's own declared properties.
                var source = typeof(ITableItemColorParameter).GetProperty(property.Name);
                // A property is copied only if it has a setter, exists under the same name on the
                // read interface, and has exactly the same type; a byte? setter paired with a byte
                // getter, for instance, is skipped.
                if (property.CanWrite && source != null && source.PropertyType == property.PropertyType)
                {
                    // GetValue runs the item's getter, so for this view the fallback rule applies:
                    // if the entry's KnitInRowOffset is null and the fallback gives 3, the new
                    // entry receives 3.
                    property.SetValue(entry, source.GetValue(item));
                }
            }

            // The GTD writes itself into the node it is given here, and whatever it returns
            // becomes the result of the view's Save.
            return entry.Save(schema, targetNode);
        }

        /// <summary>The exception of a call the read-only view refuses (Load).</summary>
        private static Exception pGetInvalidCall(bool readOnly)
        {
            // Load calls this with true, so the exception it throws carries the read-only message.
            return new InvalidOperationException(readOnly ? "The colour parameter view with defaults is read-only." : "Invalid call.");
        }
    }
}
