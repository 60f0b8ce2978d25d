using System;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls.ColorSelection
{
    /// <summary>
    /// Item, welches die Slotbelegung für die Mehrsystemfarbengruppe hält.
    /// </summary>
    public class MultiSystemColorContainerItem
        : BindingBase, ICleanup
    {
      private readonly IColorViewModel colorViewModel;
      private readonly IMultiSystemColorItemViewModel mainItem;
      private MultiSystemColorElementItem mainColorItem;
      private MultiSystemColorElementItem slotA;
      private MultiSystemColorElementItem slotB;
      private MultiSystemColorElementItem slotC;
      private MultiSystemColorElementItem slotD;


        /// <summary>
        /// Initializes a new instance of the <see cref="MultiSystemColorContainerItem"/> class.
        /// </summary>
        /// <param name="mainMultiSystemColorElementItem">Mehrsystemfarbengruppengruppe die angezeigt werden soll.</param>
        /// <param name="mainItem">The main item.</param>
        /// <param name="colorViewModel">The color view model.</param>
      public MultiSystemColorContainerItem(
        MultiSystemColorElementItem mainMultiSystemColorElementItem,
        IMultiSystemColorItemViewModel mainItem,
        IColorViewModel colorViewModel)
      {
        this.colorViewModel = colorViewModel;
        this.MainColorItem = mainMultiSystemColorElementItem;
        this.mainItem = mainItem;

        //Wenn sich verwendete Farben ändern, muss das Sheet aktulisiert werden.
        this.mainItem.PropertyChanged += this.OnMultiSystemItemPropertyChanged;

        // Slots are built only after mainItem is assigned, because BuildSlots reads its colors and
        // passes MainItem to every new slot item.
        this.BuildSlots();
      }

        /// <summary>
        /// Gets a value indicating whether this instance is even multisystem.
        /// </summary>
        /// <value><c>true</c> if this instance is even multisystem; otherwise, <c>false</c>.</value>
      public bool IsEvenMultiSystem
        => this.MainItem.MultiSystemKnitting == MultiSystem.Even;

        /// <summary>
        /// Gets a value indicating whether this instance is optimized multisystem.
        /// </summary>
        /// <value><c>true</c> if this instance is optimized multisystem; otherwise, <c>false</c>.</value>
      public bool IsOptimizedMultiSystem
        => this.MainItem.MultiSystemKnitting == MultiSystem.Optimized;

        /// <summary>
        /// Gets the <see cref="MultiSystemColorElementItem"/> at the specified i.
        /// </summary>
        /// <param name="i">The i.</param>
        /// <returns></returns>
        /// <value>
        /// The <see cref="MultiSystemColorElementItem"/>.
        /// </value>
      public MultiSystemColorElementItem this[int i]
      {
          // The indexer is zero-based while slot numbers are one-based, so this[0] is slot 1
          // (SlotA) and this[3] is slot 4 (SlotD).
          get { return this.GetSlotItem(i + 1); }
          // Any index outside 0 to 3 maps to a slot number the switch ignores, so the assignment
          // is silently dropped.
          set { this.SetSlotItem(value, i + 1); }
      }

        /// <summary>
        /// Gets or sets the main color item.
        /// </summary>
        /// <value>
        /// The main color item.
        /// </value>
      public MultiSystemColorElementItem MainColorItem
      {
        get { return this.mainColorItem; }
        set
        {
          if (this.MainColorItem != value)
          {
            this.mainColorItem = value;
            this.OnAutoPropertyChanged();
          }
        }
      }

        /// <summary>
        /// Gets the main item.
        /// </summary>
        /// <value>
        /// The main item.
        /// </value>
      public IMultiSystemColorItemViewModel MainItem => this.mainItem;

        /// <summary>
        /// Gets or sets the slot a.
        /// </summary>
        /// <value>
        /// The slot a.
        /// </value>
      public MultiSystemColorElementItem SlotA
      {
        get { return this.slotA; }
        set
        {
          if (this.SlotA != value)
          {
            this.slotA = value;
            this.OnAutoPropertyChanged();
          }
        }
      }

        /// <summary>
        /// Gets or sets the slot b.
        /// </summary>
        /// <value>
        /// The slot b.
        /// </value>
      public MultiSystemColorElementItem SlotB
      {
          get { return this.slotB; }
          set
          {
              if (this.SlotB != value)
              {
                  this.slotB = value;
                  this.OnAutoPropertyChanged();
              }
          }
      }

        /// <summary>
        /// Gets or sets the slot c.
        /// </summary>
        /// <value>
        /// The slot c.
        /// </value>
      public MultiSystemColorElementItem SlotC
      {
          get { return this.slotC; }
          set
          {
              if (this.SlotC != value)
              {
                  this.slotC = value;
                  this.OnAutoPropertyChanged();
              }
          }
      }

        /// <summary>
        /// Gets or sets the slot d.
        /// </summary>
        /// <value>
        /// The slot d.
        /// </value>
      public MultiSystemColorElementItem SlotD
      {
          get { return this.slotD; }
          set
          {
              if (this.SlotD != value)
              {
                  this.slotD = value;
                  this.OnAutoPropertyChanged();
              }
          }
      }

      
        /// <summary>
        /// Gets the tool tip.
        /// </summary>
        /// <value>
        /// The tool tip.
        /// </value>
      public string ToolTip
      {
        get
        {
          if (this.MainItem != null)
          {
            var toolTip = this.MainItem.Key.GetMultiSystemColorName();

            // The group key is appended to the name only for users who hold the identify right.
            if (AccessSecurity.IsRightGranted(SecurityRights.IdentifyIdent))
            {
              toolTip += " - #" + this.MainItem.Key.Key;
            }

            // Slot numbers run from 1 to 4 to match GetSlotItem, so the tooltip lists them as "1.
            // ", "2. " and so on.
            for (var i = 1; i <= 4; i++)
            {
              var item = this.GetSlotItem(i);
              toolTip += Environment.NewLine + i + ". " + item.ToolTip;
            }

            return toolTip;
          }

          // Without a main item the tooltip is an empty string, not null.
          return string.Empty;
        }
      }

      /// <summary>
      /// Should destroy the object after dispose/cleanup and should Unsubscribe from events
      /// </summary>
      public void Cleanup()
      {
        // Unsubscribing first keeps a late property change from rebuilding slots on an item that
        // is being cleaned up.
        this.mainItem.PropertyChanged -= this.OnMultiSystemItemPropertyChanged;

        // Cleanup all child elements
        this.MainColorItem.Cleanup();
        for (var i = 0; i < 4; i++)
        {
          this[i].Cleanup();
        }
      }

        /// <summary>
        /// Returns the <see cref="MultiSystemColorElementItem" />
        /// for the given position-number from a multi system color group.
        /// </summary>
        /// <param name="slotNumber"></param>
        /// <returns></returns>
        public MultiSystemColorElementItem GetSlotItem(int slotNumber)
      {
        // Slot numbers outside 1 to 4 return null.
        MultiSystemColorElementItem slot = null;
        switch (slotNumber)
        {
          case 1:
            slot = this.SlotA;
            break;
          case 2:
            slot = this.SlotB;
            break;
          case 3:
            slot = this.SlotC;
            break;
          case 4:
            slot = this.SlotD;
            break;
        }

        return slot;
      }

        /// <summary>
        /// Sets the slot item.
        /// </summary>
        /// <param name="newColorElement">The new color element.</param>
        /// <param name="slotNumber">The slot number.</param>
        public void SetSlotItem(
        MultiSystemColorElementItem newColorElement,
        int slotNumber)
      {
        switch (slotNumber)
        {
          case 1:
            this.SlotA = newColorElement;
            break;
          case 2:
            this.SlotB = newColorElement;
            break;
          case 3:
            this.SlotC = newColorElement;
            break;
          case 4:
            this.SlotD = newColorElement;
            break;
        }
      }

        /// <summary>
        /// Can the color be assigned.
        /// </summary>
        /// <param name="tableItemColor">Color which should be assigned</param>
        /// <returns></returns>
        internal bool CanAssign(ITableItemColor tableItemColor)
      {
        // A color already used in one of the group's slots cannot be assigned again, and collar
        // colors are never assignable.
        var canAssign = !this.MainItem.GetYcColors.Contains(tableItemColor.Key);
        if (canAssign)
        {
          canAssign = tableItemColor.Key.GetTableColorType() != TableColorTypes.CollarColor;
        }

        return canAssign;
      }

      /// <summary>
      /// Returns the one-based slot number of the first slot holding the key, or 0 when no slot
      /// holds it.
      /// </summary>
      internal int GetSlot(Key16 key)
      {
        for (var i = 0; i < 4; i++)
        {
          if (this[i].Key.Equals(key))
          {
            return i + 1;
          }
        }

        return 0;
      }

      /// <summary>
      /// Builds the slots.
      /// </summary>
      private void BuildSlots()
      {
        for (var i = 0; i < 4; i++)
        {
          // The previous slot item is cleaned up before it is replaced; on the first build the
          // slot is still null, hence the conditional call.
          this[i]?.Cleanup();

          // When no color in the view model matches the group's color for this slot, item is null
          // and the slot is still created from it.
          var item = this.colorViewModel.Items.FirstOrDefault(
              itm => itm.Key.Equals(this.mainItem.GetYcColor(i)));

          // Slots built here are always read-only placeholders; they are recreated whenever the
          // group changes.
          this[i] = new MultiSystemColorElementItem(item, this.MainItem, i)
          {
            IsPossiblePlaceHolder = true,
            IsReadOnly = true
          };
        }
      }

      /// <summary>
      /// Called when [multi system item property changed].
      /// </summary>
      /// <param name="sender">The sender.</param>
      /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
      private void OnMultiSystemItemPropertyChanged(
        object sender,
        System.ComponentModel.PropertyChangedEventArgs e)
      {
        this.MainColorItem.OnMultiSystemItemChanged();
        // Every property change on the group rebuilds all four slots, regardless of which property
        // changed.
        this.BuildSlots();
        // Raising a change for all properties refreshes the slots, the tooltip and the
        // multi-system flags in one notification.
        this.OnAllPropertiesChanged();
      }
    }
}
