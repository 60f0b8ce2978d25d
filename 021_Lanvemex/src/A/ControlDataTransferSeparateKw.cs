/*
 * Stores one TransferSeparateKw instruction for a control-data entry and converts it to and from
 * XML attributes. Only the property setter clears IsEmpty. IsEmpty then decides whether Save
 * writes the instruction and whether Load reads past the template attributes. Save writes content
 * only when the schema reports version 96, and Load accepts only version 96, reporting problems
 * through FileReport. The == operator, Equals, EqualsValue and GetHashCode are all built from the
 * instruction's byte value, and ==, Equals and GetHashCode also use IsEmpty.
 */
using System;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
    internal sealed class ControlDataTransferSeparateKw: ControlDataBase,Lanvemex.Components.Data.PatternData.State.IControlDataTransferSeparateKw,Lanvemex.Components.Data.PatternData.State.IControlDataTransferSeparateKwRw
    {
        #region CONSTANTS

        /// <summary>
        /// Load matches these names without regard to case. c0 is an alternative name for the
        /// instruction attribute, and v holds the version.
        /// </summary>
        private enum AttributeName
        {
            c0,
            transferseparatekwinstruction,
            v,
        }
        #endregion

        #region MEMBER

        /// <summary>
        /// The setter, Parse and Load all write this field, but only the setter clears IsEmpty.
        /// </summary>
        private Lanvemex.Components.Data.PatternData.State.IControlDataEnums.TransferSeparateKw _instruction;
        #endregion

        #region CONSTRUCTORS

        public ControlDataTransferSeparateKw()
        {
        }
        #endregion

        #region OPERATIONS

        public static bool operator ==(ControlDataTransferSeparateKw a,ControlDataTransferSeparateKw b)
        {
            // Because b is cast to object, this compares references and does not call this
            // operator again. Two nulls are therefore equal.
            if((a==((object)b)))
            {
                return true;
            }

            if((((object)a==null)||((object)b==null)))
            {
                return false;
            }

            // An instance counts as equal only when the instruction and IsEmpty both match, so an
            // empty instance never equals a filled one that holds the same default value.
            if((a._instruction==b._instruction))
            {
                return (a.IsEmpty==b.IsEmpty);
            }

            return false;
        }

        public static bool operator !=(ControlDataTransferSeparateKw a,ControlDataTransferSeparateKw b)
        {
            return !(a==b);
        }

        public Lanvemex.Components.Data.PatternData.State.IControlDataTransferSeparateKwRw GetWriteable()
        {
            if(this.IsWriteable)
            {
                // When IsWriteable is true, a clone from LanvemexClone is returned so changes do
                // not affect this instance. Otherwise this instance is returned.
                return ((Lanvemex.Components.Data.PatternData.State.IControlDataTransferSeparateKwRw)((object)this.LanvemexClone()));
            }

            return this;
        }
        #endregion

        #region PROPERTIES

        public override Lanvemex.Components.Data.PatternData.State.ControlDataKind Kind
        {
            get
            {
                return Lanvemex.Components.Data.PatternData.State.ControlDataKind.TransferSeparateKw;
            }
        }

        public Lanvemex.Components.Data.PatternData.State.IControlDataEnums.TransferSeparateKw TransferSeparateKwInstruction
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
            // A version of 0 returns null and writes nothing.
            var a=schema.GetVersion(StorageType.TransferSeparateKw);
            if((a!=0))
            {
                targetNode.SetAttribute(AttributeName.v,a);
                // Only version 96 adds the template attributes and the instruction. Other non-zero
                // versions write just the v attribute.
                if((a==96))
                {
                    this.SaveTemplateAttributes(a,targetNode);
                    if(this.IsEmpty==false)
                    {
                        targetNode.SetAttribute(AttributeName.transferseparatekwinstruction,this._instruction);
                    }
                }

                return targetNode;
            }

            return null;
        }

        public override bool Load(System.Xml.Linq.XElement node)
        {
            int? VVersion=node.GetIntAttribute(AttributeName.v);
            // A missing v attribute is treated as nothing to load, and the method returns true.
            if(!VVersion.HasValue)
            {
                return true;
            }

            if(VVersion.Value==96)
            {
                this.LoadTemplateAttributes(VVersion.Value,node);
                // IsEmpty is checked after LoadTemplateAttributes has run, so that call decides
                // whether the instruction is read.
                if(this.IsEmpty==false)
                {
                    foreach(var VAttribute in node.Attributes())
                    {
                        AttributeName VTransferSeparateKwProperty;
                        if(System.Enum.TryParse<AttributeName>(VAttribute.Name.ToString(),true,out VTransferSeparateKwProperty))
                        {
                            switch(VTransferSeparateKwProperty)
                            {
                                case AttributeName.c0:
                                case AttributeName.transferseparatekwinstruction:
                                    {
                                        // This parse is case-sensitive and also accepts numeric
                                        // text. A failure resets _instruction to the enum default
                                        // and records an error, without stopping the loop.
                                        if(!System.Enum.TryParse<Lanvemex.Components.Data.PatternData.State.IControlDataEnums.TransferSeparateKw>(VAttribute.Value,out _instruction))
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
                // A wrong version records an error, yet the method still returns true, as it does
                // on every path.
                FileReport.AddError(node.Name.ToString(),"Version",ErrorType.InvalidValue,false);
            }

            return true;
        }
        #endregion

        #region IControlDataEnumBase

        public override bool Parse(string text)
        {
            // Writes the field directly, so IsEmpty is unchanged. A failed parse leaves the enum
            // default.
            return System.Enum.TryParse<Lanvemex.Components.Data.PatternData.State.IControlDataEnums.TransferSeparateKw>(text,out _instruction);
        }
        #endregion

        #region object

        public override bool Equals(object obj)
        {
            ControlDataTransferSeparateKw objA=(obj as ControlDataTransferSeparateKw);
            if(objA==null)
            {
                // Unboxing into int? lets Equals(2) compare 2 with the instruction's byte value.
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
            // Only the instruction's low byte is compared, so any a outside 0 to 255 returns
            // false.
            return (((byte)(this._instruction))==a);
        }

        public override int GetHashCode()
        {
            if(this.IsEmpty)
            {
                // Every empty instance shares the hash 49, and a filled one returns its
                // instruction byte, so instances that compare equal with == get the same hash.
                return (49);
            }

            return ((byte)(this._instruction));
        }
        #endregion
    }
}
