/*
 * Defines two XML-backed table items: TYcTrack, which holds track, track-split and allocation-lock
 * values, and TYdi, which holds a name and two optional positions on top of shared base data. Each
 * property setter passes its column to Helper.ChangeFlag on the shared changeMask. CopyTo, Save
 * and Load work on the backing fields directly, so copying or loading leaves the change mask
 * alone. Save asks the storage schema for the table version and writes attributes plus a "b" child
 * element for the base data. Load reverses this and accepts either a short alias or a long name
 * for each attribute through the private Key enum.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Vision.Properties;

namespace Lanvemex.Vision.XmlData
{
    #region TYcTrack

    /// <summary>Table item of kind <see cref="TableKind.YcTrack"/>.</summary>
    internal sealed partial class TYcTrack : CommonTableBaseData, ITableItemYcTrack
    {
        #region Construction

        /// <summary>Initializes a new instance of the <see cref="TYcTrack"/> class.</summary>
        public TYcTrack()
        {
        }
        #endregion Construction

        #region TableItem

        /// <summary>The table name.</summary>
        public override TableKind Kind => TableKind.YcTrack;

        #region Track

        /// <summary>Gets or sets the track.</summary>
        public byte Track
        {
            get => this.track;

            set
            {
                // The column is flagged only when the value actually differs, so assigning the
                // current track again, for example 7 over 7, leaves changeMask untouched.
                if (this.track != value)
                {
                    this.track = value;
                    // The Column member is cast to int because Helper.ChangeFlag takes the column
                    // as an integer index into changeMask.
                    Helper.ChangeFlag(ref this.changeMask, (int)Column.Track);
                }
            }
        }

        /// <summary>The byte value for attribute <see cref="Track"/>.</summary>
        private byte track;
        #endregion Track

        #region ChangedTrackForTandemRight

        /// <summary>Gets or sets the changed track number for track split position "right"</summary>
        public byte ChangedTrackForTandemRight
        {
            get => this.m_changedTrackForTandemRight;

            set
            {
                // Same equal-value guard as Track: only a real change to the tandem-right track
                // reaches Helper.ChangeFlag.
                if (this.m_changedTrackForTandemRight != value)
                {
                    this.m_changedTrackForTandemRight = value; 
                    Helper.ChangeFlag(ref this.changeMask, (int)Column.ChangedTrackForTandemRight);
                }
            }
        }

        /// <summary> The changed track number for track split position "right" </summary>
        private byte m_changedTrackForTandemRight;
        #endregion ChangedTrackForTandemRight

        #region YcTrackEntryType

        /// <summary>Gets or sets the YC track entry type.</summary>
        public YcTrackEntryType YcTrackEntryType
        {
            get => this.m_ycTrackEntryType;

            set
            {
                // Enum values are compared directly, so re-assigning the same entry type flags
                // nothing.
                if (this.m_ycTrackEntryType != value)
                {
                    this.m_ycTrackEntryType = value;
                    Helper.ChangeFlag(ref this.changeMask, (int)Column.YcTrackEntryType);
                }
            }
        }

        /// <summary>The YC track entry type.</summary>
        private YcTrackEntryType m_ycTrackEntryType;
        #endregion YcTrackEntryType

        #region TrackSplitPositionSen2

        /// <summary>Gets or sets the track split position SEN2.</summary>
        public byte? TrackSplitPositionSen2
        {
            get => this.m_trackSplitPositionSen2;

            set
            {
                // Lifted nullable comparison: null to 3 or 3 to null counts as a change and is
                // flagged, while null to null or 3 to 3 is not.
                if (this.m_trackSplitPositionSen2 != value)
                {
                    this.m_trackSplitPositionSen2 = value;
                    Helper.ChangeFlag(ref this.changeMask, (int)Column.TrackSplitPositionSen2);
                }
            }
        }

        /// <summary>The track split position SEN2 (can be null)</summary>
        private byte? m_trackSplitPositionSen2;
        #endregion TrackSplitPositionSen2

        #region TrackSplitPositionSen3

        /// <summary>Gets or sets the track split position SEN3.</summary>
        public byte? TrackSplitPositionSen3
        {
            get => this.m_trackSplitPositionSen3;

            set
            {
                // Same nullable rule as SEN2: clearing the value back to null is a change and sets
                // the SEN3 column flag.
                if (this.m_trackSplitPositionSen3 != value)
                {
                    this.m_trackSplitPositionSen3 = value;
                    Helper.ChangeFlag(ref this.changeMask, (int)Column.TrackSplitPositionSen3);
                }
            }
        }

        /// <summary>The track split position SEN3 (can be null)</summary>
        private byte? m_trackSplitPositionSen3;
        #endregion TrackSplitPositionSen3

        #region TrackSplitPositionSen4

        /// <summary>Gets or sets the track split position SEN4.</summary>
        public byte? TrackSplitPositionSen4
        {
            get => this.m_trackSplitPositionSen4;

            set
            {
                // Same nullable rule as SEN2 and SEN3, here for the SEN4 split position column.
                if (this.m_trackSplitPositionSen4 != value)
                {
                    this.m_trackSplitPositionSen4 = value;
                    Helper.ChangeFlag(ref this.changeMask, (int)Column.TrackSplitPositionSen4);
                }
            }
        }

        /// <summary>The track split position SEN4 (can be null)</summary>
        private byte? m_trackSplitPositionSen4;
        #endregion TrackSplitPositionSen4

        #region ChangedTrackSEN1left

        /// <summary>Gets or sets the track left.</summary>
        public byte ChangedTrackSen1Left
        {
            get => this.m_changedTrackSen1Left;

            set
            {
                // Plain byte with no null state, so 0 is both the default and a value that Save
                // leaves out of the XML.
                if (this.m_changedTrackSen1Left != value)
                {
                    this.m_changedTrackSen1Left = value;
                    Helper.ChangeFlag(ref this.changeMask, (int)Column.ChangedTrackSen1Left);
                }
            }
        }

        /// <summary>Track on the left </summary>
        private byte m_changedTrackSen1Left;

        #endregion ChangedTrackSEN1left

        #region ChangedTrackSEN1right

        /// <summary>Gets or sets the track right.</summary>
        public byte ChangedTrackSen1Right
        {
            get => this.m_changedTrackSen1Right;

            set
            {
                // Only a value different from the stored one is written and flagged, as with the
                // other changed-track bytes.
                if (this.m_changedTrackSen1Right != value)
                {
                    this.m_changedTrackSen1Right = value;
                    Helper.ChangeFlag(ref this.changeMask, (int)Column.ChangedTrackSen1Right);
                }
            }
        }

        /// <summary>Track on the right</summary>
        private byte m_changedTrackSen1Right;
        #endregion ChangedTrackSEN1right

        #region ChangedTrackSEN2Left

        /// <summary>Gets or sets the track left.</summary>
        public byte ChangedTrackSen2Left
        {
            get => this.m_changedTrackSen2Left;

            set
            {
                // Same guard as the SEN1 pair; the SEN2 left column is flagged only on a real
                // change.
                if (this.m_changedTrackSen2Left != value)
                {
                    this.m_changedTrackSen2Left = value;
                    Helper.ChangeFlag(ref this.changeMask, (int)Column.ChangedTrackSen2Left);
                }
            }
        }

        /// <summary>Track on the left</summary>
        private byte m_changedTrackSen2Left;
        #endregion ChangedTrackSEN2Left

        #region ChangedTrackSEN2Right

        /// <summary>Gets or sets the track right.</summary>
        public byte ChangedTrackSen2Right
        {
            get => this.m_changedTrackSen2Right;

            set
            {
                // Same guard; the SEN2 right column is flagged only on a real change.
                if (this.m_changedTrackSen2Right != value)
                {
                    this.m_changedTrackSen2Right = value;
                    Helper.ChangeFlag(ref this.changeMask, (int)Column.ChangedTrackSen2Right);
                }
            }
        }

        /// <summary>Track on the right</summary>
        private byte m_changedTrackSen2Right;
        #endregion ChangedTrackSEN2Right

        #region ChangedTrackSEN3Left

        /// <summary>Gets or sets the track left.</summary>
        public byte ChangedTrackSen3Left
        {
            get => this.m_changedTrackSen3Left;

            set
            {
                // Same guard; the SEN3 left column is flagged only on a real change.
                if (this.m_changedTrackSen3Left != value)
                {
                    this.m_changedTrackSen3Left = value;
                    Helper.ChangeFlag(ref this.changeMask, (int)Column.ChangedTrackSen3Left);
                }
            }
        }

        /// <summary>Track on the left</summary>
        private byte m_changedTrackSen3Left;
        #endregion ChangedTrackSEN3Left

        #region ChangedTrackSEN3Right

        /// <summary>Gets or sets the track right.</summary>
        public byte ChangedTrackSen3Right
        {
            get => this.m_changedTrackSen3Right;

            set
            {
                // Same guard; the SEN3 right column is flagged only on a real change.
                if (this.m_changedTrackSen3Right != value)
                {
                    this.m_changedTrackSen3Right = value;
                    Helper.ChangeFlag(ref this.changeMask, (int)Column.ChangedTrackSen3Right);
                }
            }
        }

        /// <summary>Track on the right</summary>
        private byte m_changedTrackSen3Right;
        #endregion ChangedTrackSEN3Right

        #region ChangedTrackSEN4Left

        /// <summary>Gets or sets the track left.</summary>
        public byte ChangedTrackSen4Left
        {
            get => this.m_changedTrackSen4Left;

            set
            {
                this.m_changedTrackSen4Left = value;
                Helper.ChangeFlag(ref this.changeMask, (int)Column.ChangedTrackSen4Left);
            }
        }

        /// <summary>Track on the left</summary>
        private byte m_changedTrackSen4Left;
        #endregion ChangedTrackSEN4Left

        #region ChangedTrackSEN4Right

        /// <summary>Gets or sets the track right.</summary>
        public byte ChangedTrackSen4Right
        {
            get => this.m_changedTrackSen4Right;

            set
            {
                // Same guard; the SEN4 right column is flagged only on a real change.
                if (this.m_changedTrackSen4Right != value)
                {
                    this.m_changedTrackSen4Right = value;
                    Helper.ChangeFlag(ref this.changeMask, (int)Column.ChangedTrackSen4Right);
                }
            }
        }

        /// <summary>Track on the right</summary>
        private byte m_changedTrackSen4Right;
        #endregion ChangedTrackSEN4Right

        #region LeftSide

        /// <summary>Gets or sets left side for allocation </summary>
        public bool? LeftSideForAllocationLocked
        {
            get => this.m_leftSideForAllocationLocked;

            set
            {
                // Three states: null, false and true are all distinct, so a switch from null to
                // false is a change and sets the flag.
                if (this.m_leftSideForAllocationLocked != value)
                {
                    this.m_leftSideForAllocationLocked = value;
                    Helper.ChangeFlag(ref this.changeMask, (int)Column.LeftSideForAllocationLocked);
                }
            }
        }

        /// <summary>leftSide for allocation </summary>
        private bool? m_leftSideForAllocationLocked;
        #endregion LeftSide

        #region RightSide

        /// <summary>Gets or sets right side for allocation </summary>
        public bool? RightSideForAllocationLocked
        {
            get => this.m_rightSideForAllocationLocked;

            set
            {
                // Same three-state comparison as the left side; null to true and true to false are
                // both flagged.
                if (this.m_rightSideForAllocationLocked != value)
                {
                    this.m_rightSideForAllocationLocked = value;
                    Helper.ChangeFlag(ref this.changeMask, (int)Column.RightSideForAllocationLocked);
                }
            }
        }

        /// <summary>rightSide for allocation </summary>
        private bool? m_rightSideForAllocationLocked;
        #endregion RightSide

        #region Methods

        /// <summary>Gets a deep copy of the item with write access to the values.</summary>
        /// <returns>The <see cref="ITableItemYcTrackRw"/> instance.</returns>
        public ITableItemYcTrackRw GetWriteable() => (ITableItemYcTrackRw)this.Clone();

        /// <summary>Copies all attributes of this instance to the target object.</summary>
        /// <param name="item">The target object.</param>
        public override void CopyTo(ITableItemBaseRw item)
        {
            // The pattern match requires the exact sealed TYcTrack type; any other table item
            // falls to the else branch and raises an ArgumentException.
            if (item is TYcTrack targetItem)
            {
                // Base data is copied first, then the fields of this type are written on top of
                // it.
                base.CopyTo(item);

                // Backing fields are assigned directly, so none of the setters run and the
                // target's changeMask is not touched by these lines.
                targetItem.track = this.track;
                targetItem.m_changedTrackForTandemRight = this.m_changedTrackForTandemRight;
                targetItem.m_ycTrackEntryType = this.m_ycTrackEntryType;
                targetItem.m_trackSplitPositionSen2 = this.m_trackSplitPositionSen2;
                targetItem.m_trackSplitPositionSen3 = this.m_trackSplitPositionSen3;
                targetItem.m_trackSplitPositionSen4 = this.m_trackSplitPositionSen4;
                targetItem.m_changedTrackSen1Left = this.m_changedTrackSen1Left;
                targetItem.m_changedTrackSen1Right = this.m_changedTrackSen1Right;
                targetItem.m_changedTrackSen2Left = this.m_changedTrackSen2Left;
                targetItem.m_changedTrackSen2Right = this.m_changedTrackSen2Right;
                targetItem.m_changedTrackSen3Left = this.m_changedTrackSen3Left;
                targetItem.m_changedTrackSen3Right = this.m_changedTrackSen3Right;
                targetItem.m_changedTrackSen4Left = this.m_changedTrackSen4Left;
                targetItem.m_changedTrackSen4Right = this.m_changedTrackSen4Right;
                // The nullable locks are copied with their null state, so an unset lock stays
                // unset on the target.
                targetItem.m_leftSideForAllocationLocked = this.m_leftSideForAllocationLocked;
                targetItem.m_rightSideForAllocationLocked = this.m_rightSideForAllocationLocked;
                // These five values are assigned through their properties instead of backing
                // fields, so any setter logic they have runs on the target.
                targetItem.MoveLayer = this.MoveLayer;
                targetItem.BackStepperBasepositionLeft = this.BackStepperBasepositionLeft;
                targetItem.BackStepperBasepositionRight = this.BackStepperBasepositionRight;
                targetItem.InsertSetBasepositionForSubMainTail = this.InsertSetBasepositionForSubMainTail;
                targetItem.YcLayer = this.YcLayer;
            }
            else
            {
                throw new ArgumentException(nameof(item));
            }
        }

        /// <summary>Saves the specified node.</summary>
        /// <param name="schema">The storage schema to use for saving.</param>
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // The schema decides per table kind which format version is written; a result of 0
            // skips all output for this item.
            var version = schema.GetVersion(TableKind.YcTrack);
            if (version != 0)
            {
                // The version attribute is written first so that Load can pick the matching
                // parsing branch before it reads anything else.
                targetNode.SetAttributeValue(Key.v, version); // version
                // YC214 is the only layout this method knows how to write; any other non-zero
                // version reaches the exception below.
                if (version == (int)TableVersion.YC214)
                {
                    // Default values are left out to keep the XML short: a track of 0 writes no
                    // attribute, and Load then leaves the field at its current value, 0 on a fresh
                    // instance.
                    if (this.track != 0)
                    {
                        targetNode.SetAttributeValue(Key.track, this.track);
                    }

                    // Same omission rule: a tandem-right track of 0 is not written.
                    if (this.m_changedTrackForTandemRight != 0)
                    {
                        targetNode.SetAttributeValue(Key.changedTrackForTandemRight, this.m_changedTrackForTandemRight);
                    }

                    // The entry type is written only when it differs from the enum default, which
                    // Load restores as long as the field starts out at that default.
                    if (this.m_ycTrackEntryType != default(YcTrackEntryType))
                    {
                        targetNode.SetAttributeValue(Key.yctrackentrytype, this.m_ycTrackEntryType);
                    }

                    // Nullable split positions are written whenever they hold a value, even 0, so
                    // a SEN2 position of 0 still appears in the XML, unlike a track of 0.
                    if (this.m_trackSplitPositionSen2.HasValue)
                    {
                        targetNode.SetAttributeValue(Key.tracksplitpositionsen2, this.m_trackSplitPositionSen2);
                    }
			
                    // Same HasValue rule for SEN3; null means no attribute.
                    if (this.m_trackSplitPositionSen3.HasValue)
                    {
                        targetNode.SetAttributeValue(Key.tracksplitpositionsen3, this.m_trackSplitPositionSen3);
                    }
			
                    // Same HasValue rule for SEN4; null means no attribute.
                    if (this.m_trackSplitPositionSen4.HasValue)
                    {
                        targetNode.SetAttributeValue(Key.tracksplitpositionsen4, this.m_trackSplitPositionSen4);
                    }
				
                    // The eight changed-track bytes follow the zero-omission rule, so only the
                    // non-zero ones appear in the output.
                    if (this.m_changedTrackSen1Left != 0)
                    {
                        targetNode.SetAttributeValue(Key.changedTrackSEN1left, this.m_changedTrackSen1Left);
                    }

                    if (this.m_changedTrackSen1Right != 0)
                    {
                        targetNode.SetAttributeValue(Key.changedTrackSEN1right, this.m_changedTrackSen1Right);
                    }

                    if (this.m_changedTrackSen2Left != 0)
                    {
                        targetNode.SetAttributeValue(Key.changedTrackSEN2left, this.m_changedTrackSen2Left);
                    }

                    if (this.m_changedTrackSen2Right != 0)
                    {
                        targetNode.SetAttributeValue(Key.changedTrackSEN2right, this.m_changedTrackSen2Right);
                    }

                    if (this.m_changedTrackSen3Left != 0)
                    {
                        targetNode.SetAttributeValue(Key.changedTrackSEN3left, this.m_changedTrackSen3Left);
                    }

                    if (this.m_changedTrackSen3Right != 0)
                    {
                        targetNode.SetAttributeValue(Key.changedTrackSEN3right, this.m_changedTrackSen3Right);
                    }

                    if (this.m_changedTrackSen4Left != 0)
                    {
                        targetNode.SetAttributeValue(Key.changedTrackSEN4left, this.m_changedTrackSen4Left);
                    }

                    if (this.m_changedTrackSen4Right != 0)
                    {
                        targetNode.SetAttributeValue(Key.changedTrackSEN4right, this.m_changedTrackSen4Right);
                    }

                    // The locks are written when set, including false, so a round trip through
                    // Save and Load keeps null, false and true apart.
                    if (this.m_leftSideForAllocationLocked.HasValue)
                    {
                        targetNode.SetAttributeValue(Key.leftsideforallocationlocked, this.m_leftSideForAllocationLocked);
                    }

                    if (this.m_rightSideForAllocationLocked.HasValue)
                    {
                        targetNode.SetAttributeValue(Key.rightsideforallocationlocked, this.m_rightSideForAllocationLocked);
                    }
                }
                else
                {
                    // Raised for any non-zero version other than YC214; the message carries the
                    // runtime type name and the version number.
                    throw new InvalidOperationException($"{this.GetType().Name} unknown version {version}.");
                }

                // Base data goes into a fresh "b" child element built by the base Save; Load hands
                // that same child to LoadBaseData.
                targetNode.Add(base.Save(schema, new XElement(Key.b.ToString()))); // base data

                // The node passed in is filled and returned; no new element is created for this
                // item.
                return targetNode;
            }

            // Returned only when the schema reports version 0, so callers must handle a null
            // result.
            return null;
        }

        /// <summary>Loads data from the specified node.</summary>
        /// <param name="node">The node.</param>
        public override bool Load(XElement node)
        {
            // Every load starts from the version attribute; the other attributes are only read
            // once a known version is found.
            var attribute = node.GetAttributeValue(Key.v);
            // A missing version is the only case where the method gives up before looking at any
            // other attribute.
            if (attribute != null)
            {
                // The version value is cast to int and compared against the known table versions.
                switch ((int)attribute)
                {
                    case (int)TableVersion.YC214:
                        {
                            // Attributes are handled one at a time in document order, so when both
                            // an alias and the long name are present, for example t0 and track,
                            // the one that comes later wins.
                            foreach (var attr in node.Attributes())
                            {
                                // get the type of the attribute
                                if (Enum.TryParse<Key>(attr.Name.ToString(), true, out var tAttribute))
                                {
                                    // The attribute name has already been matched to Key ignoring
                                    // case, so "Track" and "TRACK" both reach the track branch.
                                    switch (tAttribute)
                                    {
                                        // The version attribute is skipped here because it was
                                        // already read and checked above.
                                        case Key.v:
                                        {
                                            break;
                                        }

                                        // Each field accepts two names: the short alias such as t0
                                        // and the long name that Save writes.
                                        case Key.t0:
                                        case Key.track:
                                        {
                                            // A value that TryToByte rejects leaves the field as
                                            // it was and only reports an error.
                                            if (attr.Value.TryToByte(out var value))
                                            {
                                                this.track = value;
                                            }
                                            else
                                            {
                                                // ReportError receives the parsed Key member, not
                                                // the raw attribute name; the loop then carries on
                                                // with the next attribute.
                                                node.ReportError(tAttribute, ErrorType.NotAValidValue, true);
                                            }
                                            // Fields are set directly instead of through the
                                            // setters, so loading changes no flags in changeMask.
                                            break;
                                        }

                                        case Key.t1:
                                        case Key.changedTrackForTandemRight:
                                        {
                                            if (attr.Value.TryToByte(out var value))
                                            {
                                                this.m_changedTrackForTandemRight = value;
                                            }
                                            else
                                            {
                                                node.ReportError(tAttribute, ErrorType.NotAValidValue, true);
                                            }
                                            break;
                                        }

                                        case Key.t2:
                                        case Key.yctrackentrytype:
                                        {
                                            // Enum.TryParse here is case-sensitive and also
                                            // accepts numeric strings, so a value like "4" parses
                                            // even if no named member has that value.
                                            if (Enum.TryParse(attr.Value, out YcTrackEntryType value))
                                            {
                                                this.m_ycTrackEntryType = value;
                                            }
                                            else
                                            {
                                                node.ReportError(tAttribute, ErrorType.NotAValidValue, true);
                                            }
                                            break;
                                        }

                                        case Key.t3:
                                        case Key.tracksplitpositionsen2:
                                        {
                                            // A successful parse turns the nullable field from
                                            // null into a value, for example "5" gives HasValue
                                            // true, and Save will then write it back.
                                            if (attr.Value.TryToByte(out var value))
                                            {
                                                this.m_trackSplitPositionSen2 = value;
                                            }
                                            else
                                            {
                                                node.ReportError(tAttribute, ErrorType.NotAValidValue, true);
                                            }
                                            break;
                                        }
								
                                        case Key.t4:
                                        case Key.tracksplitpositionsen3:
                                        {
                                            if (attr.Value.TryToByte(out var value))
                                            {
                                                this.m_trackSplitPositionSen3 = value;
                                            }
                                            else
                                            {
                                                node.ReportError(tAttribute, ErrorType.NotAValidValue, true);
                                            }
                                            break;
                                        }
								
                                        case Key.t5:
                                        case Key.tracksplitpositionsen4:
                                        {
                                            if (attr.Value.TryToByte(out var value))
                                            {
                                                this.m_trackSplitPositionSen4 = value;
                                            }
                                            else
                                            {
                                                node.ReportError(tAttribute, ErrorType.NotAValidValue, true);
                                            }
                                            break;
                                        }
								
                                        case Key.t6:
                                        case Key.changedTrackSEN1left:
                                            {
                                                // The changed-track branches repeat the byte
                                                // pattern: parse, store on success, report and keep
                                                // the old value on failure.
                                                if (attr.Value.TryToByte(out var value))
                                                {
                                                    this.m_changedTrackSen1Left = value;
                                                }
                                                else
                                                {
                                                    node.ReportError(tAttribute, ErrorType.NotAValidValue, true);
                                                }
                                                break;
                                            }

                                        case Key.t7:
                                        case Key.changedTrackSEN1right:
                                            {
                                                if (attr.Value.TryToByte(out var value))
                                                {
                                                    this.m_changedTrackSen1Right = value;
                                                }
                                                else
                                                {
                                                    node.ReportError(tAttribute, ErrorType.NotAValidValue, true);
                                                }
                                                break;
                                            }

                                        case Key.t8:
                                        case Key.changedTrackSEN2left:
                                            {
                                                if (attr.Value.TryToByte(out var value))
                                                {
                                                    this.m_changedTrackSen2Left = value;
                                                }
                                                else
                                                {
                                                    node.ReportError(tAttribute, ErrorType.NotAValidValue, true);
                                                }
                                                break;
                                            }

                                        case Key.t9:
                                        case Key.changedTrackSEN2right:
                                            {
                                                if (attr.Value.TryToByte(out var value))
                                                {
                                                    this.m_changedTrackSen2Right = value;
                                                }
                                                else
                                                {
                                                    node.ReportError(tAttribute, ErrorType.NotAValidValue, true);
                                                }
                                                break;
                                            }

                                        case Key.u0:
                                        case Key.changedTrackSEN3left:
                                            {
                                                if (attr.Value.TryToByte(out var value))
                                                {
                                                    this.m_changedTrackSen3Left = value;
                                                }
                                                else
                                                {
                                                    node.ReportError(tAttribute, ErrorType.NotAValidValue, true);
                                                }
                                                break;
                                            }

                                        case Key.u1:
                                        case Key.changedTrackSEN3right:
                                            {
                                                if (attr.Value.TryToByte(out var value))
                                                {
                                                    this.m_changedTrackSen3Right = value;
                                                }
                                                else
                                                {
                                                    node.ReportError(tAttribute, ErrorType.NotAValidValue, true);
                                                }
                                                break;
                                            }

                                        case Key.u2:
                                        case Key.changedTrackSEN4left:
                                            {
                                                if (attr.Value.TryToByte(out var value))
                                                {
                                                    this.m_changedTrackSen4Left = value;
                                                }
                                                else
                                                {
                                                    node.ReportError(tAttribute, ErrorType.NotAValidValue, true);
                                                }
                                                break;
                                            }

                                        case Key.u3:
                                        case Key.changedTrackSEN4right:
                                            {
                                                if (attr.Value.TryToByte(out var value))
                                                {
                                                    this.m_changedTrackSen4Right = value;
                                                }
                                                else
                                                {
                                                    node.ReportError(tAttribute, ErrorType.NotAValidValue, true);
                                                }
                                                break;
                                            }

                                        case Key.u4:
                                        case Key.leftsideforallocationlocked:
                                            {
                                                // TryToBool fills the nullable lock; an attribute
                                                // that is absent leaves it at its current value,
                                                // null on a fresh instance.
                                                if (attr.Value.TryToBool(out var value))
                                                {
                                                    this.m_leftSideForAllocationLocked = value;
                                                }
                                                else
                                                {
                                                    node.ReportError(tAttribute, ErrorType.NotAValidValue, true);
                                                }
                                                break;
                                            }

                                        case Key.u5:
                                        case Key.rightsideforallocationlocked:
                                            {
                                                if (attr.Value.TryToBool(out var value))
                                                {
                                                    this.m_rightSideForAllocationLocked = value;
                                                }
                                                else
                                                {
                                                    node.ReportError(tAttribute, ErrorType.NotAValidValue, true);
                                                }
                                                break;
                                            }

                                        // A name that matches a Key member but has no branch here,
                                        // such as b used as an attribute, is only warned about.
                                        default:
                                            {
                                                node.ReportWarning(attr.Name.ToString(), WarningType.ToDoImplementFully);
                                                break;
                                            }
                                    }
                                }
                                else
                                {
                                    // Names that match no Key member at all produce a warning and
                                    // are otherwise ignored.
                                    node.ReportWarning(attr.Name.ToString(), WarningType.ToDoImplementFully);
                                }
                            }

                            // Child elements are read only after all the attributes have been
                            // handled.
                            foreach (var child in node.Elements())
                            {
                                // This parse has no ignore-case flag, so the base data element
                                // must be named exactly "b"; "B" only produces a warning.
                                if (!Enum.TryParse<Key>(child.Name.ToString(), out var tAttribute))
                                {
                                    node.ReportWarning(child.Name.ToString(), WarningType.ToDoImplementFully);
                                    continue;
                                }

                                switch (tAttribute)
                                {
                                    case Key.b:
                                        {
                                            // Every "b" child is passed to LoadBaseData in turn,
                                            // so duplicates are each loaded and the last one read
                                            // wins for any value they both set.
                                            if (!this.LoadBaseData(child))
                                            {
                                                // A base data failure stops the load at once and
                                                // returns false, leaving any attributes already
                                                // loaded in place.
                                                return false;
                                            }

                                            break;
                                        }

                                    default:
                                        {
                                            node.ReportWarning(tAttribute.ToString(), WarningType.ToDoImplementFully);
                                            break;
                                        }
                                }
                            }

                            // Breaks out of the version switch and falls through to the final
                            // return true.
                            break;
                        }

                    default:
                        {
                            // An unknown version is reported without the flag that the attribute
                            // errors pass, and the code then still reaches return true.
                            node.ReportError(Resource.PDE0007, false); // invalid version
                            break;
                        }
                }
            }
            else
            {
                // The error text is built from the Resource.S0010 string; this branch is the only
                // attribute case that returns false.
                node.ReportError("Attribute " + Resource.S0010, ErrorType.Mandatory, false); // Missing attribute
                return false;
            }

            // Reached after a YC214 load, even one that reported value errors, and after an
            // unknown version.
            return true;
        }
        #endregion Methods

        #region Key

        /// <summary>The XML names of the attributes and child elements.</summary>
        private enum Key : int
        {
            /// <summary>
            /// Each field has an even-numbered short alias followed by an odd-numbered long name;
            /// Load treats both as the same field, and Save uses only the long name.
            /// </summary>
            t0 = 0,
            track = 1,
            t1 = 2,
            changedTrackForTandemRight = 3,
            t2 = 4,
            yctrackentrytype = 5,
            t3 = 6,
            tracksplitpositionsen2 = 7,
            t4 = 8,
            tracksplitpositionsen3 = 9,
            t5 = 10,
            tracksplitpositionsen4 = 11,
            t6 = 12,
            changedTrackSEN1left = 13,
            t7 = 14,
            changedTrackSEN1right = 15,
            t8 = 16,
            changedTrackSEN2left = 17,
            t9 = 18,
            changedTrackSEN2right = 19,
            u0 = 20,
            changedTrackSEN3left = 21,
            u1 = 22,
            changedTrackSEN3right = 23,
            u2 = 24,
            changedTrackSEN4left = 25,
            u3 = 26,
            changedTrackSEN4right = 27,
            u4 = 28,
            leftsideforallocationlocked = 29,
            u5 = 30,
            rightsideforallocationlocked = 31,
            /// <summary>
            /// b names the child element that holds the base data, never an attribute.
            /// </summary>
            b = 32,
            /// <summary>
            /// v names the version attribute that both Save and Load depend on.
            /// </summary>
            v = 33,
        }
        #endregion Key
        #endregion TableItem
    }
    #endregion TYcTrack

    #region TYdi

    /// <summary>
    /// Table item of kind <see cref="TableKind.YDi"/>.
    /// </summary>
    internal sealed partial class TYdi : CommonTableBaseData, ITableItemYdi
    {
        #region Construction

        /// <summary>Initializes a new instance of the <see cref="TYdi"/> class.</summary>
        public TYdi()
        {
        }
        #endregion Construction

        #region TableItem

        /// <summary>The table name.</summary>
        public override TableKind Kind => TableKind.Ydi;

        /// <see cref="ITableItemYdi.IsYD"/>
        public bool IsYD => this.Entries.Count > 0;

        /// <see cref="ITableItemYdi.YDI"/>
        public ushort YDI => this.MainIndex;

        #region Name

        /// <summary>Gets or sets the name.</summary>
        public string Name
        {
            get => this.name;

            set
            {
                // Unlike TYcTrack, there is no equal-value guard here, so every assignment flags
                // the Name column, even one that repeats the current string.
                this.name = value;
                Helper.ChangeFlag(ref this.changeMask, (int)Column.Name);
            }
        }

        /// <summary>The string value for attribute <see cref="Name"/>.</summary>
        private string name = string.Empty;
        #endregion Name

        #region Track

        /// <see cref="ITableItemYdi.Track"/>
        public byte Track => (byte)this.Entries[0].TrackIndex;
        #endregion Track

        #region PositionLeft

        /// <see cref="ITableItemYdi.PositionLeft"/>
        public ushort? PositionLeft
        {
            get => this.positionLeft;

            set
            {
                // Every assignment flags PositionLeft, including setting null over null.
                this.positionLeft = value;
                Helper.ChangeFlag(ref this.changeMask, (int)Column.PositionLeft);
            }
        }

        /// <summary>The value for attribute <see cref="PositionLeft"/>.</summary>
        private ushort? positionLeft;
        #endregion PositionLeft

        #region PositionRight

        /// <see cref="ITableItemYdi.PositionRight"/>
        public ushort? PositionRight
        {
            get => this.positionRight;

            set
            {
                // Every assignment flags PositionRight, including an unchanged value.
                this.positionRight = value;
                Helper.ChangeFlag(ref this.changeMask, (int)Column.PositionRight);
            }
        }

        /// <summary>The value for attribute <see cref="PositionRight"/>.</summary>
        private ushort? positionRight;
        #endregion PositionRight

        #region Methods

        /// <summary>Gets a deep copy of the item with write access to the values.</summary>
        /// <returns>The <see cref="ITableItemYdiRw"/> instance.</returns>
        public ITableItemYdiRw GetWriteable() => (ITableItemYdiRw)this.Clone();

        /// <summary>Copies all attributes of this instance to the target object.</summary>
        /// <param name="item">The target object.</param>
        public override void CopyTo(ITableItemBaseRw item)
        {
            // Only an exact TYdi is accepted; any other item type raises an ArgumentException.
            if (item is TYdi targetItem)
            {
                // The base copy runs first, so the base data comes along before name and positions
                // are set.
                base.CopyTo(item);

                // Fields are copied directly, so the target's change mask is left as it was.
                targetItem.name = this.name;
                targetItem.positionLeft = this.positionLeft;
                targetItem.positionRight = this.positionRight;
            }
            else
            {
                throw new ArgumentException(nameof(item));
            }
        }

        /// <summary>Saves the specified node.</summary>
        /// <param name="schema">The storage schema to use for saving.</param>
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // Uses this.Kind, which returns the Ydi table kind, to look up the version in the
            // schema.
            var version = schema.GetVersion(this.Kind);
            if (version != 0)
            {
            // The version attribute is always written first so that Load can select its parsing
            // branch.
            targetNode.SetAttributeValue(Key.v, version); // version
            if (version == (int)TableVersion.YC214)
            {
                // The name is written on every save, even when it is the empty string it starts
                // with.
                targetNode.SetAttributeValue(Key.Name, this.name);
                // Positions are written only when set; 0 is a real value and is written, while
                // null leaves the attribute out.
                if (this.positionLeft.HasValue)
                {
                    targetNode.SetAttributeValue(Key.PositionLeft, this.positionLeft);
                }
			
                if (this.positionRight.HasValue)
                {
                    targetNode.SetAttributeValue(Key.PositionRight, this.positionRight);
                }
			
            }
            else
            {
                // Any non-zero version other than YC214 cannot be written and throws.
                throw new InvalidOperationException($"{this.GetType().Name} unknown version {version}.");
            }

            // Base data is written as a "b" child element, which Load passes on to LoadBaseData.
            targetNode.Add(base.Save(schema, new XElement(Key.b.ToString()))); // base data

                return targetNode;
            }

            // A null result means the schema assigns version 0 to this table kind and nothing was
            // written.
            return null;
        }

        /// <summary>Loads data from the specified node.</summary>
        /// <param name="node">The node.</param>
        public override bool Load(XElement node)
        {
            // The version attribute is required; without it the load fails right away and returns
            // false.
            var attribute = node.GetAttributeValue(Key.v);
            if (attribute != null)
            {
                switch ((int)attribute)
                {
                    case (int)TableVersion.YC214:
                        {
                            // Attribute names are matched to Key ignoring case; with both t0 and
                            // Name present, the later one in document order wins.
                            foreach (var attr in node.Attributes())
                            {
                                // get the type of the attribute
                                if (Enum.TryParse<Key>(attr.Name.ToString(), true, out var tAttribute))
                                {
                                    switch (tAttribute)
                                    {
                                        case Key.v:
                                        {
                                            break;
                                        }

                                        case Key.t0:
                                        case Key.Name:
                                        {
                                            // The name is taken as the raw attribute text with no
                                            // check, so an empty attribute gives an empty name.
                                            this.name = attr.Value;
                                            break;
                                        }

                                        case Key.t1:
                                        case Key.PositionLeft:
                                        {
                                            // TryToUShort fills the nullable position; a value it
                                            // rejects is reported and the field keeps its old
                                            // value.
                                            if (attr.Value.TryToUShort(out var value))
                                            {
                                                this.positionLeft = value;
                                            }
                                            else
                                            {
                                                node.ReportError(tAttribute, ErrorType.NotAValidValue, true);
                                            }
                                            break;
                                        }

                                        case Key.t2:
                                        case Key.PositionRight:
                                        {
                                            if (attr.Value.TryToUShort(out var value))
                                            {
                                                this.positionRight = value;
                                            }
                                            else
                                            {
                                                node.ReportError(tAttribute, ErrorType.NotAValidValue, true);
                                            }
                                            break;
                                        }

                                        // Names that match a Key member with no attribute branch,
                                        // such as b, are only warned about.
                                        default:
                                        {
                                            node.ReportWarning(attr.Name.ToString(), WarningType.ToDoImplementFully);
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    node.ReportWarning(attr.Name.ToString(), WarningType.ToDoImplementFully);
                                }
                            }

                            // Children are read after the attributes; only an element named
                            // exactly "b" is loaded, because this parse is case-sensitive.
                            foreach (var child in node.Elements())
                            {
                                if (!Enum.TryParse<Key>(child.Name.ToString(), out var tAttribute))
                                {
                                    node.ReportWarning(child.Name.ToString(), WarningType.ToDoImplementFully);
                                    continue;
                                }

                                switch (tAttribute)
                                {
                                    case Key.b:
                                        {
                                            // Stops the whole load and returns false as soon as
                                            // the base data cannot be read.
                                            if (!this.LoadBaseData(child))
                                            {
                                                return false;
                                            }

                                            break;
                                        }

                                    default:
                                        {
                                            node.ReportWarning(tAttribute.ToString(), WarningType.ToDoImplementFully);
                                            break;
                                        }
                                }
                            }

                            break;
                        }

                    default:
                        {
                            // An unknown version is reported here, and the method still goes on to
                            // return true.
                            node.ReportError(Resource.PDE0007, false); // invalid version
                            break;
                        }
                }
            }
            else
            {
                node.ReportError("Attribute " + Resource.S0010, ErrorType.Mandatory, false); // Missing attribute
                // This is one of two false results in this method, the other being a base data
                // failure.
                return false;
            }

            // Returned after the YC214 branch, even if individual attribute values were rejected
            // and reported.
            return true;
        }
        #endregion Methods

        #region Key

        /// <summary>The XML names of the attributes and child elements.</summary>
        private enum Key : int
        {
            /// <summary>
            /// Each field pairs an even short alias with the odd long name that Save writes, so t0
            /// and Name both load the name.
            /// </summary>
            t0 = 0,
            Name = 1,
            t1 = 2,
            PositionLeft = 3,
            t2 = 4,
            PositionRight = 5,
            /// <summary>
            /// b is the base data child element and v the version attribute; neither one is a data
            /// field of this item.
            /// </summary>
            b = 6,
            v = 7,
        }
        #endregion Key
        #endregion TableItem
    }
    #endregion TYdi
}
