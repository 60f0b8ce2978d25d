/*
 * Builds the card loader window and its view model. The window makes a MainWindowViewModel its
 * DataContext and sends preview key presses to it. At construction the view model resolves the
 * card loader business object, copies its coin count into the application configuration, and
 * refreshes the title whenever the card changes. The card loader control is resolved on first
 * access and cached.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.UI;
using System.Windows;
using Lanvemex.Components.UI.UserControls.CardLoader;
using System;
using System.Linq.Expressions;
using System.Windows.Input;
using static Lanvemex.Components.Infrastructure.ApplicationSettings;

namespace Lanvemex
{
    /// <summary>
    /// The card loader's window: the view model's title and the card loader control it hands out.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            var viewModel = new MainWindowViewModel();
            DataContext = viewModel;
            // The preview event reaches the view model before the focused control sees the key, so
            // Ctrl+V can be caught here first.
            PreviewKeyDown += viewModel.OnPreviewKeyDown;
        }
    }

    public class MainWindowViewModel : ViewModelBase
    {
        private readonly ICardLoader cardLoaderBusiness;

        public MainWindowViewModel()
        {
            cardLoaderBusiness = DependencyInjectionFactory.GetInstance<ICardLoader>();
            cardLoaderBusiness.CardChanged += CardLoaderBusiness_CardChanged;

            // Copied only once; later card changes refresh Title but not this value.
            ApplicationConfiguration.CurrentCoins = cardLoaderBusiness.CoinsAvailable;
        }

        public string Title
        {
            // The serial number is read on every get, so raising a change for Title is enough to
            // show a new card's number.
            get { return string.Format("{0}  {1} {2}", Translation["SmartCardLoadingCoinsApplication"].ToString(), Translation["SmartCardLoading_SmartCardNo"].ToString(), cardLoaderBusiness.SerialNumber); }
        }

        private ICardLoaderControl cardLoaderControl;
        public ICardLoaderControl CardLoaderControl
        {
            get
            {
                // Cached, so the key handler and PasteCodeCommand both use the same instance.
                if (cardLoaderControl == null)
                {
                    cardLoaderControl = DependencyInjectionFactory.GetInstance<ICardLoaderControl>();
                }

                return cardLoaderControl;
            }
        }

        public void OnPreviewKeyDown(object sender, KeyEventArgs keyEventArgs)
        {
            // Exact modifier equality means Ctrl+Shift+V does not match.
            if (keyEventArgs.Key == Key.V && ModifierKeys.Control == Keyboard.Modifiers)
            {
                CardLoaderControl.PasteCommand.Execute();
                // Marking it handled stops the focused control from also processing the paste.
                keyEventArgs.Handled = true;
            }
        }
        
        private ActionRibbonCommand closeCommand;
        public ActionRibbonCommand CloseCommand
        {
            get
            {
                return closeCommand ?? (closeCommand = new ActionRibbonCommand(() => { Application.Current.Shutdown(); }));
            }
        }

        
        public ActionRibbonCommand PasteCodeCommand
        {
            get
            {
                return CardLoaderControl.PasteCommand;
            }
        }

        /// <summary>
        /// The event arguments are ignored; only the title binding is refreshed.
        /// </summary>
        private void CardLoaderBusiness_CardChanged(object sender, EventArgs<int, int> e)
        {
            OnPropertyChanged(() => Title);
        }
    }
}
