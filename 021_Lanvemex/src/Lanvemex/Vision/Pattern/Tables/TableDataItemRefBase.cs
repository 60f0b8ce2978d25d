/*
 * Keeps six item-level settings for table item references on top of DataContractRefWithId: a
 * color, four flags and a sort index. It keeps them in step with XML storage, undo/redo and
 * copying. Save writes only values that differ from their defaults and nests the base's data under
 * an itemOwnerData child, while Load reads them straight back into the fields. Every setter runs
 * the same sequence: skip if unchanged, record an undo entry while a transaction is open, store
 * the value, call AddIdleElement on m_TableDataSheetCycle if set, then call the subclass's
 * OnChange. Process replays undo entries and CopyBaseTo copies to another instance, both through
 * those same setters.
 */
using System;
using System.Xml.Linq;
using System.Xml.Serialization;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;
using System.Runtime.Serialization;
using DataContractRefWithId = Lanvemex.Vision.FJD;
using TableDataRef = A.TableRefCollectionBase;
using TableDataItemRefProperties = A.DAD;

namespace Lanvemex.Vision.Pattern.Tables
{
   /// <summary>
   /// Subclasses supply IsDirectValue and OnChange; the constructor passes the owning TableDataRef
   /// straight to the base.
   /// </summary>
   internal abstract class TableDataItemRefBase : DataContractRefWithId, ITableItemRefParameterBase, ITableItemRefBase, IDataContractRef, IDataContract, ILanvemexCloneable<ITableItemRefBase>, IComparable
   {
      /// <summary>
      /// DataColor.Empty means no color is chosen; Save omits it then, and
      /// OnCopyDataContractReferences replaces it with a key-derived color.
      /// </summary>
      private DataColor m_ItemColor;
      private bool m_IsFavorite;
      private bool m_IsOverwritable;
      private bool m_IsInSetup;
      /// <summary>
      /// Defaults to 0, which Save leaves out.
      /// </summary>
      private ushort m_SortIndex;
      private bool m_IsUsedInSintralFunction;

      protected TableDataItemRefBase(TableDataRef parent) : base(parent)
      {
         // IsOverwritable starts true, so only false is ever stored; the other flags start false.
         this.m_ItemColor = DataColor.Empty;
         this.m_IsOverwritable = true;
      }

      #region Overrides of DataContractRef

      public override XElement Save(IStorageSchema schema, XElement targetNode)
      {
         // The schema decides the storage version: 0 means this data isn't written at all (null is
         // returned), 3 is the only layout written, and anything else throws.
         int nodeType = schema.GetVersion(StorageNode.TableItemRefBase);
         switch (nodeType)
         {
            case 0:
               return null;
            case 3:
               // Each attribute is written only when it differs from its default (Empty color,
               // false flags, true for isOverwritable, sort index 0), so an all-default item adds
               // no attributes here.
               if (!(this.m_ItemColor == DataColor.Empty))
                  targetNode.SetAttributeValue("itemColor", this.m_ItemColor.ToString());
               if (this.m_IsUsedInSintralFunction)
                  targetNode.SetAttributeValue("isUsedInSintralFunction", m_IsUsedInSintralFunction);
               if (this.m_IsFavorite)
                  targetNode.SetAttributeValue("isFavorite", m_IsFavorite);
               if (!this.m_IsOverwritable)
                  targetNode.SetAttributeValue("isOverwritable", m_IsOverwritable);
               if (this.m_IsInSetup)
                  targetNode.SetAttributeValue("isInSetup", m_IsInSetup);
               if (this.m_SortIndex != 0)
                  targetNode.SetAttributeValue("sortIndex", m_SortIndex);
               // The base's data is nested under an itemOwnerData child; if base.Save returns
               // null, XElement.Add ignores it and no child is added.
               targetNode.Add(base.Save(schema, new XElement("itemOwnerData")));
               // nodeType is stamped only when something was written, so an all-default item with
               // no base data has no attributes and Save returns null; for example, an item with
               // only IsFavorite true gets isFavorite="true" and nodeType="3" and is returned.
               if (targetNode.HasAttributes || targetNode.HasElements)
                  targetNode.SetAttributeValue("nodeType", nodeType);
               return !targetNode.HasAttributes ? null : targetNode;
            default:
               throw new InvalidDataContractException(base.GetType().FullName + "nodeType" + nodeType);
         }
      }

