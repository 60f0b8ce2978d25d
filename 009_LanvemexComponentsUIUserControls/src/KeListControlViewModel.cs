/*
 * Backs the knitting element list with lazily built ribbon commands and views. The favorites
 * command toggles IsKeFavoritesOpen and, on first use, creates a favorites navigation bar. The
 * database command starts an external explorer. The main navigation bar and the global state view
 * are created on first read unless a value was assigned earlier. The owning control sets
 * KeListControl, which is read only to size the favorites popup.
 */
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.BasicControls.Controls;

namespace Lanvemex.Components.UI.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using ActiproSoftware.Windows.Controls.Ribbon;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.IO.KnittingElements;
    using Lanvemex.Components.UI.CommonResources;
    using Lanvemex.Components.UI.UserControls.KeList;

	/// <summary>
    /// The View Model for the Knitting Element List User control
    /// </summary>
    [HelpTopic(HelpTopicId.Control_KnittingElementList)]
    public class KeListControlViewModel : ViewModelBase
    {
        private bool isKeFavoritesOpen;
        private ActionRibbonCommand keFavoritesCommand;
        private ActionRibbonCommand keDbCommand;
        private KeNavigationBarView keNavigationBarView;
        private KeGlobalStateView keGlobalStateView;

        public ActionRibbonCommand KeFavoritesCommand
        {
            get
            {
                // Built on first read. The setter can replace it, and assigning null makes the
                // next read build a fresh command.
                return this.keFavoritesCommand ?? (this.keFavoritesCommand =
                           new ActionRibbonCommand(new Action(KeFavorites_Executed), null, true));
            }

            set
            {
                keFavoritesCommand = value;
            }
        }

        public ActionRibbonCommand KeDbCommand
        {
            get
            {
                if (this.keDbCommand == null)
                {
                    this.keDbCommand =
                        new ActionRibbonCommand(
                            new Action(
                                KeDbCommand_Executed), null, true);
                    // Configured from the shared DatabaseExplorer command only when the command is
                    // first created here, so an instance assigned through the setter is used as
                    // given.
                    LanvemexCommands.InitActionRibbonCommandFromLanvemexCommand(LanvemexCommands.DatabaseExplorer, this.keDbCommand);
                }

                return this.keDbCommand;
            }

            set
            {
                keDbCommand = value;
            }
        }

        public bool IsKeFavoritesOpen
        {
            get
            {
                return this.isKeFavoritesOpen;
            }

            set
            {
                this.isKeFavoritesOpen = value;
                // Raises change notification on every set, even when the value does not change.
                this.OnAutoPropertyChanged();
            }

        }

        public System.Windows.Controls.UserControl KeFavoritesControl { get; set; }

        public double KeFavoritesControlHeight
        {
            get
            {
                // This value is not notified on its own; KeFavorites_Executed raises the change.
                // It falls back to 200 until the owning control has been linked.
                return this.KeListControl?.ActualHeight ?? 200;
            }
        }

        public KeNavigationBarView KeNavigationBarView
        {
            get
            {
                // Passing false builds the main, non-favorites bar; the favorites bar is built
                // with true in KeFavorites_Executed.
                return keNavigationBarView ?? (keNavigationBarView = new KeNavigationBarView(false));
            }

            set
            {
                this.keNavigationBarView = value;
            }
        }

        public KeGlobalStateView KeGlobalStateView
        {
            get
            {
                return keGlobalStateView ?? (keGlobalStateView = new KeGlobalStateView());
            }

            set
            {
                this.keGlobalStateView = value;
            }
        }

        public KeListControl KeListControl { get; set; }

        public void KeFavorites_Executed()
        {
            IsKeFavoritesOpen = !IsKeFavoritesOpen;
            // The favorites bar is created once, and the same instance is reused on every later
            // toggle.
            if (this.KeFavoritesControl == null)
                this.KeFavoritesControl = new KeNavigationBarView(true);

            this.OnPropertyChanged(() => this.KeFavoritesControl);
            this.OnPropertyChanged(() => this.KeFavoritesControlHeight);
        }

        public void KeDbCommand_Executed()
        {
            ProcessStarter.StartKeExplorer();
        }
    }
}
