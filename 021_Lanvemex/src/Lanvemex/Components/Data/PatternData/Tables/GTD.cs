/*
 * Holds one colour's knitting parameters as nullable values, where null means the value is not
 * set, and moves them between objects and XML. Each public property reads or writes one backing
 * field, and every write raises the change flag held in the base item's change info. Two boolean
 * properties instead test or store a fixed short-row key in the border-correcting fields. CopyTo
 * copies every field into another instance of this class, and GetWriteable returns the result of a
 * clone cast to the writable interface. Save writes each set field as an attribute, plus a child b
 * for the base item, and Load reads such an element back, accepting a short code or a long name
 * for each value.
 */
using System;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Table item holding the yarn carrier, knit-in, knit-out, binding, border,
    /// clamp and gauge parameters of a color.
    /// </summary>
    internal sealed class GTD : Lanvemex.Vision.Data.ItemDataBase, ITableItemColorParameter, ITableItemColorParameterRw
    {
        #region Fields

        /// <summary>
        /// Key text that the two shortening properties parse with Key16.TryParseGuidString on every
        /// get and on every set to true. A border-correcting field that equals the parsed key reads
        /// as shortening on. If this text ever failed to parse, those properties would throw an
        /// exception carrying Consts.ShortRowKeyNotUnionKeyOrId instead of answering.
        /// </summary>
        private const string ShortRowKeyValue = "11111111-1111-1111-1111-111111111111";

        /// <summary>
        /// Every parameter field below is a nullable value type, and null means not set. Save
        /// writes no attribute for a null field, and Load assigns a field only when its attribute
        /// is present and parses. CopyTo, Save, Load and the XmlKey enum each list all of these
        /// fields, so a field added here has to appear in all four, or it is lost on copy or on a
        /// save and load round trip.
        /// </summary>
        private CombineYc? combineYarnCarrier_;
        private SwingYc? swingYarnCarrier_;
        private FirstKnittingDirection? firstKnittingDirectionYarnCarrier_;
        private bool? optimizedYarnCarrier_;
        /// <summary>
        /// Element references are UnionKeyOrId values. Load fills them through
        /// Key16.TryParseGuidString, so the attribute text must parse as a key string for the value
        /// to be taken.
        /// </summary>
        private UnionKeyOrId? knittingElementKnitIn_;
        /// <summary>
        /// Held as a byte, so Load accepts 0 to 255. Text such as 256 or -1 is reported as an error
        /// and leaves the earlier value in place.
        /// </summary>
        private byte? knittingElementKnitInRepetionWidth_;
        private byte? knittingElementKnitInMoveRowOffset_;
        private byte? priorityKnitIn_;
        /// <summary>
        /// Held as a short, range -32768 to 32767, so a negative row offset such as -3 is a valid
        /// stored value.
        /// </summary>
        private short? knitInRowOffset_;
        private KnittingRowPlacement? knitInRowPlacement_;
        /// <summary>
        /// Exposed as KnittingElementBindingColorFieldBegin and saved under the
        /// knittingElementBindingColorFieldBegin key, although the field name drops the Binding
        /// part.
        /// </summary>
        private UnionKeyOrId? knittingElementColorFieldBegin_;
        private TypeBindingFieldBeginAndEnd? BindingFieldBegin_;
        private short? knotColumnOffsetKnitIn_;
        /// <summary>
        /// Held as a ushort, range 0 to 65535, so Load rejects a negative count such as -1.
        /// </summary>
        private ushort? countColumnsUsedForKnitIn_;
        /// <summary>
        /// Exposed as DirectionKnitOut and saved under the directionKnitOut key, although the field
        /// name ends in Column.
        /// </summary>
        private KnitOutDirection? DirectionKnitOutColumn_;
        private short? KnitOutPosition_;
        private UnionKeyOrId? knittingElementKnitOut_;
        private byte? knittingElementKnitOutRepetionWidth_;
        private byte? knittingElementKnitOutMoveRowOffset_;
        /// <summary>
        /// Exposed as PriorityKnitOut and saved under the priorityKnitOut key.
        /// </summary>
        private byte? knittingElementPriorityKnitOut_;
        private short? KnitOutRowOffset_;
        private KnittingRowPlacement? KnitOutRowPlacement_;
        /// <summary>
        /// Exposed as KnittingElementBindingColorFieldEnd and saved under the
        /// knittingElementBindingColorFieldEnd key.
        /// </summary>
        private UnionKeyOrId? knittingElementColorFieldEnd_;
        private TypeBindingFieldBeginAndEnd? BindingFieldEnd_;
        private short? knotColumnOffsetKnitOut_;
        private ushort? countRowsNotUsedForKnitOut_;
        /// <summary>
        /// These two fields are exposed as BindingLeft and BindingRight and saved under the
        /// bindingLeft and bindingRight keys.
        /// </summary>
        private BindingType? BindingRowLeftColumn_;
        private BindingType? BindingRowRightColumn_;
        /// <summary>
        /// These two fields are exposed as BindingDirectionLeft and BindingDirectionRight and saved
        /// under the bindingDirectionLeft and bindingDirectionRight keys.
        /// </summary>
        private DirectionBinding? knittingDirectionLeft_;
        private DirectionBinding? knittingDirectionRight_;
        private UnionKeyOrId? knittingElementBindingLeftSide_;
        private UnionKeyOrId? knittingElementBindingRightSide_;
        /// <summary>
        /// These two fields are exposed as StepBorderLeft and StepBorderRight and saved under the
        /// stepBorderLeft and stepBorderRight keys.
        /// </summary>
        private byte? borderStepLeft_;
        private byte? borderStepRight_;
        /// <summary>
        /// These fields hold either an element key or, once shortening is switched on through the
        /// matching shortening property, the key parsed from ShortRowKeyValue. Both kinds go
        /// through the same attribute in Save and Load, so only a comparison with that key tells
        /// them apart.
        /// </summary>
        private UnionKeyOrId? knittingElementborderCorrectingLeft_;
        private UnionKeyOrId? knittingElementborderCorrectingRight_;
        /// <summary>
        /// The clamp setting is mapped on read when Load meets the obsolete Clamp value; see the
        /// clampSetting case in Load.
        /// </summary>
        private Clamp? clampSetting_;
        private ushort? clampRowOffset_;
        private ClampOpen? clampOpenSetting_;
        private ushort? clampOpenRowOffset_;
        private BorderPos? borderPosSetting_;
        private short? borderPosNeedleOffset_;
        private YcInSystem? yarnCarrierInSystem_;
        private Multigauge? multiGaugeSetting_;
        /// <summary>
        /// This is the only field typed Key16 rather than UnionKeyOrId, and Load parses it with the
        /// Key16 overload of TryParseGuidString.
        /// </summary>
        private Key16? ypiIndex_;

        /// <summary>
        /// The item's name, which the colour parameter table gives its default items.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Whether the item counts as changed, and whether it uses the yarn map, kept as set.
        /// </summary>
        public bool IsDirty { get; set; }

        /// <summary>
        /// These three are plain auto properties. Setting them does not touch SaveErrorFlag, and
        /// none of CopyTo, Save or Load in this class reads or writes them.
        /// </summary>
        public bool UseYarnMap { get; set; }

        /// <summary>
        /// Marks the item's values as changed (its change info), as every setter does.
        /// </summary>
        private bool SaveErrorFlag
        {
            // Reads and writes IsValue on _changeInfo, a member of the base item. Nothing in this
            // class sets it back to false.
            get { return _changeInfo.IsValue; }
            set { _changeInfo.IsValue = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every parameter null, so Save on a new item writes no parameter attribute, only v
        /// and the child b.
        /// </summary>
        public GTD() { }

        #endregion

        #region Properties

        /// <summary>
        /// Identifies the item as belonging to the colour parameter table. Save also uses this name
        /// as the start of the exception text it throws for an unsupported schema version.
        /// </summary>
        public override TableKind Kind => TableKind.ColorParameter;

        #region ITableItemYarnCarrier

        // Yarn Carrier
        public CombineYc? CombineYarnCarrier {
            get { return combineYarnCarrier_; }
            // Every setter in this class follows this pattern. It stores the value, null included,
            // which clears the field, and then raises SaveErrorFlag, even when the new value
            // equals the old one.
            set {
                combineYarnCarrier_ = value;
                SaveErrorFlag = true;
            }
        }
        /// <summary>
        /// Saved under swingYarnCarrier or read from the short code t1. Load parses the text as a
        /// SwingYc name.
        /// </summary>
        public SwingYc? SwingYarnCarrier {
            get { return swingYarnCarrier_; }
            set {
                swingYarnCarrier_ = value;
                SaveErrorFlag = true;
            }
        }
        /// <summary>
        /// Saved under firstKnittingDirectionYarnCarrier or read from the short code t2.
        /// </summary>
        public FirstKnittingDirection? FirstKnittingDirectionYarnCarrier {
            get { return firstKnittingDirectionYarnCarrier_; }
            set {
                firstKnittingDirectionYarnCarrier_ = value;
                SaveErrorFlag = true;
            }
        }
        /// <summary>
        /// Nullable bool, so it has three states: true, false, or not set. Only the first two
        /// produce an attribute in Save.
        /// </summary>
        public bool? OptimizedYarnCarrier {
            get { return optimizedYarnCarrier_; }
            set {
                optimizedYarnCarrier_ = value;
                SaveErrorFlag = true;
            }
        }
        #endregion

        #region ITableItemKnittingElementKnitIn

        // Knitting Element Knit-In

        public UnionKeyOrId? KnittingElementKnitIn {
            // Saved under knittingElementKnitIn, short code t4. Clearing the property to null
            // removes the attribute from the next Save.
            get { return knittingElementKnitIn_; }
            set {
                knittingElementKnitIn_ = value;
                SaveErrorFlag = true;
            }
        }
        /// <summary>
        /// Saved under knittingElementKnitInRepetionWidth, short code n1. The spelling of the
        /// XmlKey member must match the attribute text, because Load matches names to members.
        /// </summary>
        public byte? KnittingElementKnitInRepetionWidth {
            get {
                return this.knittingElementKnitInRepetionWidth_;
            }
            set {
                knittingElementKnitInRepetionWidth_ = value;
                SaveErrorFlag = true;
            }
        }
        /// <summary>
        /// Saved under knittingElementKnitInMoveRowOffset, short code n2. Being a byte, it cannot
        /// hold a negative offset, unlike KnitInRowOffset.
        /// </summary>
        public byte? KnittingElementKnitInMoveRowOffset {
            get {
                return this.knittingElementKnitInMoveRowOffset_;
            }
            set {
                knittingElementKnitInMoveRowOffset_ = value;
                SaveErrorFlag = true;
            }
        }
        /// <summary>
        /// Saved under priorityKnitIn, short code t6, in the byte range 0 to 255.
        /// </summary>
        public byte? PriorityKnitIn {
            get { return priorityKnitIn_; }
            set {
                priorityKnitIn_ = value;
                SaveErrorFlag = true;
            }
        }
        /// <summary>
        /// Saved under knitInRowOffset, short code t7. This is a signed value, so Load takes text
        /// such as -5.
        /// </summary>
        public short? KnitInRowOffset {
            get { return knitInRowOffset_; }
            set {
                knitInRowOffset_ = value;
                SaveErrorFlag = true;
            }
        }
        /// <summary>
        /// Saved under knitInRowPlacement, short code t8, and parsed as a KnittingRowPlacement
        /// name.
        /// </summary>
        public KnittingRowPlacement? KnitInRowPlacement {
            get { return knitInRowPlacement_; }
            set {
                knitInRowPlacement_ = value;
                SaveErrorFlag = true;
            }
        }
        #endregion

        #region ITableItemKnittingRowBinding
        // Knitting Element Binding Color Field Start
        public UnionKeyOrId? KnittingElementBindingColorFieldBegin {
            // Reads and writes knittingElementColorFieldBegin_, whose attribute is
            // knittingElementBindingColorFieldBegin, short code t9.
            get { return knittingElementColorFieldBegin_; }
            set {
                knittingElementColorFieldBegin_ = value;
                SaveErrorFlag = true;
            }
        }
        /// <summary>
        /// Saved under BindingFieldBegin, short code s0. This key and BindingFieldEnd are the only
        /// keys here that start with a capital letter. Load ignores case for attribute names, so
        /// either casing is read.
        /// </summary>
        public TypeBindingFieldBeginAndEnd? BindingFieldBegin {
            get {
                return this.BindingFieldBegin_;
            }
            set {
                BindingFieldBegin_ = value;
                SaveErrorFlag = true;
            }
        }
        /// <summary>
        /// Saved under knotColumnOffsetKnitIn, short code s1. This is a signed column offset, so
        /// negative values are allowed.
        /// </summary>
        public short? KnotColumnOffsetKnitIn {
            get { return this.knotColumnOffsetKnitIn_; }
            set {
                this.knotColumnOffsetKnitIn_ = value;
                this.SaveErrorFlag = true;
            }
        }
        /// <summary>
        /// Saved under countColumnsUsedForKnitIn, short code t5, so its code sits between the
        /// knit-in element and priority codes rather than beside KnotColumnOffsetKnitIn.
        /// </summary>
        public ushort? CountColumnsUsedForKnitIn
        {
            get { return this.countColumnsUsedForKnitIn_; }
            set { this.countColumnsUsedForKnitIn_ = value; SaveErrorFlag = true; }
        }

        /// <summary>
        /// Reads and writes DirectionKnitOutColumn_. Load fills it from directionKnitOut or s2,
        /// parsed as a KnitOutDirection name.
        /// </summary>
        public KnitOutDirection? DirectionKnitOut {
            get {
                return this.DirectionKnitOutColumn_;
            }
            set {
                this.DirectionKnitOutColumn_ = value;
                SaveErrorFlag = true;
            }
        }
        /// <summary>
        /// Saved under knitOutPosition, short code s3. Held as a short, so positions from -32768 to
        /// 32767 are accepted.
        /// </summary>
        public short? KnitOutPosition {
            get {
                return this.KnitOutPosition_;
            }
            set {
                this.KnitOutPosition_ = value;
                SaveErrorFlag = true;
            }
        }

        // Knitting Element KnitOut
        public UnionKeyOrId? KnittingElementKnitOut {
            // Saved under knittingElementKnitOut, short code s4, and parsed the same way as the
            // knit-in element reference.
            get { return knittingElementKnitOut_; }
            set {
                knittingElementKnitOut_ = value;
                SaveErrorFlag = true;
            }
        }
        /// <summary>
        /// Saved under knittingElementKnitOutRepetionWidth, short code n3.
        /// </summary>
        public byte? KnittingElementKnitOutRepetionWidth {
            get {
                return this.knittingElementKnitOutRepetionWidth_;
            }
            set {
                knittingElementKnitOutRepetionWidth_ = value;
                SaveErrorFlag = true;
            }
        }
        /// <summary>
        /// Saved under knittingElementKnitOutMoveRowOffset, short code n4.
        /// </summary>
        public byte? KnittingElementKnitOutMoveRowOffset {
            get {
                return this.knittingElementKnitOutMoveRowOffset_;
            }
            set {
                knittingElementKnitOutMoveRowOffset_ = value;
                SaveErrorFlag = true;
            }
        }
        // KnitOut
        public byte? PriorityKnitOut {
            // The backing field is knittingElementPriorityKnitOut_, and the attribute is
            // priorityKnitOut, short code s5.
            get { return knittingElementPriorityKnitOut_; }
            set {
                knittingElementPriorityKnitOut_ = value;
                SaveErrorFlag = true;
            }
        }
        public short? KnitOutRowOffset {
            // Saved under knitOutRowOffset, short code s6. This is a signed value, like its
            // knit-in counterpart.
            get { return KnitOutRowOffset_; }
            set {
                KnitOutRowOffset_ = value;
                SaveErrorFlag = true;
            }
        }
        public KnittingRowPlacement? KnitOutRowPlacement {
            // Saved under knitOutRowPlacement, short code s7, and uses the same
            // KnittingRowPlacement enum as KnitInRowPlacement.
            get { return KnitOutRowPlacement_; }
            set {
                KnitOutRowPlacement_ = value;
                SaveErrorFlag = true;
            }
        }



        // Knitting Element Binding Color Field End
        public UnionKeyOrId? KnittingElementBindingColorFieldEnd
        {
            // Reads and writes knittingElementColorFieldEnd_. Load fills it from
            // knittingElementBindingColorFieldEnd or s8.
            get { return knittingElementColorFieldEnd_; }
            set
            {
                knittingElementColorFieldEnd_ = value;
                SaveErrorFlag = true;
            }
        }
        /// <summary>
        /// Saved under BindingFieldEnd, short code s9, and parsed as a TypeBindingFieldBeginAndEnd
        /// name, the same enum as BindingFieldBegin.
        /// </summary>
        public TypeBindingFieldBeginAndEnd? BindingFieldEnd
        {
            get
            {
                return this.BindingFieldEnd_;
            }
            set
            {
                BindingFieldEnd_ = value;
                SaveErrorFlag = true;
            }
        }
        /// <summary>
        /// Saved under knotColumnOffsetKnitOut, short code u0, and signed like the knit-in knot
        /// offset.
        /// </summary>
        public short? KnotColumnOffsetKnitOut
        {
            get { return this.knotColumnOffsetKnitOut_; }
            set
            {
                this.knotColumnOffsetKnitOut_ = value;
                this.SaveErrorFlag = true;
            }
        }
        /// <summary>
        /// Saved under countRowsNotUsedForKnitOut, short code u1. It counts rows, while the knit-in
        /// counterpart counts columns.
        /// </summary>
        public ushort? CountRowsNotUsedForKnitOut
        {
            get { return this.countRowsNotUsedForKnitOut_; }
            set { this.countRowsNotUsedForKnitOut_ = value; SaveErrorFlag = true; }
        }

        // Binding Left And Right
        public BindingType? BindingLeft
        {
            // Reads BindingRowLeftColumn_. Load fills it from bindingLeft or u2, parsed as a
            // BindingType name.
            get
            {
                return this.BindingRowLeftColumn_;
            }
            set
            {
                this.BindingRowLeftColumn_ = value;
                SaveErrorFlag = true;
            }
        }
        /// <summary>
        /// Reads BindingRowRightColumn_. Load fills it from bindingRight or u3.
        /// </summary>
        public BindingType? BindingRight
        {
            get
            {
                return this.BindingRowRightColumn_;
            }
            set
            {
                this.BindingRowRightColumn_ = value;
                SaveErrorFlag = true;
            }
        }
        /// <summary>
        /// Reads knittingDirectionLeft_. Load fills it from bindingDirectionLeft or u4, parsed as a
        /// DirectionBinding name.
        /// </summary>
        public DirectionBinding? BindingDirectionLeft
        {
            get
            {
                return this.knittingDirectionLeft_;
            }
            set
            {
                this.knittingDirectionLeft_ = value;
                SaveErrorFlag = true;
            }
        }
        /// <summary>
        /// Reads knittingDirectionRight_. Load fills it from bindingDirectionRight or u5.
        /// </summary>
        public DirectionBinding? BindingDirectionRight
        {
            get
            {
                return this.knittingDirectionRight_;
            }
            set
            {
                this.knittingDirectionRight_ = value;
                SaveErrorFlag = true;
            }
        }
        /// <summary>
        /// Saved under knittingElementBindingLeftSide, short code u6, as an element key.
        /// </summary>
        public UnionKeyOrId? KnittingElementBindingLeftSide
        {
            get { return this.knittingElementBindingLeftSide_; }
            set
            {
                this.knittingElementBindingLeftSide_ = value;
                this.SaveErrorFlag = true;
            }
        }
        /// <summary>
        /// Saved under knittingElementBindingRightSide, short code u7.
        /// </summary>
        public UnionKeyOrId? KnittingElementBindingRightSide
        {
            get { return this.knittingElementBindingRightSide_; }
            set
            {
                this.knittingElementBindingRightSide_ = value;
                this.SaveErrorFlag = true;
            }
        }
        /// <summary>
        /// Reads borderStepLeft_, saved under stepBorderLeft, short code u8, in the byte range 0 to
        /// 255.
        /// </summary>
        public byte? StepBorderLeft
        {
            get { return this.borderStepLeft_; }
            set { this.borderStepLeft_ = value; SaveErrorFlag = true; }
        }
        /// <summary>
        /// Reads borderStepRight_, saved under stepBorderRight, short code u9.
        /// </summary>
        public byte? StepBorderRight
        {
            get { return this.borderStepRight_; }
            set { this.borderStepRight_ = value; SaveErrorFlag = true; }
        }
        /// <summary>
        /// This is the raw view of the left border-correcting field. It returns and accepts any
        /// key, the short-row key included, while IsKnittingElementBorderCorrectingLeftShortening
        /// interprets the same field.
        /// </summary>
        public UnionKeyOrId? KnittingElementBorderCorrectingLeft
        {
            get { return this.knittingElementborderCorrectingLeft_; }
            set { this.knittingElementborderCorrectingLeft_ = value; SaveErrorFlag = true; }
        }
        /// <summary>
        /// This is a view derived from knittingElementborderCorrectingLeft_, not a stored flag. It
        /// is true only when that field holds the key parsed from ShortRowKeyValue. Setting it
        /// overwrites the field, so any element key held there before is lost.
        /// </summary>
        public bool IsKnittingElementBorderCorrectingLeftShortening
        {
            get
            {
                // The key is parsed again on every get. A failed parse throws before the field is
                // even looked at.
                if (!Key16.TryParseGuidString(ShortRowKeyValue, out UnionKeyOrId keyValue)) { throw new System.Exception(Consts.ShortRowKeyNotUnionKeyOrId); }
                UnionKeyOrId? colKey = this.knittingElementborderCorrectingLeft_;
                UnionKeyOrId parsedKey = keyValue;
                // An unset field reads as false.
                if (!colKey.HasValue) { return false; }
                // Compares the stored key with the parsed one through Equals, so any other key,
                // such as a real element reference, gives false.
                if ((colKey ?? default(UnionKeyOrId)).Equals(parsedKey))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            // Assigning false stores Key16.Empty rather than null. HasValue is then true, so Save
            // writes the knittingElementBorderCorrectingLeft attribute even when shortening is
            // off.
            set
            {
                UnionKeyOrId keyValue = Key16.Empty.Key;
                if (value)
                {
                    // Setting true uses the same parse as the getter, so a later get compares
                    // equal and returns true. A failed parse throws before the assignment below,
                    // which leaves the field as it was.
                    if (!Key16.TryParseGuidString(ShortRowKeyValue, out keyValue)) { throw new System.Exception(Consts.ShortRowKeyNotUnionKeyOrId); }
                }

                // This setter always stores a key. To clear the field to null,
                // KnittingElementBorderCorrectingLeft has to be assigned null instead.
                this.knittingElementborderCorrectingLeft_ = new UnionKeyOrId?(keyValue);
                SaveErrorFlag = true;
            }
        }
        /// <summary>
        /// This is the raw view of the right border-correcting field, saved under
        /// knittingElementBorderCorrectingRight, short code m1.
        /// </summary>
        public UnionKeyOrId? KnittingElementBorderCorrectingRight
        {
            get { return this.knittingElementborderCorrectingRight_; }
            set { this.knittingElementborderCorrectingRight_ = value; SaveErrorFlag = true; }
        }
        /// <summary>
        /// This is the right-hand twin of the left shortening property and works on
        /// knittingElementborderCorrectingRight_ in exactly the same way, so changes to one usually
        /// belong in both.
        /// </summary>
        public bool IsKnittingElementBorderCorrectingRightShortening
        {
            get
            {
                // This parse runs on every read, so the constant's format is checked each time the
                // property is asked.
                if (!Key16.TryParseGuidString(ShortRowKeyValue, out UnionKeyOrId keyValue)) { throw new System.Exception(Consts.ShortRowKeyNotUnionKeyOrId); }
                UnionKeyOrId? colKey = this.knittingElementborderCorrectingRight_;
                UnionKeyOrId parsedKey = keyValue;
                // Without a stored key there is nothing to compare, so the answer is false.
                if (!colKey.HasValue) { return false; }
                if ((colKey ?? default(UnionKeyOrId)).Equals(parsedKey))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            // Assigning false stores Key16.Empty, not null. The attribute is therefore still saved,
            // and the getter still returns false for it.
            set
            {
                UnionKeyOrId keyValue = Key16.Empty.Key;
                if (value)
                {
                    // Only true needs the parse, and a failure throws here, before the field below
                    // is written.
                    if (!Key16.TryParseGuidString(ShortRowKeyValue, out keyValue)) { throw new System.Exception(Consts.ShortRowKeyNotUnionKeyOrId); }
                }

                // The value stored is never null, so switching shortening off still leaves a key
                // in the field for CopyTo and Save to carry along.
                this.knittingElementborderCorrectingRight_ = new UnionKeyOrId?(keyValue);
                SaveErrorFlag = true;
            }
        }

        /// <summary>
        /// This setter stores any Clamp value, the obsolete one included. Only Load maps that value
        /// on read.
        /// </summary>
        public Clamp? ClampSetting
        {
            get { return this.clampSetting_; }
            set { this.clampSetting_ = value; SaveErrorFlag = true; }
        }
        /// <summary>
        /// Unsigned 16-bit, so the clamp row offset cannot be negative, unlike the knit-in and
        /// knit-out row offsets.
        /// </summary>
        public ushort? ClampRowOffset
        {
            get { return this.clampRowOffset_; }
            set { this.clampRowOffset_ = value; SaveErrorFlag = true; }
        }
        /// <summary>
        /// Saved under clampOpenSetting, short code m4, and parsed as a ClampOpen name.
        /// </summary>
        public ClampOpen? ClampOpenSetting
        {
            get { return this.clampOpenSetting_; }
            set { this.clampOpenSetting_ = value; SaveErrorFlag = true; }
        }
        /// <summary>
        /// Unsigned like ClampRowOffset, saved under clampOpenRowOffset, short code m5.
        /// </summary>
        public ushort? ClampOpenRowOffset
        {
            get { return this.clampOpenRowOffset_; }
            set { this.clampOpenRowOffset_ = value; SaveErrorFlag = true; }
        }
        /// <summary>
        /// Saved under borderPosSetting, short code m6, and parsed as a BorderPos name.
        /// </summary>
        public BorderPos? BorderPosSetting
        {
            get { return this.borderPosSetting_; }
            set { this.borderPosSetting_ = value; SaveErrorFlag = true; }
        }
        /// <summary>
        /// This is a signed needle offset, range -32768 to 32767, saved under
        /// borderPosNeedleOffset, short code m7.
        /// </summary>
        public short? BorderPosNeedleOffset
        {
            get { return this.borderPosNeedleOffset_; }
            set { this.borderPosNeedleOffset_ = value; SaveErrorFlag = true; }
        }
        /// <summary>
        /// Saved under yarnCarrierInSystem, short code m8, and parsed as a YcInSystem name.
        /// </summary>
        public YcInSystem? YarnCarrierInSystem
        {
            get { return this.yarnCarrierInSystem_; }
            set { this.yarnCarrierInSystem_ = value; SaveErrorFlag = true; }
        }
        /// <summary>
        /// Saved under multiGaugeSetting, short code m9, and parsed as a Multigauge name.
        /// </summary>
        public Multigauge? MultiGaugeSetting
        {
            get { return this.multiGaugeSetting_; }
            set { this.multiGaugeSetting_ = value; SaveErrorFlag = true; }
        }

        /// <summary>
        /// Typed Key16, unlike the UnionKeyOrId element references. It is saved under ypiIndex,
        /// short code n0.
        /// </summary>
        public Key16? YpiIndex
        {
            get { return this.ypiIndex_; }
            set
            {
                this.ypiIndex_ = value;
                SaveErrorFlag = true;
            }
        }
        #endregion

        #endregion

        #region Methods

        #region ITableItemColorParameter

        /// <summary>
        /// Casts the result of LanvemexClone to the writable interface. A result that does not
        /// implement it makes the cast throw InvalidCastException, and a null result comes back as
        /// null.
        /// </summary>
        public ITableItemColorParameterRw GetWriteable()
        {
            return (ITableItemColorParameterRw)this.LanvemexClone();
        }
        #endregion

        #region ITableItemColorParameter

        /// <summary>
        /// Copies a item to item passed as parameter
        /// Use GetWritable firsts to generate a item if you don´t know its Kind
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public override void CopyTo(ITableItemBaseRw item)
        {
            // The target must be a GTD. Any other ITableItemBaseRw, and null, falls to the else
            // branch and throws.
            var copy = item as GTD;
            if (copy != null)
            {
                // Copy base class
                base.CopyTo(item);
                // Yarn Carrier
                copy.combineYarnCarrier_ = combineYarnCarrier_;
                // Fields are assigned directly, so these lines do not raise the target's
                // SaveErrorFlag. The values are nullable structs, copied as values.
                copy.swingYarnCarrier_ = swingYarnCarrier_;
                copy.firstKnittingDirectionYarnCarrier_ = firstKnittingDirectionYarnCarrier_;
                copy.optimizedYarnCarrier_ = optimizedYarnCarrier_;
                // Knitting Element KnitIn and colors
                copy.knittingElementKnitIn_ = knittingElementKnitIn_;
                copy.knittingElementKnitInRepetionWidth_ = this.knittingElementKnitInRepetionWidth_;
                copy.knittingElementKnitInMoveRowOffset_ = this.knittingElementKnitInMoveRowOffset_;
                copy.priorityKnitIn_ = priorityKnitIn_;
                copy.knitInRowOffset_ = knitInRowOffset_;
                copy.knitInRowPlacement_ = knitInRowPlacement_;
                copy.knittingElementColorFieldBegin_ = knittingElementColorFieldBegin_;
                // Goes through the setter rather than the field, so this line and the
                // BindingFieldEnd line do raise the target's SaveErrorFlag.
                copy.BindingFieldBegin = this.BindingFieldBegin;
                copy.knotColumnOffsetKnitIn_ = this.knotColumnOffsetKnitIn_;
                copy.countColumnsUsedForKnitIn_ = this.countColumnsUsedForKnitIn_;
                copy.DirectionKnitOutColumn_ = this.DirectionKnitOutColumn_;
                copy.KnitOutPosition_ = this.KnitOutPosition_;
                // Knitting Element KnitOut and colors
                copy.knittingElementKnitOut_ = knittingElementKnitOut_;
                copy.knittingElementKnitOutRepetionWidth_ = this.knittingElementKnitOutRepetionWidth_;
                copy.knittingElementKnitOutMoveRowOffset_ = this.knittingElementKnitOutMoveRowOffset_;
                copy.knittingElementPriorityKnitOut_ = knittingElementPriorityKnitOut_;
                copy.KnitOutRowOffset_ = KnitOutRowOffset_;
                copy.KnitOutRowPlacement_ = KnitOutRowPlacement_;
                copy.knittingElementColorFieldEnd_ = knittingElementColorFieldEnd_;
                copy.BindingFieldEnd = this.BindingFieldEnd;
                copy.knotColumnOffsetKnitOut_ = this.knotColumnOffsetKnitOut_;
                copy.countRowsNotUsedForKnitOut_ = this.countRowsNotUsedForKnitOut_;
                // Binding Left And Right
                copy.BindingRowLeftColumn_ = this.BindingRowLeftColumn_;
                copy.BindingRowRightColumn_ = this.BindingRowRightColumn_;
                copy.knittingDirectionLeft_ = this.knittingDirectionLeft_;
                copy.knittingDirectionRight_ = this.knittingDirectionRight_;
                copy.knittingElementBindingLeftSide_ = this.knittingElementBindingLeftSide_;
                copy.knittingElementBindingRightSide_ = this.knittingElementBindingRightSide_;
                copy.borderStepLeft_ = borderStepLeft_;
                copy.borderStepRight_ = borderStepRight_;
                // The border-correcting keys are copied exactly as stored, so shortening that is
                // on in the source is also on in the copy.
                copy.knittingElementborderCorrectingLeft_ = this.knittingElementborderCorrectingLeft_;
                copy.knittingElementborderCorrectingRight_ = this.knittingElementborderCorrectingRight_;
                copy.clampSetting_ = this.clampSetting_;
                copy.clampRowOffset_ = this.clampRowOffset_;
                copy.clampOpenSetting_ = this.clampOpenSetting_;
                copy.clampOpenRowOffset_ = this.clampOpenRowOffset_;
                copy.borderPosSetting_ = this.borderPosSetting_;
                copy.borderPosNeedleOffset_ = this.borderPosNeedleOffset_;
                copy.yarnCarrierInSystem_ = this.yarnCarrierInSystem_;
                copy.multiGaugeSetting_ = this.multiGaugeSetting_;
                // This is the last of the 45 parameter fields. Name, IsDirty and UseYarnMap are
                // not assigned in this method.
                copy.ypiIndex_ = this.ypiIndex_;

            }
            else
            {
                // The message comes from Consts.ItemCanNotCopiedNotITableItemColor. Nothing has
                // been copied at this point, not even the base part.
                throw new System.Exception(
                    Consts.ItemCanNotCopiedNotITableItemColor);
            }
        }
        #endregion

        #region IDataContract

        /// <summary>
        /// Writes into the caller's element and returns it, so the caller chooses the element name.
        /// When the schema asks for version 0 it writes nothing and returns null.
        /// </summary>
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // The version for the default data model, as reported by the schema, selects the whole
            // path below.
            int version = schema.GetVersion(XmlVersionDataModel.Default);

            if (version != (int)SchemaVersions.SchemaV0)
            {
                // The version is written first, so even when an unsupported version throws below,
                // targetNode already carries v.
                targetNode.Attribute(XmlKey.v, version);

                // Only version 1 has a layout. Each attribute is written only for a field with a
                // value, so on the next Load a null field and an absent attribute mean the same
                // thing.
                if (version == (int)SchemaVersions.SchemaV1)
                {
                    #region Saving of Values
                    // Yarn Carrier
                    if (this.combineYarnCarrier_.HasValue) { targetNode.Attribute(XmlKey.combineYarnCarrier, this.combineYarnCarrier_); }
                    if (this.swingYarnCarrier_.HasValue) { targetNode.Attribute(XmlKey.swingYarnCarrier, this.swingYarnCarrier_); }
                    if (this.firstKnittingDirectionYarnCarrier_.HasValue) { targetNode.Attribute(XmlKey.firstKnittingDirectionYarnCarrier, this.firstKnittingDirectionYarnCarrier_); }
                    if (this.optimizedYarnCarrier_.HasValue) { targetNode.Attribute(XmlKey.optimizedYarnCarrier, this.optimizedYarnCarrier_); }

                    // Knitting Element KnitIn and colors
                    if (this.knittingElementKnitIn_.HasValue) { targetNode.Attribute(XmlKey.knittingElementKnitIn, this.knittingElementKnitIn_); }
                    if (this.countColumnsUsedForKnitIn_.HasValue) { targetNode.Attribute(XmlKey.countColumnsUsedForKnitIn, this.countColumnsUsedForKnitIn_); }
                    if (this.priorityKnitIn_.HasValue) { targetNode.Attribute(XmlKey.priorityKnitIn, this.priorityKnitIn_); }
                    if (this.knitInRowOffset_.HasValue) { targetNode.Attribute(XmlKey.knitInRowOffset, this.knitInRowOffset_); }
                    if (this.knitInRowPlacement_.HasValue) { targetNode.Attribute(XmlKey.knitInRowPlacement, this.knitInRowPlacement_); }
                    if (this.knittingElementColorFieldBegin_.HasValue) { targetNode.Attribute(XmlKey.knittingElementBindingColorFieldBegin, this.knittingElementColorFieldBegin_); }
                    // The test reads the property but the write uses the field. The getter returns
                    // that field unchanged, so both refer to the same value. BindingFieldEnd below
                    // does the same.
                    var bindingBegin = this.BindingFieldBegin;
                    if (bindingBegin.HasValue) { targetNode.Attribute(XmlKey.BindingFieldBegin, this.BindingFieldBegin_); }
                    if (this.knotColumnOffsetKnitIn_.HasValue) { targetNode.Attribute(XmlKey.knotColumnOffsetKnitIn, this.knotColumnOffsetKnitIn_); }
                    if (this.DirectionKnitOutColumn_.HasValue) { targetNode.Attribute(XmlKey.directionKnitOut, this.DirectionKnitOutColumn_); }
                    if (this.KnitOutPosition_.HasValue) { targetNode.Attribute(XmlKey.knitOutPosition, this.KnitOutPosition_); }
                    if (this.knittingElementKnitOut_.HasValue) { targetNode.Attribute(XmlKey.knittingElementKnitOut, this.knittingElementKnitOut_); }
                    if (this.knittingElementPriorityKnitOut_.HasValue) { targetNode.Attribute(XmlKey.priorityKnitOut, this.knittingElementPriorityKnitOut_); }
                    if (this.KnitOutRowOffset_.HasValue) { targetNode.Attribute(XmlKey.knitOutRowOffset, this.KnitOutRowOffset_); }
                    if (this.KnitOutRowPlacement_.HasValue) { targetNode.Attribute(XmlKey.knitOutRowPlacement, this.KnitOutRowPlacement_); }
                    if (this.knittingElementColorFieldEnd_.HasValue) { targetNode.Attribute(XmlKey.knittingElementBindingColorFieldEnd, this.knittingElementColorFieldEnd_); }
                    var bindingEnd = this.BindingFieldEnd;
                    if (bindingEnd.HasValue) { targetNode.Attribute(XmlKey.BindingFieldEnd, this.BindingFieldEnd_); }
                    if (this.knotColumnOffsetKnitOut_.HasValue) { targetNode.Attribute(XmlKey.knotColumnOffsetKnitOut, this.knotColumnOffsetKnitOut_); }
                    if (this.countRowsNotUsedForKnitOut_.HasValue) { targetNode.Attribute(XmlKey.countRowsNotUsedForKnitOut, this.countRowsNotUsedForKnitOut_); }
                    // Binding Left And Right
                    if (this.BindingRowLeftColumn_.HasValue) { targetNode.Attribute(XmlKey.bindingLeft, this.BindingRowLeftColumn_); }
                    if (this.BindingRowRightColumn_.HasValue) { targetNode.Attribute(XmlKey.bindingRight, this.BindingRowRightColumn_); }
                    if (this.knittingDirectionLeft_.HasValue) { targetNode.Attribute(XmlKey.bindingDirectionLeft, this.knittingDirectionLeft_); }
                    if (this.knittingDirectionRight_.HasValue) { targetNode.Attribute(XmlKey.bindingDirectionRight, this.knittingDirectionRight_); }
                    if (this.knittingElementBindingLeftSide_.HasValue) { targetNode.Attribute(XmlKey.knittingElementBindingLeftSide, this.knittingElementBindingLeftSide_); }
                    if (this.knittingElementBindingRightSide_.HasValue) { targetNode.Attribute(XmlKey.knittingElementBindingRightSide, this.knittingElementBindingRightSide_); }
                    if (this.borderStepLeft_.HasValue) { targetNode.Attribute(XmlKey.stepBorderLeft, this.borderStepLeft_); }
                    if (this.borderStepRight_.HasValue) { targetNode.Attribute(XmlKey.stepBorderRight, this.borderStepRight_); }
                    // The border-correcting keys are written as stored: an element key, the
                    // short-row key, or the Key16.Empty key that switching shortening off leaves
                    // behind.
                    if (this.knittingElementborderCorrectingLeft_.HasValue) { targetNode.Attribute(XmlKey.knittingElementBorderCorrectingLeft, this.knittingElementborderCorrectingLeft_); }
                    if (this.knittingElementborderCorrectingRight_.HasValue) { targetNode.Attribute(XmlKey.knittingElementBorderCorrectingRight, this.knittingElementborderCorrectingRight_); }
                    if (this.clampSetting_.HasValue) { targetNode.Attribute(XmlKey.clampSetting, this.clampSetting_); }
                    if (this.clampRowOffset_.HasValue) { targetNode.Attribute(XmlKey.clampRowOffset, this.clampRowOffset_); }
                    if (this.clampOpenSetting_.HasValue) { targetNode.Attribute(XmlKey.clampOpenSetting, this.clampOpenSetting_); }
                    if (this.clampOpenRowOffset_.HasValue) { targetNode.Attribute(XmlKey.clampOpenRowOffset, this.clampOpenRowOffset_); }
                    if (this.borderPosSetting_.HasValue) { targetNode.Attribute(XmlKey.borderPosSetting, this.borderPosSetting_); }
                    if (this.borderPosNeedleOffset_.HasValue) { targetNode.Attribute(XmlKey.borderPosNeedleOffset, this.borderPosNeedleOffset_); }
                    if (this.yarnCarrierInSystem_.HasValue) { targetNode.Attribute(XmlKey.yarnCarrierInSystem, this.yarnCarrierInSystem_); }
                    if (this.multiGaugeSetting_.HasValue) { targetNode.Attribute(XmlKey.multiGaugeSetting, this.multiGaugeSetting_); }
                    // The four repetition-width and move-row-offset values come last, matching
                    // their n1 to n4 place in XmlKey. Load does not depend on attribute order.
                    if (this.ypiIndex_.HasValue) { targetNode.Attribute(XmlKey.ypiIndex, this.ypiIndex_); }
                    if (this.knittingElementKnitInRepetionWidth_.HasValue) { targetNode.Attribute(XmlKey.knittingElementKnitInRepetionWidth, this.knittingElementKnitInRepetionWidth_); }
                    if (this.knittingElementKnitInMoveRowOffset_.HasValue) { targetNode.Attribute(XmlKey.knittingElementKnitInMoveRowOffset, this.knittingElementKnitInMoveRowOffset_); }
                    if (this.knittingElementKnitOutRepetionWidth_.HasValue) { targetNode.Attribute(XmlKey.knittingElementKnitOutRepetionWidth, this.knittingElementKnitOutRepetionWidth_); }
                    if (this.knittingElementKnitOutMoveRowOffset_.HasValue) { targetNode.Attribute(XmlKey.knittingElementKnitOutMoveRowOffset, this.knittingElementKnitOutMoveRowOffset_); }
                    #endregion

                }
                else
                {
                    // Any version other than 0 and 1 ends here. The exception text is the table
                    // kind, a colon and the number, for example ColorParameter : 2 for version 2.
                    throw new System.Exception(
                        this.Kind.ToString() +
                        " : " +
                        version);
                }
                // The hook children go into a child element named b after the attributes. Load
                // reads them back through base.Load.
                targetNode.Add(base.Save(schema, new XElement(XmlKey.b.ToString())));
                // Returns the same element it was given, now holding the attributes and the b
                // child.
                return targetNode;
            }
            else
            {
                // Version 0 produces no element at all, and the caller receives null.
                return null;
            }
        }
        #endregion

        #region IDataContract

        /// <summary>
        /// Reads an element in the form Save writes. The result is false when the v attribute is
        /// missing or not an integer, when the version is not 1, or when base.Load rejects the b
        /// child. A bad value, an unknown attribute or an unknown child is only reported, and
        /// loading carries on.
        /// </summary>
        public override bool Load(XElement node)
        {
            int version;
            // The version is looked up under the name v, the text of XmlKey.v.
            XAttribute versionAttribute = node.Attribute(XmlKey.v.ToString());

            // Both conditions must hold. A value such as 1.0 fails int.TryParse and leads to the
            // else branch.
            if (versionAttribute != null && int.TryParse(versionAttribute.Value, out version))
            {
                switch (version)
                {
                    // Fields are only assigned, never cleared, so loading into an item that
                    // already holds values keeps any value whose attribute is absent from the XML.
                    case (int)SchemaVersions.SchemaV1:
                        var atts = node.Attributes();
                        foreach (var att in atts)
                        {
                            // Attribute names are matched to XmlKey members ignoring case, so
                            // knitinrowoffset and KnitInRowOffset both select knitInRowOffset. A
                            // name that is not a member, such as a namespace declaration, reaches
                            // the else warning.
                            if (Enum.TryParse(att.Name.LocalName, true, out XmlKey type))
                            {
                                switch (type)
                                {
                                    #region Initialisation of all variables to store values
                                    // Every value has two accepted names, a short code such as t0
                                    // and the long name. If both appear on one element, the one
                                    // later in attribute order wins, because each case simply
                                    // overwrites the field.
                                    case XmlKey.t0:
                                    case XmlKey.combineYarnCarrier:
                                        // Enum values are parsed with letter case respected.
                                        // Enum.TryParse also accepts a numeric string, including a
                                        // number that no member defines.
                                        if (Enum.TryParse(att.Value, out Lanvemex.Components.Data.PatternData.Tables.CombineYc combineYarnCarrier))
                                        {
                                            this.combineYarnCarrier_ = combineYarnCarrier;
                                        }
                                        else
                                        {
                                            // A value that fails to parse is reported with the
                                            // attribute's XmlKey and ErrorType.E. The field keeps
                                            // its earlier value and the loop goes on, so Load can
                                            // still return true.
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.t1:
                                    case XmlKey.swingYarnCarrier:
                                        if (Enum.TryParse(att.Value, out Lanvemex.Components.Data.PatternData.Tables.SwingYc swingYarnCarrier))
                                        {
                                            this.swingYarnCarrier_ = swingYarnCarrier;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.t2:
                                    case XmlKey.firstKnittingDirectionYarnCarrier:
                                        if (Enum.TryParse(att.Value, out Lanvemex.Components.Data.PatternData.Tables.FirstKnittingDirection firstKnittingDirectionYarnCarrier))
                                        {
                                            this.firstKnittingDirectionYarnCarrier_ = firstKnittingDirectionYarnCarrier;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.t3:
                                    case XmlKey.optimizedYarnCarrier:
                                        // bool.TryParse accepts True or False in any letter case,
                                        // with surrounding white space allowed.
                                        if (bool.TryParse(att.Value, out bool optimizedYarnCarrier))
                                        {
                                            this.optimizedYarnCarrier_ = optimizedYarnCarrier;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.t4:
                                    case XmlKey.knittingElementKnitIn:
                                        // Element references go through Key16.TryParseGuidString
                                        // into a UnionKeyOrId, as do all the other element keys
                                        // below.
                                        if (Key16.TryParseGuidString(att.Value, out UnionKeyOrId knittingElementKnitIn))
                                        {
                                            this.knittingElementKnitIn_ = knittingElementKnitIn;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.t5:
                                    case XmlKey.countColumnsUsedForKnitIn:
                                        // Parsed as a ushort, so text such as -1 or 70000 fails
                                        // and is reported.
                                        if (ushort.TryParse(att.Value, out ushort countColumnsUsedForKnitIn))
                                        {
                                            this.countColumnsUsedForKnitIn_ = countColumnsUsedForKnitIn;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.t6:
                                    case XmlKey.priorityKnitIn:
                                        // Parsed as a byte: 0 to 255 parse and 256 fails.
                                        if (byte.TryParse(att.Value, out byte priorityKnitIn))
                                        {
                                            this.priorityKnitIn_ = priorityKnitIn;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.t7:
                                    case XmlKey.knitInRowOffset:
                                        // Parsed as a short from -32768 to 32767, so a negative
                                        // offset such as -2 is taken.
                                        if (short.TryParse(att.Value, out short knitInRowOffset))
                                        {
                                            this.knitInRowOffset_ = knitInRowOffset;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.t8:
                                    case XmlKey.knitInRowPlacement:
                                        if (Enum.TryParse(att.Value, out Lanvemex.Components.Data.PatternData.Tables.KnittingRowPlacement knitInRowPlacement))
                                        {
                                            this.knitInRowPlacement_ = knitInRowPlacement;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.t9:
                                    case XmlKey.knittingElementBindingColorFieldBegin:
                                        if (Key16.TryParseGuidString(att.Value, out UnionKeyOrId knittingElementBindingColorFieldBegin))
                                        {
                                            this.knittingElementColorFieldBegin_ = knittingElementBindingColorFieldBegin;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.s0:
                                    case XmlKey.BindingFieldBegin:
                                        // The value is stored in BindingFieldBegin_ directly, not
                                        // through the property. Like every case here, loading
                                        // therefore does not raise SaveErrorFlag.
                                        if (Enum.TryParse(att.Value, out TypeBindingFieldBeginAndEnd knittingElementBindingColorBegin))
                                        {
                                            this.BindingFieldBegin_ = knittingElementBindingColorBegin;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.s1:
                                    case XmlKey.knotColumnOffsetKnitIn:
                                        if (short.TryParse(att.Value, out short knotColumnOffsetKnitIn))
                                        {
                                            this.knotColumnOffsetKnitIn_ = knotColumnOffsetKnitIn;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.s2:
                                    case XmlKey.directionKnitOut:
                                        // The saved key directionKnitOut and its code s2 fill the
                                        // field DirectionKnitOutColumn_, read through the property
                                        // DirectionKnitOut.
                                        if (Enum.TryParse(att.Value, out KnitOutDirection directionKnitOut))
                                        {
                                            this.DirectionKnitOutColumn_ = directionKnitOut;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.s3:
                                    case XmlKey.knitOutPosition:
                                        if (short.TryParse(att.Value, out short knitOutPosition))
                                        {
                                            this.KnitOutPosition_ = knitOutPosition;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.s4:
                                    case XmlKey.knittingElementKnitOut:
                                        if (Key16.TryParseGuidString(att.Value, out UnionKeyOrId knittingElementKnitOut))
                                        {
                                            this.knittingElementKnitOut_ = knittingElementKnitOut;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.s5:
                                    case XmlKey.priorityKnitOut:
                                        if (byte.TryParse(att.Value, out byte priorityKnitOut))
                                        {
                                            // The priorityKnitOut text fills
                                            // knittingElementPriorityKnitOut_, which the property
                                            // PriorityKnitOut exposes.
                                            this.knittingElementPriorityKnitOut_ = priorityKnitOut;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.s6:
                                    case XmlKey.knitOutRowOffset:
                                        if (short.TryParse(att.Value, out short knitOutRowOffset))
                                        {
                                            this.KnitOutRowOffset_ = knitOutRowOffset;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.s7:
                                    case XmlKey.knitOutRowPlacement:
                                        if (Enum.TryParse(att.Value, out Lanvemex.Components.Data.PatternData.Tables.KnittingRowPlacement knitOutRowPlacement))
                                        {
                                            this.KnitOutRowPlacement_ = knitOutRowPlacement;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.s8:
                                    case XmlKey.knittingElementBindingColorFieldEnd:
                                        if (Key16.TryParseGuidString(att.Value, out UnionKeyOrId knittingElementBindingColorFieldEnd))
                                        {
                                            this.knittingElementColorFieldEnd_ = knittingElementBindingColorFieldEnd;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.s9:
                                    case XmlKey.BindingFieldEnd:
                                        if (Enum.TryParse(att.Value, out TypeBindingFieldBeginAndEnd bindingFieldEnd))
                                        {
                                            this.BindingFieldEnd_ = bindingFieldEnd;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.u0:
                                    case XmlKey.knotColumnOffsetKnitOut:
                                        if (short.TryParse(att.Value, out short knotColumnOffsetKnitOut))
                                        {
                                            this.knotColumnOffsetKnitOut_ = knotColumnOffsetKnitOut;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.u1:
                                    case XmlKey.countRowsNotUsedForKnitOut:
                                        if (ushort.TryParse(att.Value, out ushort countRowsNotUsedForKnitOut))
                                        {
                                            this.countRowsNotUsedForKnitOut_ = countRowsNotUsedForKnitOut;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.u2:
                                    case XmlKey.bindingLeft:
                                        if (Enum.TryParse(att.Value, out BindingType bindingLeft))
                                        {
                                            this.BindingRowLeftColumn_ = bindingLeft;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.u3:
                                    case XmlKey.bindingRight:
                                        if (Enum.TryParse(att.Value, out BindingType bindingRight))
                                        {
                                            this.BindingRowRightColumn_ = bindingRight;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.u4:
                                    case XmlKey.bindingDirectionLeft:
                                        if (Enum.TryParse(att.Value, out DirectionBinding bindingDirectionLeft))
                                        {
                                            this.knittingDirectionLeft_ = bindingDirectionLeft;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.u5:
                                    case XmlKey.bindingDirectionRight:
                                        if (Enum.TryParse(att.Value, out DirectionBinding bindingDirectionRight))
                                        {
                                            this.knittingDirectionRight_ = bindingDirectionRight;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.u6:
                                    case XmlKey.knittingElementBindingLeftSide:
                                        if (Key16.TryParseGuidString(att.Value, out UnionKeyOrId knittingElementBindingLeftSide))
                                        {
                                            this.knittingElementBindingLeftSide_ = knittingElementBindingLeftSide;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.u7:
                                    case XmlKey.knittingElementBindingRightSide:
                                        if (Key16.TryParseGuidString(att.Value, out UnionKeyOrId knittingElementBindingRightSide))
                                        {
                                            this.knittingElementBindingRightSide_ = knittingElementBindingRightSide;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.u8:
                                    case XmlKey.stepBorderLeft:
                                        // Border steps are bytes, so 0 to 255.
                                        if (byte.TryParse(att.Value, out byte borderStepLeft))
                                        {
                                            this.borderStepLeft_ = borderStepLeft;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.u9:
                                    case XmlKey.stepBorderRight:
                                        if (byte.TryParse(att.Value, out byte borderStepRight))
                                        {
                                            this.borderStepRight_ = borderStepRight;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.m0:
                                    case XmlKey.knittingElementBorderCorrectingLeft:
                                        // Any key text parses here, the short-row key included, so
                                        // shortening that was on before saving reads back as on.
                                        if (Key16.TryParseGuidString(att.Value, out UnionKeyOrId knittingElementBorderCorrectingLeft))
                                        {
                                            this.knittingElementborderCorrectingLeft_ = knittingElementBorderCorrectingLeft;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.m1:
                                    case XmlKey.knittingElementBorderCorrectingRight:
                                        if (Key16.TryParseGuidString(att.Value, out UnionKeyOrId knittingElementBorderCorrectingRight))
                                        {
                                            this.knittingElementborderCorrectingRight_ = knittingElementBorderCorrectingRight;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.m2:
                                    case XmlKey.clampSetting:
                                        if (Enum.TryParse(att.Value, out Clamp clampSetting))
                                        {
                                            // A stored Clamp.ClampAfterRows (obsolete) is read back
                                            // as Clamp.ClampAfterDesignRows, so it never survives a
                                            // load: a save followed by a load turns the one into the
                                            // other.
                                            if (clampSetting == Clamp.ClampAfterRows)
                                            {
                                                clampSetting = Clamp.ClampAfterDesignRows;
                                            }
                                            this.clampSetting_ = clampSetting;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.m3:
                                    case XmlKey.clampRowOffset:
                                        // Parsed as a ushort, 0 to 65535.
                                        if (ushort.TryParse(att.Value, out ushort clampRowOffset))
                                        {
                                            this.clampRowOffset_ = clampRowOffset;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.m4:
                                    case XmlKey.clampOpenSetting:
                                        if (Enum.TryParse(att.Value, out ClampOpen clampOpenSetting))
                                        {
                                            this.clampOpenSetting_ = clampOpenSetting;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.m5:
                                    case XmlKey.clampOpenRowOffset:
                                        if (ushort.TryParse(att.Value, out ushort clampOpenRowOffset))
                                        {
                                            this.clampOpenRowOffset_ = clampOpenRowOffset;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.m6:
                                    case XmlKey.borderPosSetting:
                                        if (Enum.TryParse(att.Value, out BorderPos borderPosSetting))
                                        {
                                            this.borderPosSetting_ = borderPosSetting;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.m7:
                                    case XmlKey.borderPosNeedleOffset:
                                        // Parsed as a short, so a negative needle offset is
                                        // accepted.
                                        if (short.TryParse(att.Value, out short borderPosNeedleOffset))
                                        {
                                            this.borderPosNeedleOffset_ = borderPosNeedleOffset;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.m8:
                                    case XmlKey.yarnCarrierInSystem:
                                        if (Enum.TryParse(att.Value, out YcInSystem yarnCarrierInSystem))
                                        {
                                            this.yarnCarrierInSystem_ = yarnCarrierInSystem;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.m9:
                                    case XmlKey.multiGaugeSetting:
                                        if (Enum.TryParse(att.Value, out Multigauge multiGaugeSetting))
                                        {
                                            this.multiGaugeSetting_ = multiGaugeSetting;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.n0:
                                    case XmlKey.ypiIndex:
                                        // The ypiIndex value uses the overload that outputs a
                                        // Key16, matching the field type.
                                        if (Key16.TryParseGuidString(att.Value, out Key16 ypiIndex))
                                        {
                                            this.ypiIndex_ = ypiIndex;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.n1:
                                    case XmlKey.knittingElementKnitInRepetionWidth:
                                        // Parsed as a byte, 0 to 255, like the other three
                                        // repetition and move values below.
                                        if (byte.TryParse(att.Value, out byte knittingElementKnitInRepetionWidth))
                                        {
                                            this.knittingElementKnitInRepetionWidth_ = knittingElementKnitInRepetionWidth;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.n2:
                                    case XmlKey.knittingElementKnitInMoveRowOffset:
                                        if (byte.TryParse(att.Value, out byte knittingElementKnitInMoveRowOffset))
                                        {
                                            this.knittingElementKnitInMoveRowOffset_ = knittingElementKnitInMoveRowOffset;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.n3:
                                    case XmlKey.knittingElementKnitOutRepetionWidth:
                                        if (byte.TryParse(att.Value, out byte knittingElementKnitOutRepetionWidth))
                                        {
                                            this.knittingElementKnitOutRepetionWidth_ = knittingElementKnitOutRepetionWidth;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    case XmlKey.n4:
                                    case XmlKey.knittingElementKnitOutMoveRowOffset:
                                        if (byte.TryParse(att.Value, out byte knittingElementKnitOutMoveRowOffset))
                                        {
                                            this.knittingElementKnitOutMoveRowOffset_ = knittingElementKnitOutMoveRowOffset;
                                        }
                                        else
                                        {
                                            node.Name.LocalName.Message(
                                                type,
                                                ErrorType.E,
                                                false);
                                        }
                                        break;
                                    #endregion

                                    // The version attribute was read before the loop, so continue
                                    // moves to the next attribute without a warning.
                                    case XmlKey.v:
                                        continue;

                                    default:
                                        // A name that is an XmlKey member but has no case here,
                                        // such as b used as an attribute, gets the same
                                        // unexpected-name warning as an unknown name.
                                        node.Name.LocalName.Message(
                                            att.Name.LocalName,
                                            WarningType.AttributeNameNotExpected);
                                        break;
                                }
                            }
                            else
                            {
                                node.Name.LocalName.Message(
                                       att.Name.LocalName,
                                       WarningType.AttributeNameNotExpected);
                            }
                        }
                        // Optional Child hook Collection Load
                        var optionalChildren = node.Elements();
                        // Child elements are matched to XmlKey with exact letter case, unlike
                        // attribute names, and only b is handled.
                        foreach (var child in optionalChildren)
                        {
                            if (!Enum.TryParse(child.Name.LocalName, out XmlKey childHookKind))
                            {
                                node.Name.LocalName.Message(
                                       child.Name.LocalName,
                                       WarningType.ChildTagNameNotExpected);
                                // Unknown child names are warned about and skipped.
                                continue;
                            }
                            switch (childHookKind)
                            {
                                case XmlKey.b:
                                    // The b child carries the base item written by base.Save. If
                                    // base.Load fails, Load stops at once with false, and
                                    // attributes already read stay in the fields.
                                    if (!base.Load(child)) { return false; }
                                    break;
                                // A known XmlKey name other than b, for example t0 used as an
                                // element, is also warned about and skipped.
                                default:
                                    node.Name.LocalName.Message(
                                       childHookKind.ToString(),
                                       WarningType.ChildTagNameNotExpected);
                                    continue;
                            }
                        }
                        break;
                    // Any version other than 1, 0 included, is reported as a SchemaVersion error,
                    // and Load returns false without touching the fields.
                    default:
                        node.Name.LocalName.Message(
                            "SchemaVersion",
                            ErrorType.E,
                            false);
                        return false;
                }
                // Reached once version 1 has been read. Parse errors on single values above do not
                // change this result.
                return true;
            }
            else
            {
                // With a missing or non-integer version, the element name is reported with
                // ErrorType.Ea and no attribute is read.
                node.Name.LocalName.Message(node.Name.LocalName, ErrorType.Ea, false);
                return false;
            }
        }
        /// <summary>
        /// Member names double as XML attribute and child names, because Load parses names into
        /// members by text and Save passes these members as keys. Renaming a member therefore
        /// changes which name is accepted. Each value has a short code directly before its long
        /// name, and both go to the same Load case.
        /// </summary>
        private enum XmlKey
        {
            /// <summary>
            /// t0 to t9, s0 to s9, u0 to u9, m0 to m9 and n0 to n4 are the short codes, each paired
            /// with the long name that follows it.
            /// </summary>
            t0,
            combineYarnCarrier,
            t1,
            swingYarnCarrier,
            t2,
            firstKnittingDirectionYarnCarrier,
            t3,
            optimizedYarnCarrier,
            t4,
            knittingElementKnitIn,
            t5,
            countColumnsUsedForKnitIn,
            t6,
            priorityKnitIn,
            t7,
            knitInRowOffset,
            t8,
            knitInRowPlacement,
            t9,
            knittingElementBindingColorFieldBegin,
            s0,
            BindingFieldBegin,
            s1,
            knotColumnOffsetKnitIn,
            s2,
            directionKnitOut,
            s3,
            knitOutPosition,
            s4,
            knittingElementKnitOut,
            s5,
            priorityKnitOut,
            s6,
            knitOutRowOffset,
            s7,
            knitOutRowPlacement,
            s8,
            knittingElementBindingColorFieldEnd,
            s9,
            BindingFieldEnd,
            u0,
            knotColumnOffsetKnitOut,
            u1,
            countRowsNotUsedForKnitOut,
            u2,
            bindingLeft,
            u3,
            bindingRight,
            u4,
            bindingDirectionLeft,
            u5,
            bindingDirectionRight,
            u6,
            knittingElementBindingLeftSide,
            u7,
            knittingElementBindingRightSide,
            u8,
            stepBorderLeft,
            u9,
            stepBorderRight,
            m0,
            knittingElementBorderCorrectingLeft,
            m1,
            knittingElementBorderCorrectingRight,
            m2,
            clampSetting,
            m3,
            clampRowOffset,
            m4,
            clampOpenSetting,
            m5,
            clampOpenRowOffset,
            m6,
            borderPosSetting,
            m7,
            borderPosNeedleOffset,
            m8,
            yarnCarrierInSystem,
            m9,
            multiGaugeSetting,
            n0,
            ypiIndex,
            n1,
            knittingElementKnitInRepetionWidth,
            n2,
            knittingElementKnitInMoveRowOffset,
            n3,
            knittingElementKnitOutRepetionWidth,
            n4,
            knittingElementKnitOutMoveRowOffset,
            /// <summary>
            /// b and v have no short codes. v is skipped in the attribute loop, and b is accepted
            /// only as a child element.
            /// </summary>
            b,
            v,
        }
        #endregion
        #endregion
    }
}
