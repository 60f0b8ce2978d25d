using System;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Dialogs;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls
{
  /// <summary>
  /// View model to handle the <see cref="GoreKnittingOptionsControl"/> logic
  /// </summary>
  public class GoreKnittingOptionsControlViewModel : ViewModelBase
  {
    #region Fields

    /// <summary>
    /// Only created in template mode; in data mode it stays null and the row-count accessors fall
    /// back to zero through the null-conditional.
    /// </summary>
    private readonly GoreTemplateItem goreTemplate;

    private ITableItemShapeLineViewModel mirroredTableItemShapeLineViewModel;
    private ActionRibbonCommand openGoreTemplatesSelectionOptionsDialogCommand;
    private ITableItemShapeLineViewModel tableItemShapeLineViewModel;

    #endregion

    #region Construction Destruction

    /// <summary>
    /// Construction
    /// </summary>
    /// <param name="isTelrozo">is the stitch Telrozo?</param>
    /// <param name="singleShapeViewModel">the selected single shape</param>
    /// <param name="shapeLineViewModel">the selected shape line in the table item</param>
    /// <param name="isTemplate">defines whether the used viewmodel has data connection to a real gore or is initialized as template.</param>
    public GoreKnittingOptionsControlViewModel(bool isTelrozo, ISingleShapeViewModel singleShapeViewModel, ITableItemShapeLineViewModel shapeLineViewModel, bool isTemplate)
    {
      IsTelrozo = isTelrozo;
      IsTemplate = isTemplate;
      SingleShapeViewModel = singleShapeViewModel;

      //IMPORTANT:If an tableItemShapeLine eg. the ITableItemShapeLineViewModel are changed,
      // we have to update the mirroredTableItemShapeLine
      TableItemShapeLineViewModel = shapeLineViewModel;

      BindOffKeComboBoxHelper = new KnittingElementComboBoxController();
      BindOffKeComboBoxHelper.Init();

      //set up the BindOff-KE-View
      BindOffKeComboBoxHelper.Configuration.ShowEmptyEntry = true;
      BindOffKeComboBoxHelper.Configuration.ShowChangeDirectoryEntry = true;
      BindOffKeComboBoxHelper.FolderId = Data.IO.KnittingElements.IoConstants.BindOffFolderId;
      BindOffKeComboBoxHelper.Configuration.ChangeDirectoryVisibleRootId = Data.IO.KnittingElements.IoConstants.BindOffVisibleRootFolderId;
      // Reads BindOffViewModel from the shape line, so a null shapeLineViewModel throws here in
      // both modes.
      BindOffKeComboBoxHelper.Configuration.DefaultKeyOrId = TableItemShapeLineViewModel.BindOffViewModel.DefaultFillingUnionKeyOrId;
      BindOffKeComboBoxHelper.KeyOrId = TableItemShapeLineViewModel.BindOffViewModel.FillingUnionKeyOrId;
      // The handler writes back only a non-null key, so choosing the empty entry leaves the stored
      // bind-off key unchanged.
      BindOffKeComboBoxHelper.SelectedKnittingElementChanged += (x, y) => this.BindOffKeComboBoxHelperSelectedKeChanged();

      // In template mode GoreData and GoreDataMirror stay null, so every accessor falls through to
      // goreTemplate.
      if (!isTemplate)
      {
        GoreData = tableItemShapeLineViewModel?.GoreDataForMainLineViewModel;
        // Null when no mirrored line was found; IsSymmetric and the alignment setting depend on
        // this being non-null.
        GoreDataMirror = mirroredTableItemShapeLineViewModel?.GoreDataForMainLineViewModel;

        // Subscriptions go through the left/right aliases; Cleanup unsubscribes through the same
        // aliases, which resolve to the same two objects only while LineLocationForMainLine is
        // unchanged.
        if (GoreDataLeft != null)
          GoreDataLeft.ItemChanged += this.GoreData_ItemChanged;

        if (GoreDataRight != null)
          GoreDataRight.ItemChanged += this.GoreData_ItemChanged;
      }
      else
        goreTemplate = new GoreTemplateItem();
    }


    #endregion

    #region Properties

    #region public

    /// <summary>
    /// gets the <see cref="KnittingElementComboBoxController"/> which is used for the BindOff.
    /// </summary>
    public KnittingElementComboBoxController BindOffKeComboBoxHelper { get; }

    /// <summary>
    /// gets the <see cref="IGoreDataRefViewModel"/> which is used for showing the gore-properties.
    /// </summary>
    public IGoreDataRefViewModel GoreData { get; }

    /// <summary>
    /// gets the <see cref="IGoreDataRefViewModel"/> which is used for showing the gore-properties.
    /// </summary>
    public IGoreDataRefViewModel GoreDataMirror { get; }

    /// <summary>
    /// gets or sets a value indicating whether the adjusting of the number of rows should be done.
    /// </summary>
    public bool IsAlignNumberOfRows
    {
      // Alignment is stored on whichever side has more rows; with equal or fewer left rows (sum <=
      // 0) the right side holds it.
      get
      {
        if (GoreDataLeft == null || GoreDataRight == null)
          return false;

        // Example: left 5+1, right 4+1 gives +1, so the left flag is used.
        if (SummarizeNumberOfRowValues() > 0)
          return GoreDataLeft.IsAlignNumberOfRows;

        return GoreDataRight.IsAlignNumberOfRows;
      }

      set
      {
        if (GoreDataLeft == null || GoreDataRight == null)
          return;

        if (SummarizeNumberOfRowValues() > 0)
        {
          // Only one side may carry the align flag; the other is cleared so both never align at
          // once.
          GoreDataLeft.IsAlignNumberOfRows = value;
          GoreDataRight.IsAlignNumberOfRows = false;
        }
        else
        {
          GoreDataLeft.IsAlignNumberOfRows = false;
          GoreDataRight.IsAlignNumberOfRows = value;
        }

        this.OnAutoPropertyChanged();
      }
    }

    /// <summary>
    /// gets or sets a value indicating whether the bind off is enabled.
    /// </summary>
    public bool IsBindOff
    {
      get
      {
        // In data mode goreTemplate is null, so this relies on GoreData being set whenever the
        // template is absent.
        return GoreData?.IsBindOff ?? goreTemplate.IsBindOff;
      }

      set
      {
        // Skips both writes and the notification when nothing changes, also avoiding loops with
        // the ItemChanged echo.
        if (this.IsBindOff != value)
        {
          if (GoreData != null)
          {
            GoreData.IsBindOff = value;

            // if the gore is symmetric, we have to set the same value to the cooperated gore.
            if (this.IsSymmetric)
              this.GoreDataMirror.IsBindOff = value;
          }
          else
          {
            this.goreTemplate.IsBindOff = value;
          }

          this.OnAutoPropertyChanged();
        }
      }
    }

    /// <summary>
    /// gets a value indicating whether the setting of align number of rows is enabled.
    /// </summary>
    public bool IsEnabledAlignNumberOfRows
    {
      get
      {
        // Alignment is only offered when the two sides differ by exactly one row, e.g. 6 against
        // 5; equal totals or a gap of two disable it.
        return this.GoreData != null && this.GoreDataMirror != null && Math.Abs(this.SummarizeNumberOfRowValues()) == 1;
      }
    }

    /// <summary>
    /// gets a value indicating whether the setting for the left lines is allowed to be changed.
    /// </summary>
    public bool IsEnabledLeftLines
    {
      get
      {
        // Templates have no real shape line, so the per-side row fields stay read-only there.
        if (this.IsTemplate)
          return false;

        return this.ShapeLineLeft != null;
      }
    }

    /// <summary>
    /// gets a value indicating whether the setting for the right lines is allowed to be changed.
    /// </summary>
    public bool IsEnabledRightLines
    {
      get
      {
        if (this.IsTemplate)
          return false;

        return this.ShapeLineRight != null;
      }        
    }

    /// <summary>
    /// gets a value indicating whether the selected shape is a telrozo
    /// </summary>
    public bool IsTelrozo { get; }

    /// <summary>
    /// gets a value indicating whether a single shape is symmetric
    /// </summary>
    public bool IsSymmetric => this.GoreDataMirror != null;

    /// <summary>
    /// gets a value indicating whether the viewmodel is acting as gore template
    /// </summary>
    public bool IsTemplate { get; }

    /// <summary>
    /// gets a string to indicate the left lines
    /// </summary>
    public string LabelLeftLines
    {
      get
      {
        var labelLeftLines = this.Translation["GoreKnittingOptionsControl_Label_LinesLeft"].ToString();

        // The line key is appended only for users holding the item-key right.
        if (AccessSecurity.IsRightGranted(SecurityRights.ItemKey) && this.ShapeLineLeft != null)
          labelLeftLines += string.Format(" [{0}]", this.ShapeLineLeft.Key);

        return labelLeftLines;
      }
    }

    /// <summary>
    /// gets a string to indicate the right lines
    /// </summary>
    public string LabelRightLines
    {
      get
      {
        var labelRightLines = this.Translation["GoreKnittingOptionsControl_Label_LinesRight"].ToString();

        if (AccessSecurity.IsRightGranted(SecurityRights.ItemKey) && this.ShapeLineRight != null)
          labelRightLines += string.Format(" [{0}]", this.ShapeLineRight.Key);

        return labelRightLines;
      }
    }

    /// <summary>
    /// gets or sets a <see cref="ITableItemShapeLineViewModel"/> containing the data of the selected ShapeLine
    /// </summary>
    public ITableItemShapeLineViewModel MirroredTableItemShapeLineViewModel
    {
      get
      {
        return this.mirroredTableItemShapeLineViewModel;
      }

      private set
      {
        if (this.MirroredTableItemShapeLineViewModel == value)
          return;

        this.mirroredTableItemShapeLineViewModel = value;
      }
    }

    /// <summary>
    /// gets or sets the NumberOfRowsAdditional.
    /// </summary>
    public short NumberOfRowsAdditionalLeft
    {
      // Falls back to the template, then to zero, so a view model with neither source reads 0.
      get
      {
        return this.GoreDataLeft != null
          ? this.GoreDataLeft.NumberOfRowsAdditional
          : this.goreTemplate?.NumberOfRowsAdditionalLeft ?? 0;
      }

      set
      {
        if (this.NumberOfRowsAdditionalLeft == value)
          return;

        if (this.GoreDataLeft != null)
          this.GoreDataLeft.NumberOfRowsAdditional = value;
        else if (this.goreTemplate != null)
          this.goreTemplate.NumberOfRowsAdditionalLeft = value;

        // Once the totals no longer differ by exactly one, a stale align flag is cleared so it
        // cannot stay set while the option is disabled.
        this.IsAlignNumberOfRows = Math.Abs(this.SummarizeNumberOfRowValues()) == 1 && (this.GoreDataLeft?.IsAlignNumberOfRows == true || this.GoreDataRight?.IsAlignNumberOfRows == true);

        this.OnAutoPropertyChanged();
        // The enabled state and the side holding the flag both derive from the row sums, so they
        // are re-raised after every count change.
        this.OnPropertyChanged(() => this.IsEnabledAlignNumberOfRows);
        this.OnPropertyChanged(() => this.IsAlignNumberOfRows);
      }
    }

    /// <summary>
    /// gets or sets the NumberOfRowsAdditional.
    /// </summary>
    public short NumberOfRowsAdditionalRight
    {
      get
      {
        return this.GoreDataRight != null
          ? this.GoreDataRight.NumberOfRowsAdditional
          : this.goreTemplate?.NumberOfRowsAdditionalRight ?? 0;
      }

      set
      {
        if (this.NumberOfRowsAdditionalRight == value)
          return;

        if (this.GoreDataRight != null)
          this.GoreDataRight.NumberOfRowsAdditional = value;
        else if (this.goreTemplate != null)
          this.goreTemplate.NumberOfRowsAdditionalRight = value;

        this.IsAlignNumberOfRows = Math.Abs(this.SummarizeNumberOfRowValues()) == 1 && (this.GoreDataLeft?.IsAlignNumberOfRows == true || this.GoreDataRight?.IsAlignNumberOfRows == true);

        this.OnAutoPropertyChanged();
        this.OnPropertyChanged(() => this.IsEnabledAlignNumberOfRows);
        this.OnPropertyChanged(() => this.IsAlignNumberOfRows);
      }
    }

    /// <summary>
    /// gets or sets the NumberOfRowsInGore.
    /// </summary>
    public short NumberOfRowsInGoreLeft
    {
      get
      {
        return this.GoreDataLeft != null
          ? this.GoreDataLeft.NumberOfRowsInGore
          : this.goreTemplate?.NumberOfRowsInGoreLeft ?? 0;
      }

      set
      {
        if (this.NumberOfRowsInGoreLeft == value)
          return;

        if (this.GoreDataLeft != null)
          this.GoreDataLeft.NumberOfRowsInGore = value;
        else if (this.goreTemplate != null)
          goreTemplate.NumberOfRowsInGoreLeft = value;

        this.IsAlignNumberOfRows = Math.Abs(this.SummarizeNumberOfRowValues()) == 1 && (this.GoreDataLeft?.IsAlignNumberOfRows == true || this.GoreDataRight?.IsAlignNumberOfRows == true);

        this.OnAutoPropertyChanged();
        this.OnPropertyChanged(() => this.IsEnabledAlignNumberOfRows);
        this.OnPropertyChanged(() => this.IsAlignNumberOfRows);
      }
    }

    /// <summary>
    /// gets or sets the NumberOfRowsInGore.
    /// </summary>
    public short NumberOfRowsInGoreRight
    {
      get
      {
        return this.GoreDataRight != null
          ? this.GoreDataRight.NumberOfRowsInGore
          : this.goreTemplate?.NumberOfRowsInGoreRight ?? 0;
      }

      set
      {
        if (this.NumberOfRowsInGoreRight == value)
          return;

        if (this.GoreDataRight != null)
          this.GoreDataRight.NumberOfRowsInGore = value;
        else if (this.goreTemplate != null)
          this.goreTemplate.NumberOfRowsInGoreRight = value;

        this.IsAlignNumberOfRows = Math.Abs(this.SummarizeNumberOfRowValues()) == 1 && (this.GoreDataLeft?.IsAlignNumberOfRows == true || this.GoreDataRight?.IsAlignNumberOfRows == true);

        this.OnAutoPropertyChanged();
        this.OnPropertyChanged(() => this.IsEnabledAlignNumberOfRows);
        this.OnPropertyChanged(() => this.IsAlignNumberOfRows);
      }
    }

    /// <summary>
    /// gets the <see cref="ActionRibbonCommand"/> for opening the gore template selection dialog.
    /// </summary>
    public ActionRibbonCommand OpenGoreTemplatesSelectionDialogCommand
    {
      get
      {
        return this.openGoreTemplatesSelectionOptionsDialogCommand ?? (this.openGoreTemplatesSelectionOptionsDialogCommand = new ActionRibbonCommand(this.OpenGoreTemplatesSelectionDialogCommandExecute));
      }
    }

    /// <summary>
    /// gets a <see cref="ISingleShapeViewModel"/> containing the data of the selected shape
    /// </summary>
    public ISingleShapeViewModel SingleShapeViewModel { get; }

    /// <summary>
    /// gets or sets a <see cref="ITableItemShapeLineViewModel"/> containing the data of the selected ShapeLine
    /// </summary>
    public ITableItemShapeLineViewModel TableItemShapeLineViewModel
    {
      get
      {
        return this.tableItemShapeLineViewModel;
      }

      set
      {
        if (this.tableItemShapeLineViewModel == value)
          return;

        this.tableItemShapeLineViewModel = value;

        // The mirrored line depends on the main line, so it is recomputed before listeners hear of
        // the change.
        this.UpdateMirroredShapeLine();
        
        this.OnAutoPropertyChanged();
      }
    }

    #endregion

    #region internal

    /// <summary>
    /// gets the <see cref="IGoreDataRefViewModel"/> which is used for showing the left gore-properties.
    /// </summary>
    internal IGoreDataRefViewModel GoreDataLeft => this.TableItemShapeLineViewModel.LineLocationForMainLine == LineLocation.LeftHalf ? this.GoreData : this.GoreDataMirror;

    /// <summary>
    /// gets the <see cref="IGoreDataRefViewModel"/> which is used for showing the right gore-properties.
    /// </summary>
    internal IGoreDataRefViewModel GoreDataRight => this.TableItemShapeLineViewModel.LineLocationForMainLine == LineLocation.LeftHalf ? this.GoreDataMirror : this.GoreData;

    /// <summary>
    /// gets the <see cref="ITableItemShapeLineViewModel"/>, which is used for setting the left gore-properties
    /// </summary>
    internal ITableItemShapeLineViewModel ShapeLineLeft => this.TableItemShapeLineViewModel.LineLocationForMainLine == LineLocation.LeftHalf ? this.TableItemShapeLineViewModel : this.MirroredTableItemShapeLineViewModel;

    /// <summary>
    /// gets the <see cref="ITableItemShapeLineViewModel"/>, which is used for setting the right gore-properties
    /// </summary>
    internal ITableItemShapeLineViewModel ShapeLineRight => this.TableItemShapeLineViewModel.LineLocationForMainLine == LineLocation.LeftHalf ? this.MirroredTableItemShapeLineViewModel : this.TableItemShapeLineViewModel;

    #endregion

    #endregion

    #region Methods

    /// <summary>
    /// Detaches the handlers so the gore data objects do not keep this view model alive.
    /// </summary>
    public override void Cleanup()
    {
      if (this.GoreDataLeft != null)
        this.GoreDataLeft.ItemChanged -= this.GoreData_ItemChanged;

      if (this.GoreDataRight != null)
        this.GoreDataRight.ItemChanged -= this.GoreData_ItemChanged;

      base.Cleanup();
    }

    public override void OnLanguageChanged()
    {
      base.OnLanguageChanged();

      // update gui controls
      this.OnPropertyChanged(() => this.LabelLeftLines);
      this.OnPropertyChanged(() => this.LabelRightLines);
    }

    /// <summary>
    /// Row counts are applied one at a time, so the align flag may be cleared between steps if an
    /// intermediate sum leaves the one-row gap.
    /// </summary>
    public void UpdateFromTemplate(GoreTemplateItem item)
    {
      if (item == null)
        return;

      this.NumberOfRowsAdditionalLeft = item.NumberOfRowsAdditionalLeft;
      this.NumberOfRowsAdditionalRight = item.NumberOfRowsAdditionalRight;
      this.NumberOfRowsInGoreLeft = item.NumberOfRowsInGoreLeft;
      this.NumberOfRowsInGoreRight = item.NumberOfRowsInGoreRight;
      this.IsBindOff = item.IsBindOff;
    }

    /// <summary>
    /// adapt the bind off key
    /// </summary>
    private void BindOffKeComboBoxHelperSelectedKeChanged()
    {
      if (BindOffKeComboBoxHelper.KeyOrId != null)
        tableItemShapeLineViewModel.BindOffViewModel.FillingUnionKeyOrId = BindOffKeComboBoxHelper.KeyOrId.Value;
    }

    /// <summary>
    /// Handles the <see cref="IGoreDataRefViewModel.ItemChanged"/> event and updates the UI
    /// </summary>
    /// <param name="sender">the sender</param>
    /// <param name="eventArgs">the event arguments</param>
    private void GoreData_ItemChanged(object sender, EventArgs<GoreDataRefProperties> eventArgs)
    {
      // Compared by reference to route the notification to the left or right property.
      var isLeftGoreDataChanged = sender == this.GoreDataLeft;

      switch (eventArgs.Argument)
      {
        case GoreDataRefProperties.IsBindOff:
          this.OnPropertyChanged(() => this.IsBindOff);
          break;

        case GoreDataRefProperties.IsAlignNumberOfRows:
          this.OnPropertyChanged(() => this.IsAlignNumberOfRows);
          break;

        case GoreDataRefProperties.NumberOfRowsInGore:
        {
          if (isLeftGoreDataChanged)
            this.OnPropertyChanged(() => this.NumberOfRowsInGoreLeft);
          else
            this.OnPropertyChanged(() => this.NumberOfRowsInGoreRight);

          this.OnPropertyChanged(() => this.IsEnabledAlignNumberOfRows);
          break;
        }

        case GoreDataRefProperties.NumberOfRowsAdditional:
        {
          if (isLeftGoreDataChanged)
            this.OnPropertyChanged(() => this.NumberOfRowsAdditionalLeft);
          else
            this.OnPropertyChanged(() => this.NumberOfRowsAdditionalRight);

          this.OnPropertyChanged(() => this.IsEnabledAlignNumberOfRows);
          break;
        }

        // Any new GoreDataRefProperties value must get a case here or the event handler throws.
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    /// <summary>
    /// opens the gore template selection dialog
    /// </summary>
    private void OpenGoreTemplatesSelectionDialogCommandExecute()
    {
      var dialog = DependencyInjectionFactory.GetInstance<IGoreTemplatesSelectionDialog>();

      //spanning gores is allowed if there are any point elements
      var isSpanningEnabled = this.SingleShapeViewModel.ShapeElementViewModelCollection.Any(elem => elem.ShapeElementType == ShapeElementType.PointElement);

      if (!isSpanningEnabled)
      {
        // compare the y-pos of the last main line with the max y-pos of all main lines
        var shapeElement = this.TableItemShapeLineViewModel.ShapeElementViewModel;
        // The extra 0.0 keeps Max from throwing on an empty sequence, but Last on the next line
        // still throws when there are no main lines.
        var max = shapeElement.TableItemShapeLineCollection.Where(c => !c.IsSubLine).Select(line => line.AbsolutePositionYInCm).Concat(new[] { 0.0 }).Max();
        var lastLineYPos = shapeElement.TableItemShapeLineCollection.Where(itm => !itm.IsSubLine).Last().AbsolutePositionYInCm;
        // Spanning is allowed when another main line lies more than 0.1 cm above the last one,
        // e.g. last 12.0 against max 12.2.
        isSpanningEnabled = lastLineYPos + 0.1 < max; 
      }

      dialog.Init(this.IsTelrozo, this.SingleShapeViewModel, this.tableItemShapeLineViewModel, isSpanningEnabled);
      dialog.DoModal(Application.Current.MainWindow);

      // on okay set the selected values
      if (dialog.ExitState == DialogExitState.OK)
        this.UpdateFromTemplate(dialog.SelectedItem);

      // Runs whether the dialog was confirmed or cancelled.
      dialog.Cleanup();
    }

    /// <summary>
    /// gets the sum of all number of rows values
    /// </summary>
    /// <returns>the sum</returns>
    private int SummarizeNumberOfRowValues()
    {
      // Positive means the left side has more rows, e.g. (6+1) - (5+1) = 1.
      return (this.NumberOfRowsInGoreLeft + this.NumberOfRowsAdditionalLeft)
             - (this.NumberOfRowsInGoreRight + this.NumberOfRowsAdditionalRight);
    }

    /// <summary>
    /// Updates the <see cref="MirroredTableItemShapeLineViewModel"/>>
    /// </summary>
    private void UpdateMirroredShapeLine()
    {
      var mirrorShapeLineKey = Key16.Empty;

      if (this.tableItemShapeLineViewModel != null)
      {
        // For Telrozo shapes the mirror is computed by the shaping business logic; otherwise the
        // stored mirrored key is used.
        if (this.IsTelrozo)
        {
          var mirroredTableItemShapeLine = DependencyInjectionFactory.GetInstance<Business.IShaping>().SingleShapeBusiness.GetMirroredOverOriginShapeLine(this.tableItemShapeLineViewModel);
          if (mirroredTableItemShapeLine != null)
            mirrorShapeLineKey = mirroredTableItemShapeLine.Key;
        }
        else if (this.tableItemShapeLineViewModel.ShapeLineMirroredKey.Key != Key16.Empty.Key)
          mirrorShapeLineKey = this.tableItemShapeLineViewModel.ShapeLineMirroredKey;
      }

      // The key must still name a line in the same shape element, otherwise the mirror is cleared
      // to null.
      if (mirrorShapeLineKey.Key != Key16.Empty.Key && this.SingleShapeViewModel != null)
      {
        var shapeElement = this.TableItemShapeLineViewModel.ShapeElementViewModel;
        if (shapeElement.TableItemShapeLineCollection.Any(itm => itm.Key.Key == mirrorShapeLineKey.Key))
        {
          this.MirroredTableItemShapeLineViewModel = shapeElement.TableItemShapeLineCollection.FirstOrDefault(itm => itm.Key.Key == mirrorShapeLineKey.Key);
          return;
        }
      }

      this.MirroredTableItemShapeLineViewModel = null;
    }

    #endregion
  }
}
