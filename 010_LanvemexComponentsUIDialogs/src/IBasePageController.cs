namespace Lanvemex.Components.UI.Dialogs
{
  using System.Windows.Controls;
  using Lanvemex.Components.Infrastructure;

  /// <summary> A Page Controller creates the structure between a Page / Form / User Control / etc. and the ViewModel. </summary>
  /// <remarks> Use the helper method and the boolean. This should be easier to handle because no knowledge is required about what is inside the MVC-Controller. </remarks>
  /// <remarks> This should be the class what have helper methods to do exportation. (like writing to file...) </remarks>
  internal interface IBasePageController : ICleanup
  {
    #region Methods

    /// <summary> Applies all data what the UserControl is holding to the DataBase. This also includes DataBindings because they are already applied at this step.  </summary>
    /// <remarks> This must be implemented for each plattform. </remarks>
    void ApplyData();
    #endregion Methods

    #region Properties

    /// <summary> Gets the view.  </summary>
    /// <value> The view. </value>
    UserControl View { get; }
    #endregion Properties
  }
}
