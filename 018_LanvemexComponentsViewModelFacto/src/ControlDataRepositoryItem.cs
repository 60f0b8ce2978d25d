/*
 * Wraps one control-data object as a bindable repository item. Empty state, visibility, kind and
 * parsing pass straight through to the wrapped object. Display text, indicator text and colour are
 * held here and set by derived classes through protected setters that notify only on a real
 * change. A language change reruns the derived SetDisplayName and then the base notification, and
 * the save, load, clone and writeable members only throw NotSupportedException.
 */
namespace Lanvemex.Components.ViewModelFactory
{
   using System;
   using System.Windows;
   using System.Windows.Media;
   using System.ComponentModel;
   using System.Xml.Linq;
   using Lanvemex.Components.Data.PatternData;
   using Lanvemex.Components.Data.PatternData.State;


   public abstract class ControlDataRepositoryItem<TControlData> : RepositoryItem, IControlDataRepositoryItem<TControlData>
      where TControlData : IControlDataBaseRw
   {
      private readonly TControlData controlData;


      /// <summary>
      /// The reference is kept as given and never replaced; every pass-through member dereferences
      /// it, so a null argument fails on first use instead of here.
      /// </summary>
      protected ControlDataRepositoryItem(TControlData controlData)
      {
         this.controlData = controlData;
      }


      public TControlData ControlData
      {
         get { return controlData; }
      }

      private string displayText;

      public string DisplayText
      {
         get { return displayText; }
         protected set
         {
            // Comparing first means that assigning the same text again, or null over null, does
            // not call OnAutoPropertyChanged.
            if (DisplayText != value)
            {
               displayText = value;
               OnAutoPropertyChanged();
            }
         }
      }

      public string DisplayTextWithValue
      {
         get { return displayTextWithValue; }
         protected set
         {
            if (DisplayTextWithValue != value)
            {
               displayTextWithValue = value;
               OnAutoPropertyChanged();
            }
         }
      }

      public Color IndicatorColor
      {
         get { return indicatorColor; }
         protected set
         {
            if (IndicatorColor != value)
            {
               indicatorColor = value;
               OnAutoPropertyChanged();
            }
         }
      }

      public string IndicatorIconResource { get; protected set; }

      private string indicatorText;

      public string IndicatorText
      {
         get { return indicatorText; }
         protected set
         {
            if (IndicatorText != value)
            {
               indicatorText = value;
               OnAutoPropertyChanged();
            }
         }
      }

      public bool IsEmpty
      {
         get { return controlData.IsEmpty; }
         set
         {
            // The write goes to the wrapped object, and OnAutoPropertyChanged is called only when
            // that object's flag differs, so setting false on a non-empty item raises nothing.
            if (controlData.IsEmpty != value)
            {
               controlData.IsEmpty = value;
               OnAutoPropertyChanged();
            }
         }
      }

      public bool ShouldShow
      {
         get { return controlData.ShouldShow; }
         // Unlike IsEmpty, this setter calls no change notification, so bindings on ShouldShow are
         // not told of the write by this class.
         set { controlData.ShouldShow = value; }
      }

      public ControlDataKind Kind
      {
         get { return controlData.Kind; }
      }

      private string displayTextWithValue;
      private Color indicatorColor;

      public bool Parse(string text)
      {
         return controlData.Parse(text);
      }
      public override void OnLanguageChanged()
      {
         // Only the display name is recomputed here; SetIndicator is not called on a language
         // change.
         SetDisplayName();
         base.OnLanguageChanged();
      }

      public override void Cleanup()
      {
      }

      [Obsolete(@"Don't use it.")]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public XElement Save(IStorageSchema schema, XElement targetNode)
      {
         // Like the members below, any call throws NotSupportedException; the attributes give a
         // compiler warning at call sites and hide the member from code completion.
         throw new NotSupportedException();
      }

      [Obsolete(@"Don't use it.")]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public bool Load(XElement node)
      {
         throw new NotSupportedException();
      }

      [Obsolete(@"Don't use it.")]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public IControlDataBaseRw LanvemexClone()
      {
         throw new NotSupportedException();
      }

      [Obsolete(@"Don't use it.")]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public IControlDataBaseRw GetWriteable()
      {
         throw new NotSupportedException();
      }

      /// <summary>
      /// This explicit implementation is reachable only through an
      /// ILanvemexCloneable&lt;IControlDataBase&gt; reference, and it throws as well.
      /// </summary>
      IControlDataBase ILanvemexCloneable<IControlDataBase>.LanvemexClone()
      {
         throw new NotSupportedException();
      }

      protected abstract void SetDisplayName();
      protected abstract void SetIndicator();
   }


}
