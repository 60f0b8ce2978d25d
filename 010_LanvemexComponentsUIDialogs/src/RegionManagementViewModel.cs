/*
 * Supplies the region management content for its dialog, resolving the control from dependency
 * injection the first time it is read. The control is exposed as a UserControl. Cleanup passes
 * down to it before base cleanup, so it relies on the control having been resolved first.
 */
namespace Lanvemex.Components.UI.Dialogs
{
  using System.Windows.Controls;
  using Lanvemex.Components.UI.UserControls;

  [HelpTopic(HelpTopicId.Dialog_RegionManagement)]
  public class RegionManagementViewModel : DialogViewModelBase
  {
    #region private variables
    private IRegionManagementControl regionManagementControl;
    #endregion
    #region public property
    public UserControl RegionManagementControl
    {
      get
      {
        if (this.regionManagementControl == null)
        {
          this.regionManagementControl = DependencyInjectionFactory.GetInstance<IRegionManagementControl>();
        }

        // This returns null if the resolved instance is not a UserControl.
        return this.regionManagementControl as UserControl;
      }
    }
    #endregion
    #region public methode /DialogViewModelBase
    public override void Cleanup()
    {
      // The control is cleaned up before base cleanup runs.
      this.regionManagementControl.Cleanup();
      base.Cleanup();
    }
    #endregion
    #region protected methode/DialogViewModelBase
    protected override bool OnOk()
    {
      return true;
    }
    #endregion
  }
}
