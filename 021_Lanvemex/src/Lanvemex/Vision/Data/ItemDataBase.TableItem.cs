using System;
using System.Collections.Generic;
using System.Linq;
using A;
using Lanvemex.Components.Data;
using Lanvemex.Components.Native.Core.Data.PatternData.Tables.Internal;

namespace Lanvemex.Vision.Data
{
    /// <summary>
    /// The item base as the item that the tables' base (<see cref="TableBaseKto"/>) stores and
    /// casts every item it is given to (<see cref="ITableItem"/>). Each member hands on to the
    /// item base's member of the same meaning, as the
    /// table base's undo replay pairs them with the base properties (key, colour, description,
    /// used flag); the flags the item base holds nowhere keep what is set.
    /// </summary>
    internal abstract partial class ItemDataBase : ITableItem
    {
        private bool _isBlocked;
        private bool _isEditable = true;
        private bool _isDeletable = true;
        private bool _isCustom;

        /// <summary>
        /// Gets where the item comes from: every item belongs to a pattern's table.
        /// </summary>
        public TableItemOrigin Origin
        {
            get { return TableItemOrigin.Pattern; }
        }

        public bool IsBlocked
        {
            get { return _isBlocked; }
            set { _isBlocked = value; }
        }

        public bool IsEditable
        {
            get { return _isEditable; }
            set { _isEditable = value; }
        }

        public bool IsDeletable
        {
            get { return _isDeletable; }
            set { _isDeletable = value; }
        }

        /// <summary>
        /// Returns whether the item was defined by the user: set into its table or read into it (<see cref="SetCustom"/>).
        /// </summary>
        public bool IsUserDefined()
        {
            return _isCustom;
        }

        /// <summary>
        /// The item base holds no name beside its description, so there is nothing to update.
        /// </summary>
        public void UpdateName()
        {
        }

        /// <summary>
        /// Makes the item's current values its baseline: its change marks are cleared.
        /// </summary>
        public void AcceptChanges()
        {
            ResetChanges();
            ClearChangeInfo();
        }

        public List<Enum> GetChangedProperties(ITableItem other)
        {
            return GetChages(other).ToList();
        }

        public ChangeSetTableItem GetChangeSets(ITableItem previous)
        {
            return HP((ItemDataBase)previous);
        }

        public void SetKey(Key16 key)
        {
            Key = key;
        }

        public void SetColor(DataColor color)
        {
            ItemColor = color;
        }

        public void SetName(string name)
        {
            Description = name;
        }

        public void SetUsed(bool used)
        {
            IsUsed = used;
        }

        public void SetCustom(bool custom)
        {
            _isCustom = custom;
        }
    }
}
