/*
 * Holds the element shown in a PropertyDialog and whether its close button appears. Both setters
 * notify only on real changes, and OK always succeeds.
 */
using System.Windows;

namespace Lanvemex.Components.UI.Dialogs
{
  [HelpTopic(HelpTopicId.Dialog_Property)]
  public class PropertyDialogViewModel : DialogViewModelBase
  {
    private FrameworkElement propertyContent;
    private bool showCloseButton;

    public FrameworkElement PropertyContent
    {
      get
      {
        return this.propertyContent;
      }
      set
      {
        // object.Equals handles null on either side, so setting null twice raises no notification.
        if (!object.Equals(value, this.PropertyContent))
        {
          this.propertyContent = value;
          OnAutoPropertyChanged();
        }
      }
    }

    public bool ShowCloseButton
    {
      get
      {
        return this.showCloseButton;
      }
      set
      {
        if (this.ShowCloseButton == value)
          return;

        this.showCloseButton = value;
        OnAutoPropertyChanged();
      }
    }

    protected override bool OnOk()
    {
      return true;
    }
  }
}
