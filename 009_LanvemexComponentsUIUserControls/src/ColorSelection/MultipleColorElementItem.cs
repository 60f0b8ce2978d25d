/*
 * Holds one main color element and four read-only slot elements, A through D, for derived types,
 * and gives numbered access to the slots. The constructor fills each slot with a placeholder built
 * on the empty key, so every slot property starts non-null. Callers then swap in real items
 * through the slot properties or SetSlotItem, and read them back through GetSlotItem.
 */
using JetBrains.Annotations;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls.ColorSelection
{
    internal abstract class MultipleColorElementItem : BindingBase
    {
        /// <summary>
        /// The main color is stored as given. Each slot gets its own new ColorElementItem and view
        /// model instance, so the four placeholders share no state.
        /// </summary>
        protected MultipleColorElementItem([NotNull] ColorElementItem mainColor)
        {
            MainColor = mainColor;
            SlotA = new ColorElementItem(new DefaultColorItemViewModel { Key = Data.Key16.Empty }) { IsReadOnly = true };
            SlotB = new ColorElementItem(new DefaultColorItemViewModel { Key = Data.Key16.Empty }) { IsReadOnly = true };
            SlotC = new ColorElementItem(new DefaultColorItemViewModel { Key = Data.Key16.Empty }) { IsReadOnly = true };
            SlotD = new ColorElementItem(new DefaultColorItemViewModel { Key = Data.Key16.Empty }) { IsReadOnly = true };
        }

        [NotNull]
        public ColorElementItem MainColor { get; set; }

        /// <summary>
        /// Each slot setter calls OnAutoPropertyChanged on every assignment without comparing
        /// values, so assigning the same item again still notifies.
        /// </summary>
        private ColorElementItem slotA;
        [NotNull]
        public ColorElementItem SlotA
        {
            get
            {
                return slotA;
            }
            set
            {
                slotA = value;
                OnAutoPropertyChanged();
            }
        }

        private ColorElementItem slotB;
        [NotNull]
        public ColorElementItem SlotB
        {
            get
            {
                return slotB;
            }
            set
            {
                slotB = value;
                OnAutoPropertyChanged();
            }
        }

        private ColorElementItem slotC;
        [NotNull]
        public ColorElementItem SlotC
        {
            get
            {
                return slotC;
            }
            set
            {
                slotC = value;
                OnAutoPropertyChanged();
            }
        }

        private ColorElementItem slotD;
        [NotNull]
        public ColorElementItem SlotD
        {
            get
            {
                return slotD;
            }
            set
            {
                slotD = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Slot numbers are one-based: 1 returns SlotA, 2 SlotB, 3 SlotC and 4 SlotD. The switch
        /// has no default branch.
        /// </summary>
        [NotNull]
        public ColorElementItem GetSlotItem(int slotNumber)
        {
            ColorElementItem from = null;
            switch (slotNumber)
            {
                case 1:
                    from = SlotA;
                    break;
                case 2:
                    from = SlotB;
                    break;
                case 3:
                    from = SlotC;
                    break;
                case 4:
                    from = SlotD;
                    break;
            }

            return from;
        }

        /// <summary>
        /// Uses the same one-based numbering as GetSlotItem, so SetSlotItem(item, 3) replaces
        /// SlotC. A number outside 1 to 4 matches no case and leaves every slot unchanged.
        /// </summary>
        public void SetSlotItem([NotNull] ColorElementItem newColorElement, int slotNumber)
        {
            switch (slotNumber)
            {
                case 1:
                    SlotA = newColorElement;
                    break;
                case 2:
                    SlotB = newColorElement;
                    break;
                case 3:
                    SlotC = newColorElement;
                    break;
                case 4:
                    SlotD = newColorElement;
                    break;
            }
        }
    }
}
