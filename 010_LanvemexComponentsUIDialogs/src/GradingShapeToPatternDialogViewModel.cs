using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Start;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.Dialogs
{
  /// <summary>
  /// Model for the ShapeToPattern Dialog
  /// </summary>
  [HelpTopic(HelpTopicId.Dialog_GradingShapeToPattern)]
  public class GradingShapeToPatternDialogViewModel : DialogViewModelBase
  {
    #region Fields (7) 

    private bool? areAllShapesChecked;

    private bool? areAllSizesChecked;

    private IMachineData machineDataToBind;
    private readonly IInterProcessData ipc;
    private string machineTypeNameWidthAnnotations;
    private IShapeData shapeData;
    readonly IStartConfigRefController startConfigControl;
    #endregion Fields 

    #region Constructors (1) 

    public GradingShapeToPatternDialogViewModel()
    {
      ipc = DependencyInjectionFactory.GetInstance<IInterProcessData>();
      ChangeMachineCommand = new ActionCommand(OnChangeMachineCommandExecute);

      //
      // Load the last used Machine, if there is invalid data, use default data!
      //
      var machineData = DependencyInjectionFactory.GetInstance<IMachineData>();
      //
      // Default to New-Duotronic
      //
      machineData.Init(174, 8, 8, SetupType.Setup2, false, 0, true);
      string lastUsedMachine = ipc.GetShapeToPatternLastMachine();
      // The stored machine is accepted only if it is non-empty and Load reports success; malformed
      // XML makes XElement.Load throw instead of falling back.
      if (!string.IsNullOrEmpty(lastUsedMachine) && machineData.Load(XElement.Load(new StringReader(lastUsedMachine))))
      {
        // Re-initialising with the loaded attributes rebuilds derived machine data from the stored
        // ids; a stored coupling width is cast to double for Init.
        machineData.Init(
          machineData.Attrib.BaseData.DalranixMcId,
          machineData.Attrib.Gauges.GaugeId,
          machineData.Attrib.Gauges.NeedleHookGaugeId,
          machineData.Attrib.Setup.Type,
          machineData.Attrib.Tandem.IsEnabled,
          machineData.Attrib.Tandem.CouplingWidth,
          machineData.Attrib.Comb.IsEnabled);
      } else
      {
        // Fallback repeats the default Init so a partly loaded machine does not survive a failed
        // Load.
        machineData.Init(174, 8, 8, SetupType.Setup2, false, 0, true);
      }
      // Going through the setter stores the machine straight back to inter-process data and sets
      // the display name.
      MachineDataToBind = machineData;

      startConfigControl = DependencyInjectionFactory.GetInstance<IStartConfigRefController>();

      var startConfigData = DependencyInjectionFactory.GetInstance<IStartDataRef>();
      startConfigData.StartElementKeyOrId = (UnionKeyOrId)IoConstants.DefaultStartId;
      startConfigData.DoublingElementKeyOrId = (UnionKeyOrId)IoConstants.DefaultDoublingId;
      startConfigData.InverseDoublingElementKeyOrId = (UnionKeyOrId)IoConstants.DefaultInverseDoublingId;

      startConfigControl.Init(startConfigData);
      startConfigControl.Configuration.IsStartAvailable = false;
      startConfigControl.Configuration.CanChangeCombSetting = true;


      // Must follow Init of the control so comb and clamp options match the chosen machine before
      // stored values are applied.
      startConfigControl.SetMachineConfiguration(machineData.Attrib.Clamp.UsedConfig, machineData.Attrib.Comb.TypeId);

      //
      // load the comb and clamp settings
      //
      string setting = ipc.GetShapeToPatternCombClampSettings();
      if (!string.IsNullOrEmpty(setting))
      {
        string[] values = setting.Split(",".ToCharArray());
        // The stored text is "UseComb,IsCombThreadModule,IsClampingAtCastOff,UseClamp", e.g.
        // "True,False,False,True"; fewer than four values are ignored, but a non-boolean value
        // makes bool.Parse throw.
        if (values.Length >= 4)
        {
          startConfigControl.DirectValues.UseComb = bool.Parse(values[0]);
          startConfigControl.DirectValues.IsCombThreadModule = bool.Parse(values[1]);
          startConfigControl.DirectValues.IsClampingAtCastOff = bool.Parse(values[2]);
          startConfigControl.DirectValues.UseClamp = bool.Parse(values[3]);
        }
      }
    }

    #endregion Constructors 

    #region Properties (13) 
    /// <summary>
    /// Get/Set the tri state of all shapes
    /// </summary>
    public bool? AreAllShapesChecked
    {
      get
      {
        // The getter recomputes from the items each time, so the field only echoes the last
        // result.
        areAllShapesChecked = CheckIfAllAreSelected(Shapes);

        return areAllShapesChecked;
      }
      set
      {
        areAllShapesChecked = value;

        // Setting null (the third checkbox state) inverts every item instead of leaving them
        // unchanged.
        UpdateAllItems(Shapes, value);
        OnAutoPropertyChanged("AreAllShapesChecked");
      }
    }
    /// <summary>
    /// Get/Set the tri state of all sizes
    /// </summary>
    public bool? AreAllSizesChecked
    {
      get 
      {
        areAllSizesChecked = CheckIfAllAreSelected(Sizes);

        return areAllSizesChecked;
      }
      set
      {
        areAllSizesChecked = value;

        UpdateAllItems(Sizes, value);
        OnAutoPropertyChanged("AreAllSizesChecked");
      }
    }

    public ActionCommand ChangeMachineCommand { get; }

    /// <summary>
    /// Get the Comb and Clamp settings
    /// </summary>
    public ICombAndClampDataRw CombAndClampData
    {
      get
      {
        return startConfigControl.GetCombAndClampData().GetWriteable();
      }
    }

    public bool UseComb
    {
      get
      {
        return startConfigControl.DirectValues.UseComb;
      }
    }

    /// <summary>
    /// Get/Set the Machine source
    /// </summary>
    public IMachineData MachineDataToBind
    {
      get
      {
        return machineDataToBind;
      }
      set
      {
        machineDataToBind = value;

        //
        // update the identifier of the machine
        //
        UpdateMachineIdentifier();

        // Every assignment, including the first in the constructor, serialises the machine with
        // the latest schema as the remembered last machine.
        var schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
        schema.LoadLatestSchema();
        StringWriter sw = new StringWriter();
        machineDataToBind.Save(schema, new XElement("MachineData")).Save(sw);
        ipc.SetShapeToPatternLastMachine(sw.ToString());

        OnAutoPropertyChanged("MachineDataToBind");
      }
    }
    /// <summary>
    /// Get/Set the machine identifier with machine width and knitting technology
    /// which was annotated below the machine image.
    /// Either visible or not.
    /// </summary>
    public string MachineTypeNameWidthAnnotations
    {
      get
      {
        return machineTypeNameWidthAnnotations;
      }
      set
      {
        if (machineTypeNameWidthAnnotations != value)
        {
          machineTypeNameWidthAnnotations = value;
          OnAutoPropertyChanged("MachineTypeNameWidthAnnotations");
        }
      }
    }
    /// <summary>
    /// Get the selected shape sizes of the model
    /// </summary>
    public IEnumerable<IShapeSize> SelectedShapeSizes
    {
      get
      {
        // Cast assumes every size item wraps an IShapeSize; anything else throws when enumerated,
        // not here.
        var shapes = Sizes.Where(size => size.IsChecked).Select(size => size.DataObject);

        return shapes.Cast<IShapeSize>();
      }
    }

    public IEnumerable<ITableItemRefFabricPiece> SelectedSingleShapes
    {
      get
      {
        var shapes = Shapes.Where(shape => shape.IsChecked).Select(shape => shape.DataObject);

        return shapes.Cast<ITableItemRefFabricPiece>();
      }
    }

    public IShapeData ShapeData
    {
      get
      {
        return shapeData;
      }
      set
      {
        // Shapes and Sizes stay null until a non-null ShapeData is set, which keeps OK disabled.
        shapeData = value;

        if (shapeData != null)
        {
          InitShapes();
          InitSizes();
        }

        OnAutoPropertyChanged("ShapeData");
      }
    }

    /// <summary>
    /// Get the collection of all shapes
    /// </summary>
    public ObservableCollection<SizeToPatternItem> Shapes { get; private set; }
    /// <summary>
    /// Get the collection of all sizes
    /// </summary>
    public ObservableCollection<SizeToPatternItem> Sizes { get; private set; }

    public IStartConfigRefController StartConfigControl
    {
      get { return startConfigControl; }
    }
    #endregion Properties 

    #region Methods (8) 

    // Protected Methods (2) 
    /// <summary>
    /// Execute ok, apply all changes to the connected data
    /// </summary>
    /// <returns></returns>
    protected override bool OnOk()
    {
      // Comb and clamp choices are remembered only on OK, in the same order the constructor reads
      // them.
      ipc.SetShapeToPatternCombClampSettings(
          $"{startConfigControl.DirectValues.UseComb},{startConfigControl.DirectValues.IsCombThreadModule},{startConfigControl.DirectValues.IsClampingAtCastOff},{startConfigControl.DirectValues.UseClamp}");

      //
      // real save will be done by the caller of this dialog!
      //
      return true;
    }
    /// <summary>
    /// Override and check if ok can be applied
    /// </summary>
    /// <param name="obj">The command's parameter</param>
    /// <returns>True, can be applied</returns>
    protected override bool OnOkCommandCanExecute(object obj)
    {
      // OK needs at least one checked shape and one checked size.
      if (Shapes != null && Sizes != null)
      {
        bool atLeastOneShape = Shapes.Any(shape => shape.IsChecked);
        bool atLeastOneSize = Sizes.Any(size => size.IsChecked);

        return atLeastOneShape && atLeastOneSize;
      }

      return false;
    }

    // Private Methods (6) 
    /// <summary>
    /// Check if all items are selected
    /// </summary>
    /// <param name="items">A collection of SizeToPatternItem</param>
    /// <returns>null for Indeterminate, true for all selected, false for all unselected</returns>
    private bool? CheckIfAllAreSelected(ObservableCollection<SizeToPatternItem> items)
    {
      // An empty collection gives neither selected nor unselected items and so reports true.
      if (items == null)
      {
        return false;
      }

      bool isOneItemUnselected = items.Any(item => item.IsChecked == false);
      bool isOneItemSelected = items.Any(item => item.IsChecked);

      if (isOneItemSelected && isOneItemUnselected)
      {
        return null;
      }
      else if (isOneItemSelected == false && isOneItemUnselected)
      {
        return false;
      }

      return true;
    }
    /// <summary>
    /// Initialize the shapes and update all bindings
    /// </summary>
    private void InitShapes()
    {
      Shapes = new ObservableCollection<SizeToPatternItem>();

      ITableRefFabricPiece fabricPieces = ShapeData.Grading.TableFabricPiece;

      // Every shape starts checked, so a new list always begins fully selected.
      if (fabricPieces.Any())
      {
        foreach (var item in fabricPieces)
        {
          Shapes.Add(new SizeToPatternItem(item, true) { Description = TranslationManager.GetTextByGID(item.Description) });
        }
      }

      OnPropertyChanged(() => Shapes);
      OnPropertyChanged(() => AreAllShapesChecked);
    }

    private void InitSizes()
    {
      Sizes = new ObservableCollection<SizeToPatternItem>();

      if (ShapeData.ShapeSizes != null && ShapeData.ShapeSizes.Any())
      {
        foreach (var shapeSize in ShapeData.ShapeSizes)
        {
          Sizes.Add(new SizeToPatternItem(shapeSize, true) { Description = shapeSize.Name });
        }
      }

      OnPropertyChanged(() => Sizes);
      OnPropertyChanged(() => AreAllSizesChecked);
    }

    private void OnChangeMachineCommandExecute()
    {
      IMachineSelectionDialog machineSelectionDialog = DependencyInjectionFactory.GetInstance<IMachineSelectionDialog>();
      var machineData = DependencyInjectionFactory.GetInstance<IMachineData>();
      var storageSchema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
      storageSchema.LoadLatestSchema();
      // The selection dialog edits a copy made by save and load, so cancelling leaves the bound
      // machine unchanged.
      machineData.Load(machineDataToBind.Save(storageSchema, new XElement("MachineData")));
      machineSelectionDialog.MachineData = machineData;

      machineSelectionDialog.DoModal(Dialog);

      if (machineSelectionDialog.ExitState == DialogExitState.OK)
      {
        // The copy replaces the bound machine only on OK; the setter then stores it as the last
        // machine.
        MachineDataToBind = machineData;

        //
        // update the comb and clamp settings -> Comb and Clamping maybe not valid at this machine any more
        //
        startConfigControl.SetMachineConfiguration(machineData.Attrib.Clamp.UsedConfig, machineData.Attrib.Comb.TypeId);
      }

      machineSelectionDialog.Cleanup();
    }
    /// <summary>
    /// Update the IsChecked-Property of all given shapes/sizes
    /// If null, invert IsChecked
    /// </summary>
    /// <param name="items">The collection of items which should be changed</param>
    /// <param name="isChecked">The value to set</param>
    private void UpdateAllItems(IEnumerable<SizeToPatternItem> items, bool? isChecked)
    {
      if (isChecked != null)
      {
        foreach (var item in items)
        {
          item.IsChecked = (bool)isChecked;
        }
      }
      else
      {
        foreach (var item in items)
        {
          item.IsChecked = !item.IsChecked;
        }
      }
    }
    /// <summary>
    /// Update the identifier of the current machine
    /// </summary>
    void UpdateMachineIdentifier()
    {
      // With no machine a placeholder text is shown.
      MachineTypeNameWidthAnnotations = (machineDataToBind != null) ? machineDataToBind.Attrib.BaseData.FullName : "<MachineTypeName>";
    }
    #endregion Methods 
  }
}
