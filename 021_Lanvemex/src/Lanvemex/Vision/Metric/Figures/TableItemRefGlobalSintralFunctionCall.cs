/*
 * Represents one global Sintral function call entry in a table: it holds a name, description,
 * instruction code, an optional position and a SintralUsedTableKeysData bound to the same parent
 * collection. Each setter records the old and new value for undo, marks the owning table modified
 * and raises TableItemChanged. Process replays recorded values back through those setters for undo
 * and redo. Save writes the fields as attributes under the schema's version for this Kind. Load
 * assigns them straight to the fields, bypassing the setters.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.TablesGridView;

namespace Lanvemex.Vision.Metric.Figures
{
    internal sealed class TableItemRefGlobalSintralFunctionCall : FJD, ITableItemRefGlobalSintralFunctionCall
    {
        /// <summary>
        /// Created with the same parent as the item and re-pointed by SetTable, so its owner
        /// follows the item's table.
        /// </summary>
        private readonly SintralUsedTableKeysData _sintralUsedTableKeysData;
        /// <summary>
        /// Null means no position is set; Save then writes no Position attribute.
        /// </summary>
        private SintralInstructionPosition? _position;
        private readonly WeakEvent _tableItemChanged = new WeakEvent();
        /// <summary>
        /// These start empty rather than null, so the whitespace checks in Save skip them until a
        /// value is set.
        /// </summary>
        private string _description = string.Empty;
        private string _name = string.Empty;
        private string _instructionCode = string.Empty;

        public TableItemRefGlobalSintralFunctionCall(global::A.TableRefCollectionBase parent)
            : base(parent)
        {
            _sintralUsedTableKeysData = new SintralUsedTableKeysData(parent);
        }

        /// <summary>
        /// Builds a detached copy: the null parent leaves the copy without a table, and CopyTo
        /// without the key copies the base data and the four value fields through the copy's
        /// setters.
        /// </summary>
        public override ITableItemRefBase  QC()
        {
            var copy = new TableItemRefGlobalSintralFunctionCall(null);
            CopyTo(copy, false);
            return copy;
        }

        public ITableItemRefGlobalSintralFunctionCall LanvemexClone()
        {
            // The cast holds because QC builds and returns this concrete type.
            return (ITableItemRefGlobalSintralFunctionCall)QC();
        }

        public event EventHandler<EventArgs<TableItemRefGlobalSintralFunctionCallProperties>> TableItemChanged
        {
            add { _tableItemChanged.Add(value); }
            remove { _tableItemChanged.Remove(value); }
        }

        public override TableKind Kind => TableKind.GlobalSintralFunctionCall;

        public ITableRefGlobalSintralFunctionCall Table => _table as ITableRefGlobalSintralFunctionCall;

        public ISintralUsedTableKeysData SintralUsedTableKeysData => _sintralUsedTableKeysData;
	
		/// <summary>
		/// Main table number taken from the item's Key; SubIndex reads the sub number from the same
		/// Key.
		/// </summary>
		public ushort MainIndex 
        {
            get
            {
                ushort subIndex;
                 var mainIndex = Key.GetTableMainNumber(); subIndex = Key.GetTableSubNumber();
                return mainIndex;
            }
        
        }

        /// <summary>
        /// Maps the offset of Kind from GlobalSintralGroupOutputCommandsCr4 to a
        /// GlobalSintralGroupMainIndex value by position in Enum.GetValues order, so an offset of 2
        /// yields the third value; an offset at or past the number of values asserts in debug
        /// builds and throws ArgumentException.
        /// </summary>
        public GlobalSintralGroupMainIndex GroupIndex
        {
            get 
            {
                var index = (int)Kind-(int)TableKind.GlobalSintralGroupOutputCommandsCr4;
                GlobalSintralGroupMainIndex[] mainIndexValues = (GlobalSintralGroupMainIndex[])Enum.GetValues(typeof(GlobalSintralGroupMainIndex));
                if (index < mainIndexValues.Length)
                {
                    return mainIndexValues[index];
                }
                else
                {
                    Debug.Assert(false, "TObsege");
                    throw new ArgumentException("Tobsege");
                }    
            }
        }

        public ushort SubIndex
        {
            get
            {
                ushort subIndex;
                 var mainIndex = Key.GetTableMainNumber(); subIndex = Key.GetTableSubNumber();
                return subIndex;
            }
        }

        /// <summary>
        /// Cast assumes the parent is a TableRefBaseImplementation; with no parent this throws.
        /// Pattern kinds after P2301 count as sub items.
        /// </summary>
        /// <summary>
        /// Whether the pattern can't be knitted without this call.
        /// </summary>
        public bool IsMandatory { get; set; }

        public bool IsSubItem => _table.PatternKind >PatternKind.P2301;

	    public string Description
        {
            get
            {
                return _description;
            }

            set
            {
                // The equality guard keeps no-op assignments, including those made by Process and
                // CopyTo, from recording an undo task, marking the table modified or raising an
                // event.
                if(_description != value)
                {
                    // Recorded before the field changes so the task captures the previous value
                    // that Undo restores.
                    RecordTaskIfTransactionIsOpen(_description, value, TableItemRefGlobalSintralFunctionCallProperties.Description);

                    _description = value;

                    // With no table, as on a copy made by QC, only the event fires.
                    _table?.SetModified();
                OnTableItemChanged(TableItemRefGlobalSintralFunctionCallProperties.Description);
                }
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                if(_name != value)
                {
                    RecordTaskIfTransactionIsOpen(_name, value , TableItemRefGlobalSintralFunctionCallProperties.Name);

                    _name = value;

                    _table?.SetModified();
                OnTableItemChanged(TableItemRefGlobalSintralFunctionCallProperties.Name);
                }
            }
        }

        public string InstructionCode
        {
            get
            {
                return _instructionCode;
            }

            set
            {
                if(_instructionCode != value)
                {
                    RecordTaskIfTransactionIsOpen(_instructionCode, value , TableItemRefGlobalSintralFunctionCallProperties.InstructionCode);

                    _instructionCode = value;

                    _table?.SetModified();
                OnTableItemChanged(TableItemRefGlobalSintralFunctionCallProperties.InstructionCode);
                }
            }
        }
	
	    public SintralInstructionPosition? Position
        {
            get
            {
                return _position;
            }

            set
            {
                // Lifted nullable comparison: null to a value, or a value to null, counts as a
                // change.
                if(_position != value)
                {
                    RecordTaskIfTransactionIsOpen(_position, value , TableItemRefGlobalSintralFunctionCallProperties.Position);

                    _position = value;

                    _table?.SetModified();
                OnTableItemChanged(TableItemRefGlobalSintralFunctionCallProperties.Position);
                }
            }
        }

        public override void CopyTo(ITableItemRefBase item, bool withKey)
        {
            // Throws InvalidCastException when the target is not this concrete type.
            CopyTo((TableItemRefGlobalSintralFunctionCall)item, withKey);
        }
    
        public void CopyTo(TableItemRefGlobalSintralFunctionCall item, bool withKey = false)
        {
            // Base data goes first, then each field through the target's setters, so the target
            // records tasks and raises events only for values that differ.
            base.CopyBaseTo(item, withKey);

            item.Description = this._description;
            item.Name = this._name;
            item.InstructionCode = this._instructionCode;
            item.Position = this._position;
        }

        internal override void SetTable(global::A.TableRefCollectionBase parent)
        {
            base.SetTable(parent);
            // Keeps the keys data pointing at the same collection as the item after the item
            // moves.
            _sintralUsedTableKeysData.SetOwner(parent);
        }
    
        protected override void OnPropertyChanged(TableItemRefBaseProperty changeProperty)
        {
            // Translates a base property to the same-named member of this item's property enum, so
            // one event serves both; a base name with no such member makes Enum.Parse throw
            // ArgumentException.
            this.OnTableItemChanged((TableItemRefGlobalSintralFunctionCallProperties)Enum.Parse(typeof(TableItemRefGlobalSintralFunctionCallProperties), changeProperty.ToString()));
        }

        private void OnTableItemChanged(TableItemRefGlobalSintralFunctionCallProperties changeProperty)
        {
            _tableItemChanged.FireEvent(this, new EventArgs<TableItemRefGlobalSintralFunctionCallProperties>(changeProperty));
        }

        public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // The base handles its own properties first; the as-cast below yields null for a
            // property of any other enum type, leaving the base's handling as the only effect.
            base.Process(dataTaskRef, processType);

            var taskElementProperty = dataTaskRef.Property as TableItemRefGlobalSintralFunctionCallProperties?;

            if(taskElementProperty != null)
            {
                // Undo applies the old value and redo the new one, going through the setters so
                // the table is marked modified and the event fires.
                switch (taskElementProperty.Value)
                {
                    case TableItemRefGlobalSintralFunctionCallProperties.Description:
                        Description = (processType == ProcessType.Undo)
                                    ? ((IDataTaskRef<string>)dataTaskRef).OldValue
                                    : ((IDataTaskRef<string>)dataTaskRef).NewValue;
                        break;
                    case TableItemRefGlobalSintralFunctionCallProperties.Name:
                        Name = (processType == ProcessType.Undo)
                                    ? ((IDataTaskRef<string>)dataTaskRef).OldValue
                                    : ((IDataTaskRef<string>)dataTaskRef).NewValue;
                        break;
                    case TableItemRefGlobalSintralFunctionCallProperties.InstructionCode:
                        InstructionCode = (processType == ProcessType.Undo)
                                    ? ((IDataTaskRef<string>)dataTaskRef).OldValue
                                    : ((IDataTaskRef<string>)dataTaskRef).NewValue;
                        break;
                    case TableItemRefGlobalSintralFunctionCallProperties.Position:
                        Position = (processType == ProcessType.Undo)
                                    ? ((IDataTaskRef<SintralInstructionPosition?>)dataTaskRef).OldValue
                                    : ((IDataTaskRef<SintralInstructionPosition?>)dataTaskRef).NewValue;
                        break;
                    default:
                        // Reached for a member of this enum that has no case here.
                        throw new NotSupportedException();
                }
            }
        }

        #region save load
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // The schema decides the format per Kind: Uninitialized writes nothing and yields
            // null, and any version without a case throws.
            switch((long)schema.GetVersion(Kind))
            {
                case (long)StoreVersion.Uninitialized:
                {
                    return null;
                }
                case (long)StoreVersion.Migration1_0_0_0:
                {
                    if(!string.IsNullOrWhiteSpace(_name))
                    {
                        // Name and InstructionCode are Base64-encoded while Description is written
                        // as is; whitespace-only values are not written at all.
                        targetNode.Add(new XAttribute(@"Name",  _name.ToBase64Encode()) );
                    }
                    if(!string.IsNullOrWhiteSpace(_instructionCode))
                    {
                        targetNode.Add(new XAttribute(@"InstructionCode",  _instructionCode.ToBase64Encode()) );
                    }
                    if(_position != null)
                    {
                        // Written as the enum's text, which Load parses back with Enum.TryParse.
                        targetNode.Add(new XAttribute(@"Position",  _position) );
                    }
                    if(!string.IsNullOrWhiteSpace(_description))
                    {
                        targetNode.Add(new XAttribute(@"Description",  _description) );
                    }

                    // The keys child is added on every save of this version; if its Save returns
                    // null, XElement.Add ignores it.
                    targetNode.Add(_sintralUsedTableKeysData.Save(schema, new XElement("SintralUsedTableKeys")));
                
                    break;
                }
                default:
                    throw new NotSupportedException(GetType().Name + ": Storage version is not defined: " + schema.GetVersion(Kind));
            }
            
            // A node with nothing written returns null, so an empty item leaves no element;
            // Version is stamped only on nodes that carry data.
            if(targetNode.HasAttributes || targetNode.HasElements)
            {
                targetNode.SetAttributeValue("Version", schema.GetVersion(Kind));
                return targetNode;
            }
            return null;
        }
     
        public override bool Load(XElement node)
        {
            XName nodeName = node.Name;

            // An element name that is not a StoreVersion member reports VersionUnsupported and
            // stops the load.
            if (Enum.TryParse<StoreVersion>(nodeName.LocalName, out var storeVersion) == false)
            {
                node.Document.AddError(node.Name.LocalName,ErrorType.VersionUnsupported);
                return false;
            }
            else
            {
                switch (storeVersion)
                {
                    case StoreVersion.Migration1_0_0_0:
                    {
                        // Attributes may come in any order; unknown ones add a warning and loading
                        // continues.
                        foreach (var attribute in node.Attributes())
                        {
                            switch (attribute.Name.LocalName)
                            {
                                case @"Name":
                                {
                                 // Fields are assigned directly, bypassing the setters, so loading
                                 // them records no undo tasks, marks nothing modified and raises
                                 // no events.
                                 _name = attribute.Value.ToUTF8Decode();
                                    break;
                                }
                                case @"InstructionCode":
                                {
                                 _instructionCode = attribute.Value.ToUTF8Decode();
                                    break;
                                }
                                case @"Position":
                                {
                                    if(Enum.TryParse(attribute.Value , out SintralInstructionPosition position))
                                    {
                                     _position = position;
                                    }
                                    else
                                    {
                                        // A bad Position keeps the previous value and reports an
                                        // error, yet the load still returns true.
                                        node.Document.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.LoadAttributeFailed);
                                    }
                                    break;
                                }
                                case @"Description":
                                {
                                 _description = attribute.Value;
                                    break;
                                }
                                case @"Version": break;
                                default:
                                {
                                    node.Document.AddWarning(node.Name.LocalName , attribute.Name.LocalName , WarningType.UnknownAttribute);
                                    break;
                                }
                            }
                        }
                        foreach (var childnode in node.Elements())
                        {
                            switch (childnode.Name.LocalName)
                            {
                                case @"SintralUsedTableKeys":
                                    {
                                        // A failed keys load aborts with false, after any
                                        // attributes above have already been applied.
                                        if(!_sintralUsedTableKeysData.Load(childnode)){
                                            return false;
                                        }
                                        break;
                                    }
                                default:
                                {
                                    node.Document.AddWarning(node.Name.LocalName , childnode.Name.LocalName , WarningType.UnknownElement);
                                    break;
                                }
                            }
                        }
                        break;
                    }
                    default:
                    {
                        node.Document.AddError(node.Name.LocalName,ErrorType.VersionUnsupported);
                        return false;
                    }
                }
            }

            return true;
        }
		#endregion
    }
}