      public override bool Load(XElement node)
      {
         // Without a readable nodeType the node is rejected: an error is logged and false is
         // returned so the caller knows the item wasn't loaded.
         int? nodeType = node.GetNodeType(null);
         if (!nodeType.HasValue)
         {
            FileReport.AddError(node.Name.LocalName, node.Name.ToString(), ErrorType.UnknownElement, false);
            return false;
         }

         // Only version 3 is read; any other version is logged as an error but still returns true,
         // with the fields untouched.
         if (nodeType.Value == 3)
         {
            // Attributes go straight into the fields, bypassing the setters, so loading records no
            // undo entries and calls no OnChange.
            foreach (XAttribute attribute in node.Attributes())
            {
               switch (attribute.Name.LocalName)
               {
                  case "itemColor":
                     try
                     {
                        // A color the DataColor constructor rejects is logged and the previous
                        // color is kept; loading carries on with the next attribute.
                        this.m_ItemColor = new DataColor(attribute.Value);
                     }
                     catch (Exception ex)
                     {
                        FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.FormatError,
                           string.Concat(attribute.Value, " is not a valid ", typeof(DataColor).FullName, ": ", ex.Message), false);
                     }
                     break;
                  case "isUsedInSintralFunction":
                     // bool.TryParse sets its out field to false when parsing fails, so a
                     // malformed value logs a format error and leaves the flag false; for
                     // isOverwritable that replaces the default true.
                     if (!bool.TryParse(attribute.Value, out this.m_IsUsedInSintralFunction))
                        FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.FormatError, false);
                     break;
                  case "isFavorite":
                     if (!bool.TryParse(attribute.Value, out this.m_IsFavorite))
                        FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.FormatError, false);
                     break;
                  case "isOverwritable":
                     if (!bool.TryParse(attribute.Value, out this.m_IsOverwritable))
                        FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.FormatError, false);
                     break;
                  // id and nodeType need no action here; nodeType was already read above.
                  case "id":
                     break;
                  case "isInSetup":
                     if (!bool.TryParse(attribute.Value, out this.m_IsInSetup))
                        FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.FormatError, false);
                     break;
                  case "sortIndex":
                     // sortIndex must fit a ushort (0 to 65535); text such as "70000" or "-1"
                     // fails TryParse, is logged, and leaves the field 0.
                     if (!ushort.TryParse(attribute.Value, out this.m_SortIndex))
                        FileReport.AddError(node.Name.LocalName, attribute.Name.LocalName, ErrorType.FormatError, false);
                     break;
                  case "nodeType":
                     break;
                  default:
                     FileReport.AddWarning(node.Name.LocalName, attribute.Name.LocalName, WarningType.UnknownAttribute);
                     break;
               }
            }

            // Only an itemOwnerData child is handed to base.Load, and a failure there aborts with
            // false; any other child only raises a warning.
            foreach (XElement element in node.Elements())
            {
               if (element.Name.LocalName == "itemOwnerData")
               {
                  if (!base.Load(element))
                     return false;
               }
               else
                  FileReport.AddWarning(node.Name.LocalName, element.Name.LocalName, WarningType.UnknownSubElement);
            }
         }
         else
            FileReport.AddError(node.Name.LocalName, "nodeType", ErrorType.UnknownElement, false);

         return true;
      }

      public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
      {
         // The base replays its own records first; below, only records whose Property is a
         // TableDataItemRefProperties value are handled, and all others pass through untouched.
         base.Process(dataTaskRef, processType);
         
         TableDataItemRefProperties? nodeType = dataTaskRef.Property as TableDataItemRefProperties?;
         if (nodeType != null)
         {
            // Redo applies the recorded NewValue and any other process type applies OldValue; the
            // casts expect the record's generic type to match the property, and an unknown enum
            // member throws ArgumentException.
            switch (nodeType.GetValueOrDefault())
            {
               case TableDataItemRefProperties.ItemColor:
                  this.ItemColor = processType == ProcessType.Redo ? ((IDataTaskRef<DataColor>)dataTaskRef).NewValue : ((IDataTaskRef<DataColor>)dataTaskRef).OldValue;
                  break;
               case TableDataItemRefProperties.IsFavorite:
                  this.IsFavorite = processType == ProcessType.Redo ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                  break;
               case TableDataItemRefProperties.IsOverwritable:
                  this.IsOverwritable = processType == ProcessType.Redo ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                  break;
               case TableDataItemRefProperties.IsInSetup:
                  this.IsInSetup = processType == ProcessType.Redo ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                  break;
               case TableDataItemRefProperties.IsUsedInSintralFunction:
                  this.IsUsedInSintralFunction = processType == ProcessType.Redo ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                  break;
               case TableDataItemRefProperties.SortIndex:
                  this.SortIndex = processType == ProcessType.Redo ? ((IDataTaskRef<ushort>)dataTaskRef).NewValue : ((IDataTaskRef<ushort>)dataTaskRef).OldValue;
                  break;
               default:
                  throw new ArgumentException();
            }
         }
      }


      #endregion

      #region Implementation of ITableItemRefParameterBase

      public DataColor ItemColor
      {
         get
         {
            return this.m_ItemColor;
         }
         set
         {
            // Equal values return at once, so no undo entry, idle element or OnChange is produced.
            // The old value is read for the undo entry before the field is overwritten, and
            // OnChange runs last so subclasses see the new value; the setters below follow the
            // same order.
            if (!(this.m_ItemColor == value))
            {
               this.AddDataTaskElementIfTransactionIsOpen<DataColor>(this.m_ItemColor, value, TableDataItemRefProperties.ItemColor);
               this.m_ItemColor = value;
               if (this.m_TableDataSheetCycle != null)
                  this.m_TableDataSheetCycle.AddIdleElement();
               this.OnChange(TableDataItemRefProperties.ItemColor);
            }
         }
      }


      public bool IsFavorite
      {
         get
         {
            return this.m_IsFavorite;
         }
         set
         {
            if (this.m_IsFavorite != value)
            {
               this.AddDataTaskElementIfTransactionIsOpen<bool>(this.m_IsFavorite, value, TableDataItemRefProperties.IsFavorite);
               this.m_IsFavorite = value;
               if (this.m_TableDataSheetCycle != null)
                  this.m_TableDataSheetCycle.AddIdleElement();
               this.OnChange(TableDataItemRefProperties.IsFavorite);
            }
         }
      }


      public bool IsOverwritable
      {
         get
         {
            return this.m_IsOverwritable;
         }
         set
         {
            if (this.m_IsOverwritable != value)
            {
               this.AddDataTaskElementIfTransactionIsOpen<bool>(this.m_IsOverwritable, value, TableDataItemRefProperties.IsOverwritable);
               this.m_IsOverwritable = value;
               if (this.m_TableDataSheetCycle != null)
                  this.m_TableDataSheetCycle.AddIdleElement();
               this.OnChange(TableDataItemRefProperties.IsOverwritable);
            }
         }
      }


      public bool IsInSetup
      {
         get
         {
            return this.m_IsInSetup;
         }
         set
         {
            if (this.m_IsInSetup != value)
            {
               this.AddDataTaskElementIfTransactionIsOpen<bool>(this.m_IsInSetup, value, TableDataItemRefProperties.IsInSetup);
               this.m_IsInSetup = value;
               if (this.m_TableDataSheetCycle != null)
                  this.m_TableDataSheetCycle.AddIdleElement();
               this.OnChange(TableDataItemRefProperties.IsInSetup);
            }
         }
      }


      public bool IsUsedInSintralFunction
      {
         get
         {
            return this.m_IsUsedInSintralFunction;
         }
         set
         {
            if (this.m_IsUsedInSintralFunction != value)
            {
               this.AddDataTaskElementIfTransactionIsOpen<bool>(this.m_IsUsedInSintralFunction, value, TableDataItemRefProperties.IsUsedInSintralFunction);
               this.m_IsUsedInSintralFunction = value;
               if (this.m_TableDataSheetCycle != null)
                  this.m_TableDataSheetCycle.AddIdleElement();
               this.OnChange(TableDataItemRefProperties.IsUsedInSintralFunction);
            }
         }
      }


      /// <summary>
      /// XmlIgnore only affects XmlSerializer; Save and Load still store this value as sortIndex.
      /// </summary>
      [XmlIgnore]
      public ushort SortIndex
      {
         get
         {
            return this.m_SortIndex;
         }
         set
         {
            if (this.m_SortIndex != value)
            {
               this.AddDataTaskElementIfTransactionIsOpen<ushort>(this.m_SortIndex, value, TableDataItemRefProperties.SortIndex);
               this.m_SortIndex = value;
               if (this.m_TableDataSheetCycle != null)
                  this.m_TableDataSheetCycle.AddIdleElement();
               this.OnChange(TableDataItemRefProperties.SortIndex);
            }
         }
      }


      /// <summary>
      /// Each subclass decides this; nothing in this class reads it.
      /// </summary>
      public abstract bool IsDirectValue { get; }

      #endregion

      #region Implementation of ITableItemRefBase

      /// <summary>
      /// Base data is copied first, and a target that isn't a TableDataItemRefBase gets only that.
      /// Values go through the target's setters, so the target records undo entries and calls
      /// OnChange for each field that changes. SortIndex is not among the copied values.
      /// </summary>
      public override void CopyBaseTo(DataContractRefWithId target, bool copyReferences)
      {
         base.CopyBaseTo(target, copyReferences);
         if (!(target is TableDataItemRefBase))
            return;
         var itemCopy = (TableDataItemRefBase)target;
         itemCopy.ItemColor = this.m_ItemColor;
         itemCopy.IsFavorite = this.m_IsFavorite;
         itemCopy.IsOverwritable = this.m_IsOverwritable;
         itemCopy.IsInSetup = this.m_IsInSetup;
         itemCopy.IsUsedInSintralFunction = this.m_IsUsedInSintralFunction;
      }


      /// <summary>
      /// Only an item without a color gets one: the color is derived from the item's Key and
      /// written directly to the field, with no undo entry or OnChange. An item that already has a
      /// color keeps it.
      /// </summary>
      protected void OnCopyDataContractReferences()
      {
         if (!(this.m_ItemColor == DataColor.Empty))
            return;
         Key16 key = this.Key;
         this.m_ItemColor = key.ToColor();
      }


      #endregion

      #region Implementation

      #region Helper Methods

      /// <summary>
      /// Called by every setter after the field is stored and m_TableDataSheetCycle is notified,
      /// including when Process replays a change.
      /// </summary>
      protected abstract void OnChange(TableDataItemRefProperties change);

      #endregion
      #endregion
   }
}
