/*
 * Wraps a color selection view and its view model behind the
 * IAllColorTypesColorSelectionController interface. Both are created with the controller, and
 * almost every property and the SelectedColorChanged event pass straight through to the view
 * model, so the view model holds all selection and visibility state. Init must be called before
 * the view is shown, since only Init links the view to the view model as its DataContext. Cleanup
 * releases both objects, after which the forwarding members have no view model to reach; only
 * ResetSelection checks for that.
 */
namespace Lanvemex.Components.UI.UserControls
{
  using System;
  using System.Collections.Generic;
  using System.Windows;
  using System.Windows.Media;

  using Lanvemex.Components.Data;
  using Lanvemex.Components.Data.PatternData.Tables;
  using Lanvemex.Components.UI.UserControls.ColorSelection;
  using Lanvemex.Components.ViewModelFactory;

  public class AllColorTypesColorSelectionController : BindingBase, IAllColorTypesColorSelectionController
  {
    #region Fields

    /// <summary>
    /// Created eagerly with the controller; View returns this same instance until Cleanup sets it
    /// to null.
    /// </summary>
    private AllColorTypesColorSelectionView view = new AllColorTypesColorSelectionView();

    /// <summary>
    /// Shared by every forwarded property and by the event; it is never replaced, only cleared in
    /// Cleanup.
    /// </summary>
    private AllColorTypesColorSelectionViewModel viewModel = new AllColorTypesColorSelectionViewModel();

    #endregion

    #region Public Properties

    public Color BackgroundColor
    {
      get { return Colors.Transparent; }
    }

    public string DisplayName
    {
      get { return "Color Selection"; }
    }

    public IList<Key16> HiddenColors
    {
      get
      {
        return this.viewModel.HiddenColors;
      }

      set
      {
        this.viewModel.HiddenColors = value;
      }
    }

    public string IconResource
    {
      get { return "YarnColors16"; }
    }

    public ITableItemColor SelectedColor
    {
      get
      {
        return this.viewModel.SelectedColor;
      }

      set
      {
        this.viewModel.SelectedColor = value;
      }
    }

    public Key16 SelectedKey
    {
      get
      {
        return this.viewModel.SelectedKey;
      }

      set
      {
        this.viewModel.SelectedKey = value;
      }
    }

    /// <summary>
    ///   Gets or sets all yarn carrier should be shown
    /// </summary>
    public bool ShowAllYarnCarrier
    {
      get
      {
        return this.viewModel.ShowAllYarnCarrier;
      }

      set
      {
        this.viewModel.ShowAllYarnCarrier = value;
      }
    }

    public bool ShowColorSelection
    {
      get
      {
        return this.viewModel.ShowColorSelection;
      }

      set
      {
        this.viewModel.ShowColorSelection = value;
      }
    }

    public bool ShowEmptyColor
    {
      get
      {
        return this.viewModel.ShowEmptyColor;
      }

      set
      {
        this.viewModel.ShowEmptyColor = value;
      }
    }

    public bool ShowMagazineColor
    {
      get
      {
        return this.viewModel.ShowMagazineColor;
      }

      set
      {
        this.viewModel.ShowMagazineColor = value;
      }
    }

    public bool ShowMultiSystemColor
    {
      get
      {
        return this.viewModel.ShowMultiSystemColor;
      }

      set
      {
        this.viewModel.ShowMultiSystemColor = value;
      }
    }

    /// <summary>
    /// Nullable, so an unset third state passes through to the view model unchanged alongside true
    /// and false.
    /// </summary>
    public bool? ShowOnlyUsedItems
    {
      get
      {
        return this.viewModel.ShowOnlyUsedItems;
      }

      set
      {
        this.viewModel.ShowOnlyUsedItems = value;
      }
    }

    public bool ShowPlatingColor
    {
      get
      {
        return this.viewModel.ShowPlatingColor;
      }

      set
      {
        this.viewModel.ShowPlatingColor = value;
      }
    }

    public bool ShowPlatingColorsAsSimpleList
    {
      get
      {
        return this.viewModel.ShowPlatingColorsAsSimpleList;
      }

      set
      {
        this.viewModel.ShowPlatingColorsAsSimpleList = value;
      }
    }

    public bool ShowTechnicalColor
    {
      get
      {
        return this.viewModel.ShowTechnicalColor;
      }

      set
      {
        this.viewModel.ShowTechnicalColor = value;
      }
    }

    public bool ShowYarnCarrierColor
    {
      get
      {
        return this.viewModel.ShowYarnCarrierColor;
      }

      set
      {
        this.viewModel.ShowYarnCarrierColor = value;
      }
    }

    public bool ShowYarnColor
    {
      get
      {
        return this.viewModel.ShowYarnColor;
      }

      set
      {
        this.viewModel.ShowYarnColor = value;
      }
    }

    public FrameworkElement View
    {
      get { return this.view; }
    }

    /// <summary>
    /// Exposes the same instance the view binds to, so changes made through it and through the
    /// controller's properties land in one object.
    /// </summary>
    public IAllColorTypesColorSelectionViewModel ViewModel
    {
      get
      {
        return this.viewModel;
      }
    }

    #endregion

    #region Public Methods and Operators

    /// <summary>
    /// Handlers are stored on the view model's own event, not on the controller, so they stay
    /// attached to that view model instance.
    /// </summary>
    public event EventHandler SelectedColorChanged
    {
      add
      {
        this.viewModel.SelectedColorChanged += value;
      }

      remove
      {
        this.viewModel.SelectedColorChanged -= value;
      }
    }

    /// <summary>
    /// Cleans the view model before dropping both references; the null check lets a second Cleanup
    /// call pass without error.
    /// </summary>
    public void Cleanup()
    {
      if (this.viewModel != null)
      {
        this.viewModel.Cleanup();
      }

      this.viewModel = null;
      this.view = null;
    }

    /// <summary>
    /// The view model is initialised first, so the view receives it as DataContext only after its
    /// Init has run; calling this after Cleanup dereferences null fields.
    /// </summary>
    public void Init()
    {
      this.viewModel.Init();
      this.view.DataContext = this.viewModel;

    }

    /// <summary>
    /// Does nothing once Cleanup has cleared the view model.
    /// </summary>
    public void ResetSelection()
    {
      if (this.viewModel != null)
      {
        this.viewModel.ResetSelection();
      }
    }

    #endregion

    public void OnLanguageChanged()
    {

    }
  }
}
