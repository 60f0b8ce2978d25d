/*
 * Holds one region's entry inside a CarriageSpeed: a region key plus an editable description and
 * optional speed. Setters record old and new values for undo only while a parent is attached, then
 * mark the parent modified and raise NodeChanged. Process replays those values through the same
 * setters. FindDesignRegionData resolves the key against the regions of the pattern data reached
 * through the parent's table presenter. Save and Load persist the three values as XML attributes
 * under the schema's version for this node type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.JobHandling.DataModel;

namespace Lanvemex.Vision.Metric.Figures
{
    internal sealed class TableItemRefNodeCarriageSpeed : ITableItemRefNodeCarriageSpeed
    {
        /// <summary>
        /// Owner notified on edits; null detaches the node, which stops undo recording in ActionLog
        /// and the SetModified calls.
        /// </summary>
        private CarriageSpeed _parent;
    
	    /// <summary>
	    /// Set only by the constructor or Load; no setter changes it, and CopyTo leaves it alone.
	    /// </summary>
	    private Key16 _regionKey;

        private string _description;
	    /// <summary>
	    /// Null means no speed is set; Save then omits the attribute.
	    /// </summary>
	    private ushort? _speed;

        private readonly WeakEvent _nodeChanged = new WeakEvent();

        public TableItemRefNodeCarriageSpeed(CarriageSpeed parent, Key16 regionKey)
        {
            _regionKey = regionKey;
            _parent = parent;
        }

        public event EventHandler<EventArgs<TableItemRefNodeCarriageSpeedProperties>> NodeChanged
        {
            add { _nodeChanged.Add(value); }
            remove { _nodeChanged.Remove(value); }
        }

        public string Description
        {
            get
            {
                return _description;
            }

            set
            {
                // The guard keeps unchanged assignments, including replays from Process, from
                // logging, marking modified or raising NodeChanged.
                if(_description != value)
                {
                    ActionLog(_description, value, TableItemRefNodeCarriageSpeedProperties.Description);

                    _description = value;

                    _parent?.SetModified();
                OnNodeChanged(TableItemRefNodeCarriageSpeedProperties.Description);
                }
            }
        }
        public ushort? Speed
        {
            get
            {
                return _speed;
            }

            set
            {
                // Lifted nullable comparison: going from null to 0 counts as a change.
                if(_speed != value)
                {
                    ActionLog(_speed, value , TableItemRefNodeCarriageSpeedProperties.Speed);

                    _speed = value;

                    _parent?.SetModified();
                OnNodeChanged(TableItemRefNodeCarriageSpeedProperties.Speed);
                }
            }
        }

        public Key16 RegionKey
        {
            get { return _regionKey; }
        }

        public IDesignRegionData FindDesignRegionData()
        {
            // Each link in the chain may be null, and a presenter that is not IPatternData also
            // gives null.
            if (_parent?.Table?.Presenter is IPatternData patternData)
            {
                // Matches on the raw Key values; with duplicates the first region wins, and no
                // match returns null.
                return patternData.DesignStateData.Regions.FirstOrDefault(x => x.Key.Key == _regionKey.Key);
            }

            return null;
        }

        public void CopyTo(ITableItemRefNodeCarriageSpeed target)
        {
            // The region key is not copied, so the target keeps its own region; values pass
            // through the target's setters and so log and notify.
            target.Description  = this._description;
            target.Speed        = this._speed;
        }

        /// <summary>
        /// Re-parents without logging or events; a non-null parent re-enables undo recording.
        /// </summary>
        internal void UpdateOwner(CarriageSpeed parent)
        {
            _parent = parent;
        }
    
        private void OnNodeChanged(TableItemRefNodeCarriageSpeedProperties changeProperty)
        {
            _nodeChanged.FireEvent(this, new EventArgs<TableItemRefNodeCarriageSpeedProperties>(changeProperty));
        }

        private void ActionLog<T>(T valueOld, T valueNew, Enum property)
        {
            // Detached nodes skip recording; the null-conditional also skips it when no
            // TransactionManager instance exists.
            if (_parent != null)
                TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen(this, valueOld, valueNew, property);
        }

        public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            // Null for properties of another enum type, which leaves the call without effect.
            var taskElementProperty = dataTaskRef.Property as TableItemRefNodeCarriageSpeedProperties?;

            if(taskElementProperty != null)
            {
                switch (taskElementProperty.Value)
                {
                    case TableItemRefNodeCarriageSpeedProperties.Description:
                        // Undo takes the old value, redo the new one, both through the setters.
                        Description = (processType == ProcessType.Undo)
                                    ? ((IDataTaskRef<string>)dataTaskRef).OldValue
                                    : ((IDataTaskRef<string>)dataTaskRef).NewValue;
                        break;
                    case TableItemRefNodeCarriageSpeedProperties.Speed:
                        Speed = (processType == ProcessType.Undo)
                                    ? ((IDataTaskRef<ushort?>)dataTaskRef).OldValue
                                    : ((IDataTaskRef<ushort?>)dataTaskRef).NewValue;
                        break;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

#region save load
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // Uninitialized writes nothing and yields null; any version without a case throws.
            switch((long)schema.GetVersion(global::A.UOV.TableItemRefNodeCarriageSpeed))
            {
                case (long)StoreVersion.Uninitialized:
                {
                    return null;
                }
                case (long)StoreVersion.Migration1_0_0_0:
                {
                    // A region key of 0 is treated as unset and not written.
                    if(_regionKey.Key != 0)
                    {
                        targetNode.Add(new XAttribute(@"RegionKey",  _regionKey) );
                    }
                    if(_speed != null)
                    {
                        targetNode.Add(new XAttribute(@"Speed",  _speed) );
                    }
                    if(!string.IsNullOrWhiteSpace(_description))
                    {
                        targetNode.Add(new XAttribute(@"Description",  _description) );
                    }
                
                    break;
                }
                default:
                    throw new NotSupportedException(GetType().Name + ": Storage version is not defined: " + schema.GetVersion(global::A.UOV.TableItemRefNodeCarriageSpeed));
            }

            
            // Only attributes count here since this node writes no child elements; an item with no
            // data returns null and gets no Version.
            if(targetNode.HasAttributes)
            {
                targetNode.SetAttributeValue("Version", schema.GetVersion(global::A.UOV.TableItemRefNodeCarriageSpeed));
                return targetNode;
            }
            return null;
        }
     
        public bool Load(XElement node)
        {
            XName nodeName = node.Name;

            // The Version attribute must name a StoreVersion.
            if (Enum.TryParse<StoreVersion>((string)node.Attribute("Version"), out var storeVersion) == false)
            {
                // A missing Version attribute casts to null, fails TryParse and lands here too.
                node.Document.AddError(node.Name.LocalName,ErrorType.VersionUnsupported);
                return false;
            }
            else
            {
                switch (storeVersion)
                {
                    case StoreVersion.Migration1_0_0_0:
                    {
                        foreach (var attribute in node.Attributes())
                        {
                            switch (attribute.Name.LocalName)
                            {
                                case @"RegionKey":
                                {
                                    // A failed parse reports an error and keeps the constructor's
                                    // key; loading goes on with the next attribute.
                                    if(!(Key16.TryParse(attribute.Value ,out var regionKey)))
                                    {
                                        node.Document.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.LoadAttributeFailed);
                                        break;
                                    }
                                    _regionKey = regionKey;
                                    break;
                                }
                                case @"Speed":
                                {
                                    // Non-numeric or out-of-range text, such as 70000, fails
                                    // ushort.TryParse and keeps the previous speed.
                                    if(!ushort.TryParse(attribute.Value, out var speed))
                                    {
                                        node.Document.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.LoadAttributeFailed);
                                        break;
                                    }
                                    _speed = speed;
                                    break;
                                }
                                case @"Description":
                                {
                                 // Assigned straight to the field, so loading neither logs, marks
                                 // modified nor raises NodeChanged.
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

                        break;
                    }
                    default:
                    {
                        node.Document.AddError(node.Name.LocalName,ErrorType.VersionUnsupported);
                        return false;
                    }
                }
            }

            // True even when attributes failed to parse; those failures reach the caller only
            // through the document's errors.
            return true;
        }
#endregion

    }
}
