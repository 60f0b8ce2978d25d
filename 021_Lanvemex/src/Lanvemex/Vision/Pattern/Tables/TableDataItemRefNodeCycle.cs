/*
 * Represents one node of a cycle table item: an optional numeric value and a description, tied to
 * a design region by its key and owned by a TableItemRefCycle. Save and Load map these to XML
 * attributes under storage version 1, and Load writes the fields directly. The Value and
 * Description setters refuse null while the region key is 0, log an undo entry through
 * TransactionManager when an owner is set, mark the owner modified and raise NodeChanged. Process
 * replays undo entries through those setters, and FindDesignRegionData resolves the region key
 * through the owner's table and presenter.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Pattern.Tables
{
   internal sealed class TableItemRefNodeCycle : ITableItemRefNodeCycle, ITableItemRefNodeBase, IDataContractRef, IDataContract
   {
      /// <summary>
      /// Key 0 means no region; the setters then refuse to set Value or Description to null.
      /// </summary>
      private Key16 m_RegionKey;
      /// <summary>
      /// May be null, and SetOwner rebinds it; while null, changes record no undo entries and mark
      /// nothing modified.
      /// </summary>
      private TableItemRefCycle m_TableData;
      private ushort? m_Value;
      private string m_Description;
      /// <summary>
      /// Handlers added through NodeChanged are held here and notified by OnNodeChanged.
      /// </summary>
      private readonly WeakEvent m_NodeChanged = new WeakEvent();

      public event EventHandler<EventArgs<TableItemRefNodeCycleProperties>> NodeChanged
      {
         add
         {
            this.m_NodeChanged.Add(value);
         }
         remove
         {
            this.m_NodeChanged.Remove(value);
         }
      }
    
      public TableItemRefNodeCycle(TableItemRefCycle tableData, Key16 regionKey)
      {
         m_TableData = tableData;
         m_RegionKey = regionKey;
      }


      public XElement Save(IStorageSchema schema, XElement targetNode)
      {
         // Version 0 omits the node (null is returned); only version 1 is written, and any other
         // version throws.
         int nodeType = schema.GetVersion(global::A.UOV.TableItemRefNodeCycle);

         if (nodeType == 0)
            return null;

         switch (nodeType)
         {
               case 1:
                  // Only present values are written: a null value, an empty description or a
                  // region key of 0 adds nothing.
                  if (this.m_Value.HasValue)
                     targetNode.SetAttributeValue("value", this.m_Value);

                  if (!string.IsNullOrEmpty(this.m_Description))
                     targetNode.SetAttributeValue("description", this.m_Description);

                  if (this.m_RegionKey.Key != 0)
                     targetNode.SetAttributeValue("regionKey", m_RegionKey);

                  // nodeType is stamped only if another attribute was written, so an empty node
                  // returns null; for example, value 5 alone gives value="5" and nodeType="1".
                  if (targetNode.HasAttributes)
                     targetNode.SetAttributeValue("nodeType", nodeType);

                  break;
               default:
                  throw new InvalidDataContractException(base.GetType().FullName + "nodeType" + nodeType);
         }

         return (!targetNode.HasAttributes) ? null : targetNode;
      }


      public bool Load(XElement node)
      {
         ushort argument;
         // Only version 1 is read; a missing or different version is logged and returns false.
         int? nodeType = node.ReadVersion("nodeType");

         if (nodeType.HasValue && nodeType.Value == 1)
         {
            foreach (XAttribute attribute in node.Attributes())
            {
               string localName = attribute.Name.LocalName;
               if (localName=="value"){
                  // A value that isn't a ushort is logged and the previous value is kept, since
                  // m_Value is assigned only on success.
                  if (ushort.TryParse(attribute.Value, out argument))
                     this.m_Value = new ushort?(argument);
                  else
                     FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.FormatError, false);
               }
               else if (localName == "description"){
                  // Description is taken verbatim, including an empty string.
                  this.m_Description = attribute.Value;
               }
               else if (localName == "regionKey"){
                  // Fields are written directly, so the setters' null check, undo recording, owner
                  // update and NodeChanged don't apply during loading.
                  if (!Key16.TryParse(attribute.Value, out this.m_RegionKey))
                     FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.FormatError, false);
               }
               else if (localName != "nodeType"){
                  FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnknownAttribute);
               }
            }
            return true;
         }
         FileReport.AddError(node.Name.LocalName, "nodeType", ErrorType.UnknownElement, false);
         return false;
      }


      /// <summary>
      /// Replays an undo record. Redo applies the recorded new value and any other process type
      /// applies the old one. Records for other property enums are ignored, but an unknown member
      /// of this enum throws.
      /// </summary>
      public void Process(IDataTaskRef dataTaskRef, ProcessType processType)
      {
         TableItemRefNodeCycleProperties? nodeType = dataTaskRef.Property as TableItemRefNodeCycleProperties?;
         
         if (nodeType != null)
         {
            TableItemRefNodeCycleProperties nodeTypeValue = nodeType.GetValueOrDefault();

            switch (nodeTypeValue)
            {
                  case TableItemRefNodeCycleProperties.Description:
                     // Assigning through the properties runs their null check, undo recording,
                     // owner update and NodeChanged.
                     Description = processType == ProcessType.Redo
                                       ? ((IDataTaskRef<string>)dataTaskRef).NewValue
                                       : ((IDataTaskRef<string>)dataTaskRef).OldValue;
                     break;
                  case TableItemRefNodeCycleProperties.Value:
                     Value = processType == ProcessType.Redo
                                 ? ((IDataTaskRef<ushort?>)dataTaskRef).NewValue
                                 : ((IDataTaskRef<ushort?>)dataTaskRef).OldValue;
                     break;
               default:
                  throw new ArgumentException();
            }
         }
      }


      public ushort? Value
      {
         get
         {
            return m_Value;
         }
         set
         {
            if (this.m_Value != value)
            {
               // Setting null throws whenever the region key is 0, whatever Description holds;
               // with a nonzero key, null is allowed.
               if (!value.HasValue && this.m_RegionKey.Key == 0)
                  throw new InvalidOperationException("Condition for Value '' Description can not be null at the same time.");
               // The old value goes into the undo entry before the field changes; the owner is
               // then marked modified, and NodeChanged fires last.
               this.OnPropertyChange<ushort?>(this.m_Value, value, TableItemRefNodeCycleProperties.Value);
               this.m_Value = value;
               TableItemRefCycle tableData = this.m_TableData;
               if (tableData != null)
                  tableData.SetModified();
               this.OnNodeChanged(TableItemRefNodeCycleProperties.Value);
            }
         }
      }


      public string Description
      {
         get
         {
            return m_Description;
         }
         set
         {
            // Plain string equality: null and an empty string are different, so changing null to
            // "" counts as a change.
            if (!(this.m_Description == value))
            {
               // Same rule as Value: null is refused only when the region key is 0.
               if (value == null && this.m_RegionKey.Key == 0)
                  throw new InvalidOperationException("Condition for Value '' Description can not be null at the same time.");
               this.OnPropertyChange<string>(this.m_Description, value, TableItemRefNodeCycleProperties.Description);
               this.m_Description = value;
               TableItemRefCycle tableData = this.m_TableData;
               if (tableData != null)
                  tableData.SetModified();
               this.OnNodeChanged(TableItemRefNodeCycleProperties.Description);
            }
         }
      }


      /// <summary>
      /// Read-only: the key comes from the constructor or Load, never from a setter.
      /// </summary>
      public Key16 RegionKey
      {
         get
         {
            return m_RegionKey;
         }
      }


      public IDesignRegionData FindDesignRegionData()
      {
         TableItemRefCycle tableData = this.m_TableData;
         // A missing owner, table or presenter, or a presenter that isn't IPatternData, yields
         // null.
         ITableRefCycle table = tableData == null ? null : tableData.TableRefCycle;
         ITableDataPresenter presenter = table == null ? null : table.Presenter;
         IPatternData patternData = presenter as IPatternData;
         if (patternData == null)
            return null;
         // Returns the first region whose Key.Key equals this node's key, or null if none matches.
         return patternData.DesignStateData.Regions.FirstOrDefault(new Func<IDesignRegionData, bool>(this.FindDesignRegionData));
      }


      /// <summary>
      /// Copies only Value and Description, through the target's setters, so the target's own
      /// checks and notifications run; the region key and owner aren't copied.
      /// </summary>
      public void CopyTo(ITableItemRefNodeCycle target)
      {
         target.Value = this.m_Value;
         target.Description = this.m_Description;
      }

      #region Implementation

      #region Helper Methods

      private bool FindDesignRegionData(IDesignRegionData designRegionData)
      {
        return designRegionData.Key.Key == this.m_RegionKey.Key;
      }
      
      /// <summary>
      /// Rebinds the owner without raising NodeChanged or marking anything modified.
      /// </summary>
      internal void SetOwner(TableItemRefCycle parent)
      {
        this.m_TableData = parent;
      }

       void OnPropertyChange<TTaskDataType>(TTaskDataType oldValue, TTaskDataType newValue, Enum property)
       {
          // Undo entries are recorded only for owned nodes, and only when a TransactionManager
          // instance exists.
          if (m_TableData != null)
            TransactionManager.Instance?.AddDataTaskElementIfTransactionIsOpen<TTaskDataType>(this, oldValue, newValue, property);

       }
      

       void OnNodeChanged(TableItemRefNodeCycleProperties nodeType)
       {
         // Fired after the field and the owner are updated, carrying the changed property as the
         // argument.
         this.m_NodeChanged.FireEvent(this, new EventArgs<TableItemRefNodeCycleProperties>(nodeType));
      }


      #endregion
      #endregion
   }
}
