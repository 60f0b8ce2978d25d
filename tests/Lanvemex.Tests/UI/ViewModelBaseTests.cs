/*
 * Checks that a view model follows language changes once its initialization has run and stops
 * following them after Cleanup. The counting subclass sets an event when InitViewModel finishes,
 * and it counts OnLanguageChanged calls with Interlocked. The test waits up to five seconds on
 * that event, because initialization is not assumed to have finished when the constructor returns.
 */
using System.Threading;
using Lanvemex.Components.UI;
using Lanvemex.Translation;
using Xunit;

namespace Lanvemex.Tests.UI
{
    public class ViewModelBaseTests
    {
        private sealed class CountingViewModel : ViewModelBase
        {
            public readonly ManualResetEventSlim Initialized = new ManualResetEventSlim();
            public int LanguageChanges;

            public override void OnLanguageChanged()
            {
                // Interlocked keeps the count exact if calls arrive on more than one thread.
                Interlocked.Increment(ref this.LanguageChanges);
            }

            protected override void InitViewModel()
            {
                base.InitViewModel();
                this.Initialized.Set();
            }
        }

        [Fact]
        public void AnInitializedViewModelFollowsLanguageChangesUntilCleanup()
        {
            var viewModel = new CountingViewModel();
            Assert.True(viewModel.Initialized.Wait(5000));

            TranslationManager.ForceChangeLanguage();
            Assert.True(viewModel.LanguageChanges > 0);

            viewModel.Cleanup();
            // Snapshot taken after Cleanup; the further language change below must leave the count
            // untouched.
            int changes = viewModel.LanguageChanges;
            TranslationManager.ForceChangeLanguage();
            Assert.Equal(changes, viewModel.LanguageChanges);
        }
    }
}
