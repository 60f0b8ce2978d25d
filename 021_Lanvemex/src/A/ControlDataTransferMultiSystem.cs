/*
 * Stores the settings of a TransferMultiSystem control-data entry and converts them to and from
 * XML attributes. The settings are an instruction, a direction instruction, two free-defined order
 * values kept as text, and two byte distances. Every property setter clears IsEmpty. IsEmpty then
 * decides whether Save writes any values and whether Load reads attributes beyond the template
 * ones. Save writes content only for storage version 82. Load reads versions 82 and 76, which
 * differ only in how the free-defined values are checked. Parse fills the fields from tokens split
 * out of one string, and the equality members compare the stored values together with IsEmpty.
 */
using System;
using System.Globalization;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
    internal sealed class ControlDataTransferMultiSystem: ControlDataBase,Lanvemex.Components.Data.PatternData.State.IControlDataTransferMultiSystem,Lanvemex.Components.Data.PatternData.State.IControlDataTransferMultiSystemRw
    {
        #region CONSTANTS

        /// <summary>
        /// Load matches these names against attribute names without regard to case. Each c0 to c5
        /// is accepted as a second name for the field named right after it, and v holds the
        /// version.
        /// </summary>
        private enum AttributeName
        {
            c0,
            transfermultisysteminstruction,
            c1,
            transferdirectioninstruction,
            c2,
            freedefinedordervalueleft,
            c3,
            freedefinedordervalueright,
            c4,
            maxdistance,
            c5,
            distancefromracking,
            v,
        }
        #endregion

        #region MEMBER

        private Lanvemex.Components.Data.PatternData.State.IControlDataEnums.TransferMultiSystem _instruction;
        private Lanvemex.Components.Data.PatternData.State.IControlDataEnums.TransferDirectionInstruction _directionInstruction;
        /// <summary>
        /// Stored as text. The version 82 loader accepts it only if it parses as an unsigned
        /// number, and Save treats null and empty text the same, writing no attribute.
        /// </summary>
        private string _freeDefinedOrderValueLeft;
        private string _freeDefinedOrderValueRight;
        /// <summary>
        /// The byte range limits this to 0 through 255. Larger attribute text fails to load and
        /// records an error.
        /// </summary>
        private byte _maxDistance;
        private byte _distanceFromRacking;
        #endregion

        #region CONSTRUCTORS

        public ControlDataTransferMultiSystem()
        {
        }

        /// <summary>
        /// Sets only the main instruction. The other five fields keep their defaults: null strings,
        /// zero distances and the default direction.
        /// </summary>
        public ControlDataTransferMultiSystem(Lanvemex.Components.Data.PatternData.State.IControlDataEnums.TransferMultiSystem a): base(true)
        {
            this._instruction=a;
        }
        #endregion

        #region OPERATIONS

        public static bool operator ==(ControlDataTransferMultiSystem a,ControlDataTransferMultiSystem b)
        {
            // Casting b to object makes this a reference comparison, so the operator is not called
            // again. Two null references compare equal here.
            if((a==((object)b)))
            {
                return true;
            }

            // At most one side can be null here, because the reference check above already
            // returned true when both were null.
            if((((object)a==null)||((object)b==null)))
            {
                return false;
            }

            // The instruction, IsEmpty and the other five values must all agree. The nested checks
            // fall through to false at the first mismatch.
            if(((a._instruction==b._instruction)&&(a.IsEmpty==b.IsEmpty)))
            {
                if((a.TransferDirectionInstruction==b.TransferDirectionInstruction))
                {
                    // String == compares contents ordinally, so null and empty differ. A freshly
                    // constructed instance holds null, while a version 82 load of "0" stores an
                    // empty string, so the two are not equal.
                    if((a.FreeDefinedOrderValueLeft==b.FreeDefinedOrderValueLeft))
                    {
                        if((a.FreeDefinedOrderValueRight==b.FreeDefinedOrderValueRight))
                        {
                            if((a.MaxDistance==b.MaxDistance))
                            {
                                return (a.DistanceFromRacking==b.DistanceFromRacking);
                            }
                        }
                    }
                }
            }

            return false;
        }

        public static bool operator !=(ControlDataTransferMultiSystem a,ControlDataTransferMultiSystem b)
        {
            return !(a==b);
        }

        public Lanvemex.Components.Data.PatternData.State.IControlDataTransferMultiSystemRw GetWriteable()
        {
            // When IsWriteable is true, the caller receives the clone from LanvemexClone cast to
            // the writable interface, so edits stay off this instance. Otherwise this instance is
            // returned.
            if(this.IsWriteable)
            {
                return ((Lanvemex.Components.Data.PatternData.State.IControlDataTransferMultiSystemRw)((object)this.LanvemexClone()));
            }

            return this;
        }
        #endregion

        #region PROPERTIES

        public override Lanvemex.Components.Data.PatternData.State.ControlDataKind Kind
        {
            get
            {
                return Lanvemex.Components.Data.PatternData.State.ControlDataKind.TransferMultiSystem;
            }
        }

        public Lanvemex.Components.Data.PatternData.State.IControlDataEnums.TransferMultiSystem TransferMultiSystemInstruction
        {
            get
            {
                return this._instruction;
            }
            set
            {
                this._instruction=value;
                this.IsEmpty = false;
            }
        }

        /// <summary>
        /// This setter, like the others, clears IsEmpty even when assigning null or zero. Setting
        /// any one value therefore makes Save write both enums and both distances.
        /// </summary>
        public string FreeDefinedOrderValueLeft
        {
            get
            {
                return this._freeDefinedOrderValueLeft;
            }
            set
            {
                this._freeDefinedOrderValueLeft=value;
                this.IsEmpty = false;
            }
        }

        public string FreeDefinedOrderValueRight
        {
            get
            {
                return this._freeDefinedOrderValueRight;
            }
            set
            {
                this._freeDefinedOrderValueRight=value;
                this.IsEmpty = false;
            }
        }

        public byte MaxDistance
        {
            get
            {
                return this._maxDistance;
            }
            set
            {
                this._maxDistance=value;
                this.IsEmpty = false;
            }
        }

        public byte DistanceFromRacking
        {
            get
            {
                return this._distanceFromRacking;
            }
            set
            {
                this._distanceFromRacking=value;
                this.IsEmpty = false;
            }
        }

        public Lanvemex.Components.Data.PatternData.State.IControlDataEnums.TransferDirectionInstruction TransferDirectionInstruction
        {
            get
            {
                return this._directionInstruction;
            }
            set
            {
                this._directionInstruction=value;
                this.IsEmpty = false;
            }
        }
        #endregion

        #region IContractBase

        public override System.Xml.Linq.XElement Save(Lanvemex.Components.Data.PatternData.IStorageSchema schema,System.Xml.Linq.XElement targetNode)
        {
            // The schema supplies the version under UOV.TransferMultiSystem. A value of 0 returns
            // null and leaves targetNode untouched.
            var a=schema.GetVersion(UOV.TransferMultiSystem);
            if((a!=0))
            {
                targetNode.SetAttribute(AttributeName.v,a);
                // Version 82 is the only layout Save produces. Other non-zero versions get just
                // the v attribute.
                if((a==82))
                {
                    this.SaveTemplateAttributes(a,targetNode);
                    if(this.IsEmpty==false)
                    {
                        // Both enums and both distances are always written, but the free-defined
                        // values only when non-empty. An empty value therefore reloads as an unset
                        // field, not as an empty string.
                        targetNode.SetAttribute(AttributeName.transfermultisysteminstruction,this._instruction);
                        targetNode.SetAttribute(AttributeName.transferdirectioninstruction,this._directionInstruction);
                        if(!string.IsNullOrEmpty(this._freeDefinedOrderValueLeft))
                        {
                            targetNode.SetAttribute(AttributeName.freedefinedordervalueleft,this._freeDefinedOrderValueLeft);
                        }

                        if(!string.IsNullOrEmpty(this._freeDefinedOrderValueRight))
                        {
                            targetNode.SetAttribute(AttributeName.freedefinedordervalueright,this._freeDefinedOrderValueRight);
                        }

                        targetNode.SetAttribute(AttributeName.maxdistance,this._maxDistance);
                        targetNode.SetAttribute(AttributeName.distancefromracking,this._distanceFromRacking);
                    }
                }

                return targetNode;
            }

            return null;
        }

        public override bool Load(System.Xml.Linq.XElement node)
        {
            // These receive the uint parses of the two free-defined values. Their numbers are only
            // compared with zero and are never stored.
            uint HtHash=default(uint),VlHash=default(uint);
            int? VVersion=node.GetIntAttribute(AttributeName.v);
            // A node without a v attribute loads nothing, returns true and leaves every field
            // unchanged.
            if(!VVersion.HasValue)
            {
                return true;
            }

            if(VVersion.Value==82)
            {
                // IsEmpty is checked after LoadTemplateAttributes has run, so the state that call
                // leaves decides whether any of the six values is read.
                this.LoadTemplateAttributes(VVersion.Value,node);
                if(this.IsEmpty==false)
                {
                    foreach(var VAttribute in node.Attributes())
                    {
                        AttributeName VTransferMultiSystemProperty;
                        // Names that do not parse as an AttributeName are skipped silently.
                        // Matching ignores case, so "MaxDistance" and "maxdistance" reach the same
                        // branch.
                        if(System.Enum.TryParse<AttributeName>(VAttribute.Name.ToString(),true,out VTransferMultiSystemProperty))
                        {
                            switch(VTransferMultiSystemProperty)
                            {
                                case AttributeName.v:
                                    {
                                        break;
                                    }

                                case AttributeName.c0:
                                case AttributeName.transfermultisysteminstruction:
                                    {
                                        // This enum parse is case-sensitive and also accepts
                                        // numeric text. On failure the field is reset to the enum
                                        // default, an error is recorded, and later attributes are
                                        // still read.
                                        if(!System.Enum.TryParse<Lanvemex.Components.Data.PatternData.State.IControlDataEnums.TransferMultiSystem>(VAttribute.Value,out _instruction))
                                        {
                                            FileReport.AddError(node.Name.ToString(),VAttribute.Name.ToString(),ErrorType.InvalidValue,false);
                                        }

                                        break;
                                    }

                                case AttributeName.c1:
                                case AttributeName.transferdirectioninstruction:
                                    {
                                        if(!System.Enum.TryParse<Lanvemex.Components.Data.PatternData.State.IControlDataEnums.TransferDirectionInstruction>(VAttribute.Value,out _directionInstruction))
                                        {
                                            FileReport.AddError(node.Name.ToString(),VAttribute.Name.ToString(),ErrorType.InvalidValue,false);
                                        }

                                        break;
                                    }

                                case AttributeName.c2:
                                case AttributeName.freedefinedordervalueleft:
                                    {
                                        // The text must parse as a uint. "12" is stored as "12"
                                        // and "0" becomes an empty string. "-3" or "abc" records
                                        // an error and leaves the field unchanged. The raw text is
                                        // what gets stored, so any white space around the number
                                        // that the parse allows is kept.
                                        if(uint.TryParse(VAttribute.Value,out HtHash))
                                        {
                                            _freeDefinedOrderValueLeft=((HtHash>0)?VAttribute.Value:string.Empty);
                                        }
                                        else
                                        {
                                            FileReport.AddError(node.Name.ToString(),VAttribute.Name.ToString(),ErrorType.InvalidValue,false);
                                        }

                                        break;
                                    }

                                case AttributeName.c3:
                                case AttributeName.freedefinedordervalueright:
                                    {
                                        if(uint.TryParse(VAttribute.Value,out VlHash))
                                        {
                                            // Same rule as the left value: a positive number keeps
                                            // its original text, and zero becomes an empty string.
                                            _freeDefinedOrderValueRight=((VlHash>0)?VAttribute.Value:string.Empty);
                                        }
                                        else
                                        {
                                            FileReport.AddError(node.Name.ToString(),VAttribute.Name.ToString(),ErrorType.InvalidValue,false);
                                        }

                                        break;
                                    }

                                case AttributeName.c4:
                                case AttributeName.maxdistance:
                                    {
                                        // NumberStyles.Integer with a null provider uses the
                                        // current culture. "300" overflows a byte, so _maxDistance
                                        // falls back to 0 and an error is recorded.
                                        if(!byte.TryParse(VAttribute.Value,System.Globalization.NumberStyles.Integer,null,out _maxDistance))
                                        {
                                            FileReport.AddError(node.Name.ToString(),VAttribute.Name.ToString(),ErrorType.InvalidValue,false);
                                        }

                                        break;
                                    }

                                case AttributeName.c5:
                                case AttributeName.distancefromracking:
                                    {
                                        // The same byte rule applies, so "-1" or "256" leaves the
                                        // distance at 0 with an error.
                                        if(!byte.TryParse(VAttribute.Value,System.Globalization.NumberStyles.Integer,null,out _distanceFromRacking))
                                        {
                                            FileReport.AddError(node.Name.ToString(),VAttribute.Name.ToString(),ErrorType.InvalidValue,false);
                                        }

                                        break;
                                    }

                                default:
                                    {
                                        FileReport.AddWarning(node.Name.ToString(),VAttribute.Name.ToString(),WarningType.UnknownAttribute);
                                        break;
                                    }
                            }
                        }
                    }
                }
            }
            else if(VVersion.Value==76)
            {
                this.LoadTemplateAttributes(VVersion.Value,node);
                if(this.IsEmpty==false)
                {
                    foreach(var VAttribute in node.Attributes())
                    {
                        AttributeName VTransferMultiSystemProperty;
                        if(System.Enum.TryParse<AttributeName>(VAttribute.Name.ToString(),true,out VTransferMultiSystemProperty))
                        {
                            switch(VTransferMultiSystemProperty)
                            {
                                case AttributeName.v:
                                    {
                                        break;
                                    }

                                case AttributeName.c0:
                                case AttributeName.transfermultisysteminstruction:
                                    {
                                        if(!System.Enum.TryParse<Lanvemex.Components.Data.PatternData.State.IControlDataEnums.TransferMultiSystem>(VAttribute.Value,out _instruction))
                                        {
                                            FileReport.AddError(node.Name.ToString(),VAttribute.Name.ToString(),ErrorType.InvalidValue,false);
                                        }

                                        break;
                                    }

                                case AttributeName.c1:
                                case AttributeName.transferdirectioninstruction:
                                    {
                                        if(!System.Enum.TryParse<Lanvemex.Components.Data.PatternData.State.IControlDataEnums.TransferDirectionInstruction>(VAttribute.Value,out _directionInstruction))
                                        {
                                            FileReport.AddError(node.Name.ToString(),VAttribute.Name.ToString(),ErrorType.InvalidValue,false);
                                        }

                                        break;
                                    }

                                case AttributeName.c2:
                                case AttributeName.freedefinedordervalueleft:
                                    {
                                        // Any text is stored as it is, including "0" or
                                        // non-numeric text, unlike the version 82 branch, which
                                        // turns "0" into an empty string.
                                        _freeDefinedOrderValueLeft=VAttribute.Value;
                                        break;
                                    }

                                case AttributeName.c3:
                                case AttributeName.freedefinedordervalueright:
                                    {
                                        _freeDefinedOrderValueRight=VAttribute.Value;
                                        break;
                                    }

                                case AttributeName.c4:
                                case AttributeName.maxdistance:
                                    {
                                        if(!byte.TryParse(VAttribute.Value,System.Globalization.NumberStyles.Integer,null,out _maxDistance))
                                        {
                                            FileReport.AddError(node.Name.ToString(),VAttribute.Name.ToString(),ErrorType.InvalidValue,false);
                                        }

                                        break;
                                    }

                                case AttributeName.c5:
                                case AttributeName.distancefromracking:
                                    {
                                        if(!byte.TryParse(VAttribute.Value,System.Globalization.NumberStyles.Integer,null,out _distanceFromRacking))
                                        {
                                            FileReport.AddError(node.Name.ToString(),VAttribute.Name.ToString(),ErrorType.InvalidValue,false);
                                        }

                                        break;
                                    }

                                default:
                                    {
                                        FileReport.AddWarning(node.Name.ToString(),VAttribute.Name.ToString(),WarningType.UnknownAttribute);
                                        break;
                                    }
                            }
                        }
                    }
                }
            }
            else
            {
                // Any version other than 82 or 76 records an error against "Version", but the
                // method still returns true.
                FileReport.AddError(node.Name.ToString(),"Version",ErrorType.InvalidValue,false);
            }

            return true;
        }
        #endregion

        #region IControlDataEnumBase

        public override bool Parse(string text)
        {
            // The tokens are read by position: instruction, direction, left value, right value,
            // then a fifth token that goes to DistanceFromRacking. If trailing tokens are missing,
            // those fields keep their current values.
            var VValues=text.Split("".ToCharArray());
            // A bad first or second token returns false at once, after TryParse has reset that
            // field to its default. Fields set from earlier tokens keep their new values.
            if(!System.Enum.TryParse<Lanvemex.Components.Data.PatternData.State.IControlDataEnums.TransferMultiSystem>(VValues[0],out _instruction))
            {
                return false;
            }

            if(VValues.Length>1)
            {
                if(!System.Enum.TryParse<Lanvemex.Components.Data.PatternData.State.IControlDataEnums.TransferDirectionInstruction>(VValues[1],out _directionInstruction))
                {
                    return false;
                }
            }

            if(VValues.Length>2)
            {
                // The free-defined tokens are stored without the unsigned-number check that the
                // version 82 load applies.
                _freeDefinedOrderValueLeft=VValues[2];
            }

            if(VValues.Length>3)
            {
                _freeDefinedOrderValueRight=VValues[3];
            }

            if(VValues.Length>4)
            {
                // The fifth token sets DistanceFromRacking, and nothing in Parse writes
                // MaxDistance. A token such as "300" fails the byte parse, which returns false
                // with the distance reset to 0.
                if(!byte.TryParse(VValues[4],NumberStyles.Integer,null,out _distanceFromRacking))
                {
                    return false;
                }
            }

            // Parse writes the fields directly rather than through the setters, so IsEmpty keeps
            // whatever value it had.
            return true;
        }
        #endregion

        #region object

        public override bool Equals(object obj)
        {
            ControlDataTransferMultiSystem objA=(obj as ControlDataTransferMultiSystem);
            if(objA==null)
            {
                // A boxed int unboxes into int?, so Equals(3) is passed to EqualsValue. Any object
                // that is neither this class nor an int yields false.
                System.Nullable<int> VA=(obj as System.Nullable<int>);
                if(VA.HasValue)
                {
                    return this.EqualsValue(VA.GetValueOrDefault());
                }

                return false;
            }

            return this==objA;
        }

        public override bool EqualsValue(int a)
        {
            // Only the main instruction's byte is compared, so instances with different directions
            // or distances can all match the same int. Values outside 0 to 255 never match.
            return (((byte)(this._instruction))==a);
        }

        public override int GetHashCode()
        {
            if(this.IsEmpty)
            {
                // Every empty instance hashes to 18, while a filled one uses the base class hash.
                return (18);
            }

            return base.GetHashCode();
        }
        #endregion
    }
}
