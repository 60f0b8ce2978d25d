/*
 * Declares a search and replace controller marked with the Singleton attribute. ActivateState and
 * CleanupState take a state object, and CleanupState returns a boolean. FindNext, ReplaceNext and
 * ReplaceAll are the search operations, and Interrupt and Proceed complete the set of calls.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using System.Windows;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Infrastructure;
    using System;

    [Lanvemex.Singleton]
    [System.Runtime.InteropServices.Guid("2DF5C0AD-C2FC-4B85-8E00-9FBACECD3254")]
    public interface ISearchAndReplaceController : ICleanup
    {
        FrameworkElement View { get; }

        void ActivateState(IStateDataBase currentState);

        bool CleanupState(IStateDataBase stateData);

        void FindNext();

        void ReplaceNext();

        void ReplaceAll();

        void Interrupt();

        void Proceed();
    }
}
