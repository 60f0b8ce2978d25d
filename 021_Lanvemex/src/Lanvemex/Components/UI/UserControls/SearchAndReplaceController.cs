using System.Windows;
using System.Windows.Controls;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Controller of the search and replace dialog: it keeps the state the dialog works on and
    /// hands the find and replace steps on to the search and replace worker (ISearchAndReplace).
    /// </summary>
    public class SearchAndReplaceController : ISearchAndReplaceController
    {
        private ContentControl view;
        private ISearchAndReplace searchAndReplace;
        private IStateDataBase currentState;

        /// <summary>
        /// View of the controller; it carries the controller as its data context.
        /// </summary>
        public FrameworkElement View
        {
            get { return view ?? (view = new ContentControl { DataContext = this }); }
        }

        /// <summary>
        /// Starts the search on the given state: the whole state, selecting forward, with the
        /// current edging type.
        /// </summary>
        public void ActivateState(IStateDataBase currentState)
        {
            if (searchAndReplace == null)
            {
                searchAndReplace = DependencyInjectionFactory.GetInstance<ISearchAndReplace>();
            }
            this.currentState = currentState;
            searchAndReplace.Init(currentState, WorkingArea.Complete, WorkingMode.Select, SearchDirection.Down, DependencyInjectionFactory.GetInstance<IGlobalStatus>().CurrentEdgingType);
        }

        /// <summary>
        /// Returns true when the removed state is the one the search works on; the search is then
        /// interrupted and the state dropped.
        /// </summary>
        public bool CleanupState(IStateDataBase stateData)
        {
            if (stateData == null || stateData != currentState)
            {
                return false;
            }
            Interrupt();
            currentState = null;
            return true;
        }

        public void FindNext()
        {
            searchAndReplace?.MoveToNextHit();
        }

        public void ReplaceNext()
        {
            searchAndReplace?.ReplaceOnce();
        }

        public void ReplaceAll()
        {
            searchAndReplace?.ReplaceAll();
        }

        public void Interrupt()
        {
            searchAndReplace?.Interrupt();
        }

        public void Proceed()
        {
            searchAndReplace?.Proceed();
        }

        public void Cleanup()
        {
            Interrupt();
            currentState = null;
        }
    }
}
