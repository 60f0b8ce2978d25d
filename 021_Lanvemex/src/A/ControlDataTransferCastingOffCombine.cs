/*
 * Stores one TransferCastingOffCombine instruction for a control-data entry and converts it to and
 * from XML attributes. Only the property setter clears IsEmpty. IsEmpty then decides whether Save
 * writes the instruction and whether Load reads anything beyond the template attributes. Save asks
 * the storage schema for a version and writes content only for version 98. Load accepts only
 * version 98 and records problems through FileReport instead of failing. The == operator, Equals,
 * EqualsValue and GetHashCode are all built from the instruction's byte value, and ==, Equals and
 * GetHashCode also use IsEmpty.
 */
using System;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
    internal sealed class ControlDataTransferCastingOffCombine: ControlDataBase,Lanvemex.Components.Data.PatternData.State.IControlDataTransferCastingOffCombine,Lanvemex.Components.Data.PatternData.State.IControlDataTransferCastingOffCombineRw
    {
        #region CONSTANTS

        /// <summary>
        /// Load matches these names against attribute names without regard to case. c0 is accepted
        /// as a second name for the instruction attribute, and v holds the storage version.
        /// </summary>
        private enum AttributeName
        {
            c0,
            transfercastingoffcombineinstruction,
            v,
        }
        #endregion

        #region MEMBER

        /// <summary>
        /// The setter, Parse, Load and the one-argument constructor all write this field, but only
        /// the setter also clears IsEmpty.
        /// </summary>
        private Lanvemex.Components.Data.PatternData.State.IControlDataEnums.TransferCastingOffCombine _instruction;
        #endregion

        #region CONSTRUCTORS

        public ControlDataTransferCastingOffCombine()
        {
        }

        /// <summary>
        /// Assigns the field directly instead of going through the property, so IsEmpty is left to
        /// whatever the base constructor sets.
        /// </summary>
        public ControlDataTransferCastingOffCombine(Lanvemex.Components.Data.PatternData.State.IControlDataEnums.TransferCastingOffCombine a): base(true)
        {
            this._instruction=a;
        }
        #endregion

        #region OPERATIONS

        public static bool operator ==(ControlDataTransferCastingOffCombine a,ControlDataTransferCastingOffCombine b)
        {
            // One operand is typed object, so this is a plain reference comparison. It does not
            // call this operator again, and it makes two nulls equal.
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

            // Both the instruction and IsEmpty must match. An empty instance therefore never
            // equals a filled one, even when both hold the default instruction.
            if((a._instruction==b._instruction))
            {
                return (a.IsEmpty==b.IsEmpty);
            }

            return false;
        }

        public static bool operator !=(ControlDataTransferCastingOffCombine a,ControlDataTransferCastingOffCombine b)
        {
            return !(a==b);
        }

        public Lanvemex.Components.Data.PatternData.State.IControlDataTransferCastingOffCombineRw GetWriteable()
        {
            // When IsWriteable is true, the caller gets the clone from LanvemexClone, so later
            // edits do not reach this instance. Otherwise this same instance is returned.
            if(this.IsWriteable)
            {
                return ((Lanvemex.Components.Data.PatternData.State.IControlDataTransferCastingOffCombineRw)((object)this.LanvemexClone()));
            }

            return this;
        }
        #endregion

        #region PROPERTIES

        public override Lanvemex.Components.Data.PatternData.State.ControlDataKind Kind
        {
            get
            {
                return Lanvemex.Components.Data.PatternData.State.ControlDataKind.TransferCastingOffCombine;
            }
        }

        public Lanvemex.Components.Data.PatternData.State.IControlDataEnums.TransferCastingOffCombine TransferCastingOffCombineInstruction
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
        #endregion

        #region IContractBase

        public override System.Xml.Linq.XElement Save(Lanvemex.Components.Data.PatternData.IStorageSchema schema,System.Xml.Linq.XElement targetNode)
        {
            // A version of 0 makes the method return null without touching targetNode.
            var a=schema.GetVersion(StorageType.TransferCastingOffCombine);
            if((a!=0))
            {
                targetNode.SetAttribute(AttributeName.v,a);
                // Only version 98 writes the template attributes and the instruction. Any other
                // non-zero version leaves the node holding just the v attribute.
                if((a==98))
                {
                    this.SaveTemplateAttributes(a,targetNode);
                    if(this.IsEmpty==false)
                    {
                        targetNode.SetAttribute(AttributeName.transfercastingoffcombineinstruction,this._instruction);
                    }
                }

                return targetNode;
            }

            return null;
        }

        public override bool Load(System.Xml.Linq.XElement node)
        {
            // A node without a v attribute loads nothing and still returns true.
            int? VVersion=node.GetIntAttribute(AttributeName.v);
            if(!VVersion.HasValue)
            {
                return true;
            }

            if(VVersion.Value==98)
            {
                this.LoadTemplateAttributes(VVersion.Value,node);
                // IsEmpty is checked after LoadTemplateAttributes has run, so the state that call
                // leaves behind decides whether the instruction is read.
                if(this.IsEmpty==false)
                {
                    foreach(var VAttribute in node.Attributes())
                    {
                        AttributeName VTransferCastingOffCombineProperty;
                        // Attribute names that do not parse as an AttributeName are skipped
                        // without any warning.
                        if(System.Enum.TryParse<AttributeName>(VAttribute.Name.ToString(),true,out VTransferCastingOffCombineProperty))
                        {
                            switch(VTransferCastingOffCombineProperty)
                            {
                                case AttributeName.c0:
                                case AttributeName.transfercastingoffcombineinstruction:
                                    {
                                        // This overload is case-sensitive and also accepts numeric
                                        // text. If parsing fails, _instruction is reset to the
                                        // enum's default, an error is recorded, and the loop
                                        // continues.
                                        if(!System.Enum.TryParse<Lanvemex.Components.Data.PatternData.State.IControlDataEnums.TransferCastingOffCombine>(VAttribute.Value,out _instruction))
                                        {
                                            FileReport.AddError(node.Name.ToString(),VAttribute.Name.ToString(),ErrorType.InvalidValue,false);
                                        }

                                        break;
                                    }

                                case AttributeName.v:
                                    {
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
                // An unsupported version is recorded as an error against "Version", but the method
                // still returns true, as it does on every path.
                FileReport.AddError(node.Name.ToString(),"Version",ErrorType.InvalidValue,false);
            }

            return true;
        }
        #endregion

        #region IControlDataEnumBase

        public override bool Parse(string text)
        {
            // Reads the whole text as one enum name or number. The field is written directly, so
            // IsEmpty does not change. On failure the field becomes the enum default.
            return System.Enum.TryParse<Lanvemex.Components.Data.PatternData.State.IControlDataEnums.TransferCastingOffCombine>(text,out _instruction);
        }
        #endregion

        #region object

        public override bool Equals(object obj)
        {
            ControlDataTransferCastingOffCombine objA=(obj as ControlDataTransferCastingOffCombine);
            if(objA==null)
            {
                // A boxed int unboxes into int?, so Equals(5) compares 5 with the instruction's
                // byte value. Any object that is neither this class nor an int gives false.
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
            // Only the low byte of the instruction is compared. An instruction with value 5
            // matches a == 5, and any a below 0 or above 255 can never match.
            return (((byte)(this._instruction))==a);
        }

        public override int GetHashCode()
        {
            // Every empty instance shares the hash 97, and a filled one hashes to its instruction
            // byte, so two instances that compare equal with == always get the same hash.
            if(this.IsEmpty)
            {
                return (97);
            }

            return ((byte)(this._instruction));
        }
        #endregion
    }
}
