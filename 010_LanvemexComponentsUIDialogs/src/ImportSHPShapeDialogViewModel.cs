/*
 * Holds the OK rules of the SHP import dialog's view model. The command is enabled only when a new
 * stitch density has a name or an existing one is chosen. OK then copies the existing density's
 * key into StitchDensityKey.
 */
using System.Windows;

using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.UI.BasicControls.Controls.DataGrid;
using Lanvemex.Extensions;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
  public partial class ImportSHPShapeDialogViewModel : DialogViewModelBase
	{
    #region Public Properties
    public Key16 StitchDensityKey { get; private set; }
    #endregion

    #region On Closing
    protected override bool OnOk()
    {
      // When a new density is imported, StitchDensityKey is left unchanged here.
      if(this.ImportNewStitchDensity == false)
      {
        this.StitchDensityKey = this.ExistingStitchDensity.Key;
      }

      return true;
    }
    #endregion

    #region Check on Commands
    protected override bool OnOkCommandCanExecute(object obj)
    {
      if(this.ImportNewStitchDensity == true)
      {
        if(string.IsNullOrEmpty(this.NewStitchDensity.Name))
        {
          return false;
        }
      }
      else if(this.ExistingStitchDensity == null)
      {
        return false;
      }


      return true;
    }
    #endregion
  }
}
