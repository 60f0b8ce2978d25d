using System;
using System.Collections.Generic;
using ActiproSoftware.Windows.Controls.Ribbon;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Translation;
using Lanvemex.Components.Infrastructure;
using System.ComponentModel;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using System.Windows.Threading;
using System.Linq.Expressions;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// Same functionality as ActionCommand for use in ribbon bars.
    /// Additionally has properties to be used in translatable user interface in a generic way
    /// </summary>
    /// <typeparam name="T">Type of parameters send to actionExecution and CanExecuteHandler</typeparam>
    public class ActionRibbonCommand<T> : ActionCommand<T>, IRibbonCommandUIProvider, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for the IRibbonCommandUIProvider<see cref="ImageSourceLarge"/> interface member.
        /// </summary>
        private ImageSource imageSourceLarge;
        /// <summary>
        /// Backing field for the IRibbonCommandUIProvider<see cref="ImageSourceSmall"/> interface member.
        /// </summary>
        private ImageSource imageSourceSmall;
        /// <summary>
        /// Backing field for <see cref="KeyTipAccessTextKey"/>.
        /// </summary>
        private string keyTipAccessTextKey;
        /// <summary>
        /// Backing field for the IRibbonCommandUIProvider<see cref="Label"/> interface member.
        /// </summary>
        private string label;
        /// <summary>
        /// Backing field for LabelTranslationKey. A non-blank value makes the label follow language
        /// changes.
        /// </summary>
        private string labelKey;
        /// <summary>
        /// Backing field for LabelTextCommandId. Any value other than the default makes the label
        /// follow language changes.
        /// </summary>
        private TranslationCommandIds labelTextCommandId;
        /// <summary>
        /// Backing field for the IRibbonCommandUIProvider<see cref="ScreenTipDescription"/> interface member.
        /// </summary>
        private object screenTipDescription;
        /// <summary>
        /// Backing fields for the screen tip translation sources. A blank key or a default id is
        /// treated as unset when the language changes.
        /// </summary>
        private string screenTipHeaderTranslationKey;
        private TranslationCommandIds screenTipHeaderCommandId;
        private string screenTipDescriptionTranslationKey;
        private TranslationCommandIds screenTipDescriptionCommandId;
        /// <summary>
        /// Backing field for the IRibbonCommandUIProvider<see cref="ScreenTipFooter"/> interface member.
        /// </summary>
        private object screenTipFooter;
        /// <summary>
        /// Backing field for the IRibbonCommandUIProvider<see cref="ScreenTipHeader"/> interface member.
        /// </summary>
        private object screenTipHeader;
        /// <summary>
        /// Backing field for the IRibbonCommandUIProvider<see cref="ScreenTipHelpUri"/> interface member.
        /// </summary>
        private Uri screenTipHelpUri;
        /// <summary>
        /// Backing field for the IRibbonCommandUIProvider<see cref="ScreenTipImageSource"/> interface member.
        /// </summary>
        private ImageSource screenTipImageSource;
        /// <summary>
        /// Single delegate field that holds every PropertyChanged subscriber. It is written only
        /// through the interlocked accessors and is read by the three notification methods.
        /// </summary>
        private PropertyChangedEventHandler PropertyChangedHandler;
        /// <summary>
        /// Same functionality as ActionCommand for use in ribbon bars.
        /// Additionally has properties to be used in translatable user interface in a generic way
        /// </summary>
        /// <param name="actionHandler"><see cref="ActionCommand{T}.actionHandler"/></param>
        /// <param name="canExecuteHandler"><see cref="ActionCommand{T}.canExecuteHandler"/></param>
        /// <param name="registerToCommandManager">Whether this command should be registered to CommandManager (and used to update the user interface). <see cref="ActionCommand{T}.isRegisteredToCommandManager"/></param>
        public ActionRibbonCommand(Action<T> actionHandler, Predicate<T> canExecuteHandler = null, bool registerToCommandManager = true) : base(actionHandler, canExecuteHandler, registerToCommandManager) {
            // The handler is attached once per instance in the constructor and captures this; the
            // language event holds its listeners weakly, so it keeps no command alive. On
            // every language change it re-reads each text whose key or command id is set. For the
            // label, the key is read before the command id, so the command id's text wins when
            // both are set. For the screen tip header and description, the command id is read
            // before the key, so the key's text wins there.
            TranslationManager.LanguageChanged += (a,b)=> {
                if(!string.IsNullOrWhiteSpace(LabelTranslationKey)) {
                    label = TranslationManager.Translation[LabelTranslationKey].ToString();
                    OnPropertyChanged(() => Label);
                }
                // LabelTextCommandId is compared against its default value, so the default id can
                // never be used to select a translation.
                if(LabelTextCommandId != default) {
                    label = TranslationManager.GetTextById(LabelTextCommandId);
                    OnPropertyChanged(() => Label);
                }
                // The field is written directly and the event is raised explicitly, because
                // writing the field does not notify by itself.
                if (ScreenTipHeaderCommandId != default) {
                    screenTipHeader = TranslationManager.GetTextById(ScreenTipHeaderCommandId);
                    OnPropertyChanged(() => ScreenTipHeader);
                }
                if (ScreenTipDescriptionCommandId != default) {
                    ScreenTipDescription = TranslationManager.GetTextById(ScreenTipDescriptionCommandId);
                    OnPropertyChanged(() => ScreenTipDescription);
                }

                if(!string.IsNullOrWhiteSpace(KeyTipAccessTextKey)) {
                   KeyTipAccessText = TranslationManager.Translation[KeyTipAccessTextKey].ToString();
                   OnPropertyChanged(() => KeyTipAccessText);
                }

                if (!string.IsNullOrWhiteSpace(ScreenTipHeaderTranslationKey)) {
                    // The setter already raises ScreenTipHeader, so with the explicit call below,
                    // subscribers receive the change twice.
                    ScreenTipHeader = TranslationManager.Translation[ScreenTipHeaderTranslationKey].ToString();
                    OnPropertyChanged(() => ScreenTipHeader);
                }

                if (!string.IsNullOrWhiteSpace(ScreenTipDescriptionTranslationKey)) {
                    ScreenTipDescription = TranslationManager.Translation[ScreenTipDescriptionTranslationKey].ToString();
                    OnPropertyChanged(() => ScreenTipDescription);
                }

            };
        }
        #region Event Handlers

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged {
            // The add accessor is lock-free. It builds the combined delegate from a snapshot, then
            // CompareExchange stores it only if the field still holds that snapshot. If another
            // thread has changed the field in the meantime, the loop retries from the value it
            // found, so no concurrent subscription is lost. Combining with a null field yields the
            // added handler alone.
            add {
                PropertyChangedEventHandler original = this.PropertyChangedHandler;
                PropertyChangedEventHandler previous;
                PropertyChangedEventHandler newValue;
                do {
                    previous = original;
                    newValue = (PropertyChangedEventHandler)Delegate.Combine(previous, value);

                    // Use an interlocked 'CompareExchange' operation to change the value of the field only if it has the value 'previous'...
                    original = Interlocked.CompareExchange(
                       ref this.PropertyChangedHandler, newValue, previous);

                    // Repeat process until field value changes are made...
                } while (!ReferenceEquals(original, previous));
            }
            // The remove accessor mirrors add. Delegate.Remove returns the list unchanged when the
            // handler is not in it, so removing an unknown handler leaves the field as it was.
            remove {
                PropertyChangedEventHandler original = this.PropertyChangedHandler;
                PropertyChangedEventHandler previous;
                PropertyChangedEventHandler newValue;
                do {
                    previous = original;
                    newValue = (PropertyChangedEventHandler)Delegate.Remove(previous, value);

                    // Use an interlocked 'CompareExchange' operation to change the value of the field only if it has the value 'previous'...
                    original = Interlocked.CompareExchange(
                       ref this.PropertyChangedHandler, newValue, previous);

                    // Repeat process until field value changes are made...
                } while (!ReferenceEquals(original, previous));
            }
        }

        #endregion

        #region Interface members (IRibbonCommandUIProvider)

        /// <summary>
        /// Gets or sets the large image for the ribbon control associated with this
        /// command.
        /// </summary>
        public ImageSource ImageSourceLarge {
            get { return this.imageSourceLarge; }
            set {
                this.imageSourceLarge = value;
                this.OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the small image for the ribbon control associated with this
        /// command.
        /// </summary>
        public ImageSource ImageSourceSmall {
            get { return this.imageSourceSmall; }
            set {
                this.imageSourceSmall = value;
                this.OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the identifier for a binary resource (Short form Key Tip access text)
        /// indicating a translated value for use when <see cref="TranslationManager.CurrentCulture"/> is not
        /// InvariantCulture.
        /// default: <see cref="BinaryResource"/> stored in a generic ResourceDictionary 
        /// </summary>
        public string KeyTipAccessTextKey {
            get { return this.keyTipAccessTextKey; }
            set {
                this.keyTipAccessTextKey = value;
                // The translation is fetched immediately using the current culture. Later culture
                // changes refresh it through the constructor's handler. KeyTipAccessText has a
                // private setter, so this path and that handler are the only writers.
                this.KeyTipAccessText = TranslationManager.Translation[KeyTipAccessTextKey].ToString();
                OnPropertyChanged(() => KeyTipAccessText);
            }
        }

        public string ImageSourceSmallKey { get; set; }
        public string ImageSourceLargeKey { get; set; }
        /// <summary>
        /// Gets the translated short-form Key Tip access text for the ribbon control
        /// associated with this command.
        /// </summary>
        public string KeyTipAccessText { get; private set; }

        /// <summary>
        /// Gets or sets the label for the ribbon control associated with this command.
        /// </summary>
        public string Label {
            get { return this.label; }
            set {
                // Assigning an equal label raises no notification, so bindings are not refreshed
                // needlessly.
                if(Object.Equals(this.label, value)) {
                    return;
                }

                this.label = value;
                OnAutoPropertyChanged();
            }
        }
        /// <summary>
        /// Gets or sets the string identifier for a <see cref="BinaryResource"/>  
        /// indicating a translated value for use when <see cref="TranslationManager.CurrentCulture"/> is not
        /// InvariantCulture
        /// </summary>
        public string LabelTranslationKey {
            get { return this.labelKey; }
            set {
                this.labelKey = value;
                // The backing field is written directly, bypassing the Label setter, so the event
                // is raised explicitly below. There is no equality check here: reassigning the
                // same key fetches the translation again and notifies again.
                this.label = TranslationManager.Translation[LabelTranslationKey].ToString();
                OnPropertyChanged(() => Label);
            }
        }
        /// <summary>
        /// Gets or sets the <see cref="TranslationCommandIds"/>  
        /// indicating a translated value for use in the Label with <see cref="TranslationManager.CurrentCulture"/>
        /// </summary>
        public TranslationCommandIds LabelTextCommandId {
            get { return this.labelTextCommandId; }
            set {
                this.labelTextCommandId = value;
                // The id passed in is used, not the field, although both hold the same value at
                // this point. Assigning the default id still performs a lookup here, even though
                // the culture handler skips it.
                this.label = TranslationManager.GetTextById(value);
                OnPropertyChanged(() => Label);
            }
        }
        /// <summary>
        /// Gets or sets the description for the ribbon control associated with this command.
        /// ToolTip
        /// </summary>
        public object ScreenTipDescription {
            get { return this.screenTipDescription; }
            set {
                this.screenTipDescription = value;
                OnAutoPropertyChanged();
            }
        }
        /// <summary>
        /// Gets or sets the footer area for the screen tip for the ribbon control associated with
        /// this command.
        /// </summary>
        public object ScreenTipFooter {
            get { return this.screenTipFooter; }
            set {
                this.screenTipFooter = value;
                this.OnAutoPropertyChanged();
            }
        }
        /// <summary>
        /// Gets or sets the header area for the screen tip for the ribbon control associated
        /// with this command.
        /// </summary>
        public object ScreenTipHeader {
            get { return this.screenTipHeader; }
            set {
                this.screenTipHeader = value;
                this.OnAutoPropertyChanged();
            }
        }
        /// <summary>
        /// Gets or sets the string identifier for a binary resource (Header)
        /// indicating a translated value for use when <see cref="TranslationManager.CurrentCulture"/> is not
        /// InvariantCulture.
        /// default: <see cref="BinaryResource"/> stored in a generic ResourceDictionary 
        /// </summary>
        public string ScreenTipHeaderTranslationKey {
            get { return this.screenTipHeaderTranslationKey; }
            set {
                // Reassigning the same key returns early, without fetching the translation again.
                // Refreshing the text after a language change relies on the constructor's handler.
                if(Object.Equals(screenTipHeaderTranslationKey, value)) {
                    return;
                }
                this.screenTipHeaderTranslationKey = value;
                this.ScreenTipHeader = (TranslationManager.Translation[value].ToString());
                OnPropertyChanged(() => ScreenTipHeader);
            }
        }
        /// <summary>
        /// Gets or sets the <see cref="TranslationCommandIds"/>  (Header)
        /// indicating a translated value for use in the ScreenTipHeader with <see cref="TranslationManager.CurrentCulture"/>
        /// </summary>
        public TranslationCommandIds ScreenTipHeaderCommandId {
            get { return this.screenTipHeaderCommandId; }
            set {
                // Assigning an equal id performs no lookup and raises no event.
                if(Object.Equals(screenTipHeaderCommandId, value)) {
                    return;
                }
                this.screenTipHeaderCommandId = value;
                this.ScreenTipHeader = TranslationManager.GetTextById(value);
                OnPropertyChanged(() => ScreenTipHeader);
            }
        }


        /// <summary>
        /// Gets or sets the string identifier for a binary resource (Description)
        /// indicating a translated value for use when <see cref="TranslationManager.CurrentCulture"/> is not
        /// InvariantCulture.
        /// default: <see cref="BinaryResource"/> stored in a generic ResourceDictionary 
        /// </summary>
        public string ScreenTipDescriptionTranslationKey {
            get { return this.screenTipDescriptionTranslationKey; }
            set {
                // Same rule as the header key: reassigning an unchanged key does not fetch the
                // translation again.
                if(Object.Equals(screenTipDescriptionTranslationKey, value)) {
                    return;
                }
                this.screenTipDescriptionTranslationKey = value;
                this.ScreenTipDescription = (TranslationManager.Translation[value].ToString());
                OnPropertyChanged(() => ScreenTipDescription);
            }
        }
        /// <summary>
        /// Gets or sets the <see cref="TranslationCommandIds"/>  (Description)
        /// indicating a translated value for use in the ScreenTipDescription with <see cref="TranslationManager.CurrentCulture"/>
        /// </summary>
        public TranslationCommandIds ScreenTipDescriptionCommandId {
            get { return this.screenTipDescriptionCommandId; }
            set {
                // Same rule as the header id: an unchanged id causes no lookup and no event.
                if(Object.Equals(screenTipDescriptionCommandId, value)) {
                    return;
                }
                screenTipDescriptionCommandId = value;
                this.ScreenTipDescription = TranslationManager.GetTextById(value);
                OnPropertyChanged(() => ScreenTipDescription);
            }
        }

        /// <summary>
        /// Gets or sets the URL for the help link that appears on the screen tip for the
        /// ribbon control associated with this command.
        /// </summary>
        public Uri ScreenTipHelpUri {
            get { return this.screenTipHelpUri; }
            set {
                this.screenTipHelpUri = value;
                this.OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the imaged source for the screen tip for the ribbon control associated
        /// with this command.
        /// </summary>
        public ImageSource ScreenTipImageSource {
            get { return this.screenTipImageSource; }
            set {
                this.screenTipImageSource = value;
                OnAutoPropertyChanged();
            }
        }

        #endregion Interface members (IRibbonCommandUIProvider)
        #region Methods

        /// <summary>
        /// Called after the value of a property is changed.
        /// Note: Uses ApplicationSettings.UIDispatcher. Use sparingly with care!
        /// </summary>
        /// <param name="propertyExtension">Expression defining an anonymous property.</param>
        [ThreadSafe]
        protected void OnPropertyChanged<TResult>(Expression<Func<TResult>> propertyExtension) {
            // A null handler means nobody is subscribed, so no name is computed and nothing is
            // queued.
            if(PropertyChangedHandler != null) {
                if(ApplicationSettings.UIDispatcher.CheckAccess()) {
                    // The cast requires the expression body to be a plain member access such as ()
                    // => Label. Any other shape throws InvalidCastException, both here and on the
                    // dispatched path.
                    OnPropertyChanged(((MemberExpression)propertyExtension.Body).Member.Name);
                    return;
                }
                // Off the UI thread, the notification is posted asynchronously at Send, the
                // highest dispatcher priority, so it runs ahead of other queued work. The caller
                // does not wait for it.
                ApplicationSettings
                        .UIDispatcher
                        .BeginInvoke(DispatcherPriority.Send /*wichtig!!*/, () => {
                            OnPropertyChanged(((MemberExpression)propertyExtension.Body).Member.Name);
                        });
            }
        }

        /// <summary>
        /// Called after the value of a property is changed.
        /// Note: Uses ApplicationSettings.UIDispatcher. Use sparingly with care!
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        protected void OnPropertyChanged(string propertyName) {
            // This overload works like the expression overload, but when called off the UI thread
            // it queues at Background priority. Its notifications can therefore arrive after those
            // raised through the expression overload.
            if(PropertyChangedHandler != null) {
                if(ApplicationSettings.UIDispatcher.CheckAccess()) {
                    PropertyChangedHandler(this, new PropertyChangedEventArgs(propertyName));
                    return;
                }
                ApplicationSettings
                        .UIDispatcher
                        .BeginInvoke(DispatcherPriority.Background, () => {
                            PropertyChangedHandler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
                        });
            }
        }

        /// <summary>
        /// Called after the value of a property is changed with autopropertyname.
        /// Note: Uses ApplicationSettings.UIDispatcher. Use sparingly with care!
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        protected void OnAutoPropertyChanged([CallerMemberName] string propertyName = "") {
            // The property name comes from CallerMemberName, so this must be called directly from
            // the property's setter for the name to match.
            if(PropertyChangedHandler != null) {
                // Only this method accepts a null UIDispatcher; in that case it raises the event
                // synchronously on the calling thread. Off the UI thread, it queues at SystemIdle,
                // the lowest priority, which runs only once the dispatcher has nothing else to do.
                if(ApplicationSettings.UIDispatcher is null || ApplicationSettings.UIDispatcher.CheckAccess()) {
                    PropertyChangedHandler(this, new PropertyChangedEventArgs(propertyName));
                    return;
                }
                ApplicationSettings
                        .UIDispatcher
                        .BeginInvoke(DispatcherPriority.SystemIdle, () => {
                            PropertyChangedHandler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
                        });
            }
        }
        #endregion
    }
}
