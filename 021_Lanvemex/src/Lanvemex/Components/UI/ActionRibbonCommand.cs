/*
 * Adapts ActionCommand for ribbon controls. It holds the texts and images an
 * IRibbonCommandUIProvider shows and raises PropertyChanged whenever one of them changes. A text
 * can be set directly, or through a translation key or a TranslationCommandIds value. The key and
 * id setters look up the text at once. OnLanguageChanged, subscribed in the constructor, looks the
 * text up again for every key or id that is set. All notifications go through three helpers: they
 * raise the event on the calling thread when it is the application's UI thread, and otherwise
 * marshal it there with a blocking Dispatcher.Invoke.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using ActiproSoftware.Windows.Controls.Ribbon;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
	public class ActionRibbonCommand : ActionCommand, IRibbonCommandUIProvider, INotifyPropertyChanged
	{
		private ImageSource _imageSourceLarge;

		private ImageSource _imageSourceSmall;

		private string _imageSourceLargeKey;

		private string _imageSourceSmallKey;

		private string _label;

		private TranslationCommandIds _labelTextCommandId;

		private string _labelTranslationKey;

		private object _screenTipDescription;

		private TranslationCommandIds _screenTipDescriptionCommandId;

		private string _keyTipAccessTextKey;

		private object _screenTipFooter;

		private object _screenTipHeader;

		private TranslationCommandIds _screenTipHeaderCommandId;

		private string _screenTipHeaderTranslationKey;

		private string _screenTipDescriptionTranslationKey;

		private Uri _screenTipHelpUri;

		private ImageSource _screenTipImageSource;

		private string _translatedText;

		private string _keyTipAccessText;

		public string ImageSourceSmallKey
		{
			get
			{
				return _imageSourceSmallKey;
			}
			set
			{
				_imageSourceSmallKey = value;
			}
		}

		public string ImageSourceLargeKey
		{
			get
			{
				return _imageSourceLargeKey;
			}
			set
			{
				_imageSourceLargeKey = value;
			}
		}

		public string LabelTranslationKey
		{
			get
			{
				return _labelTranslationKey;
			}
			set
			{
				_labelTranslationKey = value;
				// The Label setter already notifies when the translated text differs. The next
				// call notifies again, so Label is announced even when the new text equals the old
				// one.
				Label = TranslationManager.Translation[LabelTranslationKey].ToString();
				this.OnPropertyChanged(() => this.Label);
			}
		}

		public TranslationCommandIds LabelTextCommandId
		{
			get
			{
				return _labelTextCommandId;
			}
			set
			{
				_labelTextCommandId = value;
				// There is no equality check here, so setting the same id again still re-reads the
				// text. An id of 0 is looked up as well, although OnLanguageChanged treats 0 as
				// unset and skips it.
				Label = TranslationManager.GetTextById(value);
				this.OnPropertyChanged(() => this.Label);
			}
		}

		public TranslationCommandIds ScreenTipHeaderCommandId
		{
			get
			{
				return _screenTipHeaderCommandId;
			}
			set
			{
				// Setting the same id again does nothing. The header then keeps whatever was
				// written since, for example by SetTooltip.
				if (_screenTipHeaderCommandId != value)
				{
					_screenTipHeaderCommandId = value;
					ScreenTipHeader = TranslationManager.GetTextById(value);
					this.OnPropertyChanged(() => this.ScreenTipHeader);
				}
			}
		}

		public TranslationCommandIds ScreenTipDescriptionCommandId
		{
			get
			{
				return _screenTipDescriptionCommandId;
			}
			set
			{
				// A repeated id is ignored, as for the header. A new id replaces the description
				// in the current language.
				if (_screenTipDescriptionCommandId != value)
				{
					_screenTipDescriptionCommandId = value;
					ScreenTipDescription = TranslationManager.GetTextById(value);
					this.OnPropertyChanged(() => this.ScreenTipDescription);
				}
			}
		}

		public string TranslatedText
		{
			get
			{
				return _translatedText;
			}
			set
			{
				// The value goes to Label as given, without any lookup. OnLanguageChanged never
				// re-reads it, so it stays fixed across language changes.
				_translatedText = value;
				Label = value;
				this.OnPropertyChanged(() => this.Label);
			}
		}

		public string KeyTipAccessTextKey
		{
			get
			{
				return _keyTipAccessTextKey;
			}
			set
			{
				_keyTipAccessTextKey = value;
				// The private setter of KeyTipAccessText raises no notification, so the next call
				// is the only one that announces the new access text.
				KeyTipAccessText = TranslationManager.Translation[KeyTipAccessTextKey].ToString();
				this.OnPropertyChanged(() => this.KeyTipAccessText);
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public ImageSource ImageSourceSmall
		{
			get
			{
				return _imageSourceSmall;
			}
			set
			{
				_imageSourceSmall = value;
				this.OnAutoPropertyChanged();
			}
		}

		public ImageSource ImageSourceLarge
		{
			get
			{
				return _imageSourceLarge;
			}
			set
			{
				_imageSourceLarge = value;
				this.OnAutoPropertyChanged();
			}
		}

		public string KeyTipAccessText
		{
			get
			{
				return _keyTipAccessText;
			}
			private set
			{
				_keyTipAccessText = value;
			}
		}

		public string Label
		{
			get
			{
				return _label;
			}
			set
			{
				// Uses string value equality, so assigning the same text raises nothing.
				if (_label != value)
				{
					_label = value;
					this.OnAutoPropertyChanged();
				}
			}
		}

		public object ScreenTipDescription
		{
			get
			{
				return _screenTipDescription;
			}
			set
			{
				_screenTipDescription = value;
				this.OnAutoPropertyChanged();
			}
		}

		public object ScreenTipFooter
		{
			get
			{
				return _screenTipFooter;
			}
			set
			{
				_screenTipFooter = value;
				this.OnAutoPropertyChanged();
			}
		}

		public object ScreenTipHeader
		{
			get
			{
				return _screenTipHeader;
			}
			set
			{
				// Notifies on every assignment, even when the value is unchanged.
				_screenTipHeader = value;
				this.OnAutoPropertyChanged();
			}
		}

		public string ScreenTipHeaderTranslationKey
		{
			get
			{
				return _screenTipHeaderTranslationKey;
			}
			set
			{
				// A repeated key is ignored. A new key is looked up at once in the current
				// language and stored through the ScreenTipHeader setter.
				if (_screenTipHeaderTranslationKey != value)
				{
					_screenTipHeaderTranslationKey = value;
					ScreenTipHeader = TranslationManager.Translation[value].ToString();
					this.OnPropertyChanged(() => this.ScreenTipHeader);
				}
			}
		}

		public string ScreenTipDescriptionTranslationKey
		{
			get
			{
				return _screenTipDescriptionTranslationKey;
			}
			set
			{
				if (_screenTipDescriptionTranslationKey != value)
				{
					_screenTipDescriptionTranslationKey = value;
					ScreenTipDescription = TranslationManager.Translation[value].ToString();
					this.OnPropertyChanged(() => this.ScreenTipDescription);
				}
			}
		}

		public Uri ScreenTipHelpUri
		{
			get
			{
				return _screenTipHelpUri;
			}
			set
			{
				_screenTipHelpUri = value;
				this.OnAutoPropertyChanged();
			}
		}

		public ImageSource ScreenTipImageSource
		{
			get
			{
				return _screenTipImageSource;
			}
			set
			{
				_screenTipImageSource = value;
				this.OnAutoPropertyChanged();
			}
		}

		/// <summary>
		/// Gets or sets an object that tells the command apart (the global status's echo mode
		/// command carries its description name).
		/// </summary>
		public object Tag { get; set; }

		/// <summary>
		/// Sets the screen tip's header, description and image; returns this command.
		/// </summary>
		public ActionRibbonCommand SetTooltip(object header, object description, ImageSource image)
		{
			// Each setter raises its own notification, so three PropertyChanged events fire, in
			// this order.
			ScreenTipHeader = header;
			ScreenTipDescription = description;
			ScreenTipImageSource = image;
			return this;
		}

		/// <summary>
		/// Sets the tag; returns this command.
		/// </summary>
		public ActionRibbonCommand SetTag(object tag)
		{
			Tag = tag;
			return this;
		}

		public ActionRibbonCommand(Action actionHandler, Predicate<object> canExecuteHandler = null, bool registerToCommandManager = true)
			: base(actionHandler, canExecuteHandler, registerToCommandManager)
		{
			// Subscribes to a static event that holds its listeners weakly, so it keeps no
			// command alive; there is no matching unsubscribe here.
			TranslationManager.LanguageChanged += OnLanguageChanged;
		}

		/// <summary>
		/// The expression must be a member access such as () =&gt; this.Label, whose body is a
		/// MemberExpression. The member name, here "Label", becomes the property name. Any other
		/// body shape throws InvalidCastException at the cast.
		/// </summary>
		[ThreadSafe]
		protected void OnPropertyChanged<TResult>(Expression<Func<TResult>> propertyExtension)
		{
			if (this.PropertyChanged != null)
			{
				// Application.Current must exist here. On a worker thread the call blocks until
				// the UI thread has raised the notification at Normal priority.
				if (System.Windows.Application.Current.CheckAccess())
				{
					this.OnPropertyChanged(((MemberExpression)propertyExtension.Body).Member.Name);
				}
				else
				{
					System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)delegate
					{
						this.OnPropertyChanged(((MemberExpression)propertyExtension.Body).Member.Name);
					});
				}
			}
		}

		protected void OnPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
			{
				// Handlers always run on the UI thread, and a caller on another thread returns
				// only after they finish.
				if (System.Windows.Application.Current.CheckAccess())
				{
					this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
				}
				else
				{
					System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)delegate
					{
						this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
					});
				}
			}
		}

		/// <summary>
		/// Through CallerMemberName, a call without arguments from the Label setter passes "Label".
		/// The property setters rely on this.
		/// </summary>
		protected void OnAutoPropertyChanged([CallerMemberName] string propertyName = "")
		{
			if (this.PropertyChanged != null)
			{
				// Without a WPF application, with Application.Current null, the event is raised
				// directly on the calling thread. Only a non-UI thread with an application present
				// marshals to the dispatcher.
				if ((Application.Current != null) && !Application.Current.CheckAccess())
				{
					System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)delegate
					{
						this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
					});
				}
				else
				{
					this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
				}
			}
		}

		/// <summary>
		/// Each text that has a key or a non-zero id is re-read. Where both are set, the later step
		/// wins: the id for Label, and the key for the screen tip header and description.
		/// </summary>
		private void OnLanguageChanged(object sender, EventArgs e)
		{
			if (!LabelTranslationKey.IsNullOrEmpty())
			{
				Label = TranslationManager.Translation[LabelTranslationKey].ToString();
				// The Label setter skips equal texts, so this call makes sure Label is announced
				// even when the new language yields the same text.
				this.OnPropertyChanged(() => this.Label);
			}
			if (LabelTextCommandId != 0)
			{
				Label = TranslationManager.GetTextById(LabelTextCommandId);
				this.OnPropertyChanged(() => this.Label);
			}
			if (ScreenTipHeaderCommandId != 0)
			{
				// The text is written to the field, bypassing the setter's notification, so only
				// the next call announces it. If a header key is also set, the step further down
				// overwrites this text.
				_screenTipHeader = TranslationManager.GetTextById(ScreenTipHeaderCommandId);
				this.OnPropertyChanged(() => this.ScreenTipHeader);
			}
			if (ScreenTipDescriptionCommandId != 0)
			{
				ScreenTipDescription = TranslationManager.GetTextById(ScreenTipDescriptionCommandId);
				this.OnPropertyChanged(() => this.ScreenTipDescription);
			}
			if (!KeyTipAccessTextKey.IsNullOrEmpty())
			{
				KeyTipAccessText = TranslationManager.Translation[KeyTipAccessTextKey].ToString();
				this.OnPropertyChanged(() => this.KeyTipAccessText);
			}
			if (!ScreenTipHeaderTranslationKey.IsNullOrEmpty())
			{
				ScreenTipHeader = TranslationManager.Translation[ScreenTipHeaderTranslationKey].ToString();
				this.OnPropertyChanged(() => this.ScreenTipHeader);
			}
			if (!ScreenTipDescriptionTranslationKey.IsNullOrEmpty())
			{
				ScreenTipDescription = TranslationManager.Translation[ScreenTipDescriptionTranslationKey].ToString();
				this.OnPropertyChanged(() => this.ScreenTipDescription);
			}
		}
	}
}
