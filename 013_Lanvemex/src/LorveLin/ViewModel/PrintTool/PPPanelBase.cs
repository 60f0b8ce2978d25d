using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.PrintData;

namespace LorveLin.ViewModel.PrintTool
{
    /// <summary>
    /// Holds a panel together with its original item and its changed copy.
    /// </summary>
    internal sealed class PPPanelBase
    {
        private IPrintItemBase m_original;
        private IPrintItemBaseRw m_changed;
        private PPChildPanelBase m_panel;

        public PPPanelBase(PPChildPanelBase panel)
        {
            Panel = panel;
        }

        public IPrintItemBase Original
        {
            get { return m_original; }
            set { m_original = value; }
        }

        public IPrintItemBaseRw Changed
        {
            get { return m_changed; }
            set { m_changed = value; }
        }

        public PPChildPanelBase Panel
        {
            get { return m_panel; }
            private set { m_panel = value; }
        }
    }


    // helper class that handles the undos and redos of the objects

    internal sealed class PPListPanelsUndoRedo : List<PPPanelBase>
    {
        private int m_currentposition;

        public PPListPanelsUndoRedo()
        {
            // Starts negative while the list is empty. Current returns null until there are entries,
            // then falls back to the first entry.
            CurrentPosition = -1;
        }

        public int CurrentPosition
        {
            get { return m_currentposition; }
            set { m_currentposition = value; }
        }

        public PPPanelBase Current
        {
            get
            {
                if (Count > 0)
                {
                    // A negative position falls back to the first entry.
                    if (CurrentPosition >= 0)
                    {
                        return this[CurrentPosition];
                    }
                    return this[0];
                }

                return null;
            }
        }

        /// <summary>
        /// Does nothing when the position is 0 or negative, or is already at the last entry.
        /// </summary>
        public void RemoveUndosRedos()
        {
            if (CurrentPosition < Count - 1)
            {
                if (CurrentPosition > 0)
                {
                    // Removes every entry after CurrentPosition. With Count 10 and position 4,
                    // that removes indices 5 to 9.
                    RemoveRange(CurrentPosition + 1, Count - CurrentPosition - 1);
                }
            }
        }
    }
}
