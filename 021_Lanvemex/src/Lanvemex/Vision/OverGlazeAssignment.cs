using System;
using System.Collections.Generic;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using System.Linq;

namespace Lanvemex.Vision
{
    /// <summary>
    /// Checks whether a colour belongs to the target's allowed colour set and, only if it does,
    /// writes the assignment inside a transaction.
    /// </summary>
    internal sealed class OverGlazeAssignment : IColorAssignment
    {
        #region System.Object Overrides
        public OverGlazeAssignment ( )
        {
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Assigns a multi-system colour to a plating colour or another multi-system colour.
        /// </summary>
        /// <param name="multiSystemColorKey">The Key of the multi-system colour to be assigned to other colours.</param>
        /// <param name="toAssignedColorKey">The Key the colour to be assigned to the multi-system colour.</param>
        /// <param name="index">The position (index) at which to assign the colour in the multi-system colour.</param>
        public bool AssignMultiSystemColor(Key16 multiSystemColorKey, Key16 toAssignedColorKey, int index, ITableData tableData)
        {
            // Tables are fetched from the passed table data on every call, and nothing is kept
            // between calls.
            ITableMultiSystemColor multiSystemColorTable = MultiSystemColorTableOf(tableData);
            ITableColor colorTable = ColorTableOf(tableData);
            ITableItemMultiSystemColor multiSystemItem = multiSystemColorTable.Get(multiSystemColorKey);
            // The check runs before any write, so a refused assignment returns false and leaves
            // the tables untouched.
            bool allowed = AssignmentAllowed(colorTable.Get(toAssignedColorKey), multiSystemItem, tableData);
            if (allowed)
            {
                // The stored item is changed through a read-write copy, and the change reaches the
                // table only when Set is called.
                ITableItemMultiSystemColorRw multiSystemItemRw = multiSystemItem.GetWriteable();
                var transactionManager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
                var transactionAlreadyActive = transactionManager.StartTransaction(TransactionId.Table_MultiSystemColor_AssignColor);
                transactionManager.StartTask();
                multiSystemItemRw.SetYcColor(index, toAssignedColorKey);
                multiSystemColorTable.Set(multiSystemItemRw);
                transactionManager.CloseTransaction();
            }

            return allowed;
        }

        /// <summary>
        /// Assigns a plating colour to a multi-system colour or another plating colour.
        /// </summary>
        /// <param name="platingColorKey">The Key of the plating colour to be assigned to other colours.</param>
        /// <param name="toAssignedColorKey">The Key of the colour to be assigned to the plating colour.</param>
        /// <param name="index">The position (index) at which to assign the colour in the plating colour.</param>
        public bool AssignPlatingColor(Key16 platingColorKey, Key16 toAssignedColorKey, int index, ITableData tableData)
        {
            // The plating check also covers any multi-system colour that contains this plating
            // colour.
            bool allowed = AssignmentAllowed(platingColorKey, toAssignedColorKey, tableData);
            if (allowed)
            {
                ITablePlatingColor platingColorTable = PlatingColorTableOf(tableData);
                ITableItemPlatingColorRw platingColorItemRw = platingColorTable.Get(platingColorKey).GetWriteable();
                var transactionManager = DependencyInjectionFactory.GetInstance<ITransactionManager>();

                // A transaction is opened only when none is active. Under a caller's open
                // transaction, the change joins it and the caller remains responsible for
                // committing.
                var needsTransaction = false;
                if(!transactionManager.IsTransactionOpened)
                {
                    transactionManager.StartTransaction(TransactionId.Table_PlatingColor_AssignColor);
                    transactionManager.StartTask();
                    needsTransaction = true;
                }
                platingColorItemRw.SetYcColor(index, toAssignedColorKey);
                platingColorTable.Set(platingColorItemRw);
                // Only a transaction opened here is committed here.
                if (needsTransaction)
                {
                    transactionManager.CloseTransaction();
                }
            }
            return allowed;
        }

        /// <summary>
        /// Checks if the given colour can be assigned to the given multi-system colour item.
        /// </summary>
        /// <param name="assignedColor">The colour to be assigned.</param>
        /// <param name="multiSystemItem">The multi-system colour to be assigned to.</param>
        /// <param name="tableData">The colours and systems</param>
        /// <returns>True if the assignment is possible, false if it is not.</returns>
        private static bool AssignmentAllowed(ITableItemColor assignedColor, ITableItemMultiSystemColor multiSystemItem, ITableData tableData)
        {
            var platingColorTable = PlatingColorTableOf(tableData);
            var colorTable = ColorTableOf(tableData);

            // Get all colours defined in the multisystem colour except the undefined colour
            IEnumerable<Key16> availableMultiColorKeys = multiSystemItem.GetYcColors.Where(k => k != Key16.Empty);
            // Collects the concrete colour keys the multi-system colour accepts. A plating colour
            // inside it adds all of its member keys, which flattens one level of nesting.
            List<Key16> availableItemKeys = new List<Key16>();

            IEnumerable<ITableItemColor> availableColors = availableMultiColorKeys.Select(colorTable.Get);
            foreach (ITableItemColor color in availableColors)
            {
                switch (color.Key.GetTableColorType())
                {
                    case TableColorTypes.PlatingColor:
                        // 1. If the color in the multisystem is a platingcolor, add all items from the platingcolor
                        ITableItemPlatingColor multiSystemPlatingColorItem = platingColorTable.Get(color.Key);
                        availableItemKeys.AddRange(multiSystemPlatingColorItem.GetYcColors);
                        break;
                    // Null or undefined colours are recorded by the key they reference, matching
                    // how the assigned colour is resolved further down.
                    default:
                        // Undefined/NullColor
                        if (Key16.IsUndefinedOrNull(color))
                            availableItemKeys.Add(new Key16(((NullColor)color).ColorItemKeyReference));
                        else
                            availableItemKeys.Add(color.Key);
                        break;
                }
            }

            // 2. If the assigned color is a platingcolor, it is allowed as soon as one of its colours is allowed
            if (assignedColor.Key.GetTableColorType() == TableColorTypes.PlatingColor)
            {
                // Each member colour of an assigned plating colour is checked recursively, and
                // undefined member keys are skipped. If no member passes, or the plating colour
                // has no members, the direct key check below still runs.
                if (platingColorTable.Get(assignedColor.Key).GetYcColors
                    .Where(k => k != Key16.Empty)
                    .Select(colorTable.Get)
                    .Select(c => AssignmentAllowed(c, multiSystemItem, tableData))
                    .Any(allowed => allowed))
                {
                    return true;
                }
            }

            // 3. Otherwise the assigned color must be one of the available colours
            Key16 assignedColorKey = assignedColor.Key;
            // A null colour is compared by its referenced key, the same way the available keys
            // were collected.
            if (Key16.IsUndefinedOrNull(assignedColor))
            {
                assignedColorKey.Key = ((NullColor)assignedColor).ColorItemKeyReference;
            }

            // Duplicate keys in the list do no harm, because only membership is tested.
            return availableItemKeys.Contains(assignedColorKey);
        }

        /// <summary>
        /// Checks if the given plating colour can be assigned to the given colour.
        /// </summary>
        /// <param name="platingItem">The plating colour to be assigned to.</param>
        /// <param name="assignedColor">The colour to be assigned.</param>
        /// <param name="tableData">The colours and systems</param>
        /// <returns>True if the assignment is possible, false if it is not.</returns>
        private static bool AssignmentAllowed(Key16 platingItem, Key16 assignedColor, ITableData tableData)
        {
            // A plating colour that sits inside a multi-system colour must pass the multi-system
            // check first and then its own member check. Otherwise only the member check applies.
            var multiSystemColorTable = MultiSystemColorTableOf(tableData);
            var platingColorTable = PlatingColorTableOf(tableData);
            var colorTable = ColorTableOf(tableData);
            bool allowed = true;
            bool containsMultiSystem = false;

            ITableItemMultiSystemColor multiSystemItem = null;
            // Without a multi-system table, only the plating member check runs. Only the first
            // multi-system colour containing the plating colour is considered.
            if (multiSystemColorTable != null)
            {
                foreach (ITableItemMultiSystemColor item in multiSystemColorTable)
                {
                    // This flag is overwritten on every pass, so after the loop it is true only
                    // when the break was taken.
                    containsMultiSystem = item.GetYcColors.Contains(platingItem);
                    if (!containsMultiSystem)
                        continue;

                    multiSystemItem = item;
                    break;
                }
            }

            if (containsMultiSystem)
            {
                // The colour is a part of a multisystem colour - we need to go through the checks as if the colour was being assigned to the multisystem colour
                allowed = AssignmentAllowed(colorTable.Get(assignedColor), multiSystemItem, tableData);
            }

            if (allowed)
            {
                ITableItemPlatingColor platingItemItem = platingColorTable.Get(platingItem);

                ITableItemColor assignedItem = colorTable.Get(assignedColor);
                // A null colour is matched by the key it references, not by its own key.
                if (Key16.IsUndefinedOrNull(assignedItem))
                {
                    ushort nullColorKey = ((NullColor)assignedItem).ColorItemKeyReference;
                    allowed = platingItemItem.GetYcColors.Contains(new Key16(nullColorKey)) ? true : false;
                }
                else
                    allowed = platingItemItem.GetYcColors.Contains(assignedColor) ? true : false;

            }
            return allowed;
        }

        /// <summary>
        /// The three helpers below resolve tables by kind from the same table data.
        /// </summary>
        private static ITableMultiSystemColor MultiSystemColorTableOf(ITableData platingColorDefinitionData)
        {
            return platingColorDefinitionData.TableOf<ITableMultiSystemColor>(TableKind.MultiSystemColor);
        }

        private static ITablePlatingColor PlatingColorTableOf(ITableData platingColorDefinitionData)
        {
            return platingColorDefinitionData.TableOf<ITablePlatingColor>(TableKind.PlatingColor);
        }

        private static ITableColor ColorTableOf(ITableData platingColorDefinitionData)
        {
            return platingColorDefinitionData.TableOf<ITableColor>(TableKind.Color);
        }

        #endregion
    }
}
