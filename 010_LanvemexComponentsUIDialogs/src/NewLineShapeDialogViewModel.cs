/*
 * Backs a dialog that collects the settings for a new line-based shape and builds the shape from
 * them when OK is pressed. The settings are fabric type, knitting technology for each fabric type,
 * Kw shape part, input type, unit, stepping logic and stitch densities. The constructor resolves
 * shape data, loads templates and restores the previous settings from a ';'-separated key=value
 * string read through NewLineShapeDialog.Ipc. OnOk writes the settings back through the same
 * channel with Save, so that string carries the state from one opening of the dialog to the next.
 * Most boolean properties are radio-button views over a few private fields, so each setter
 * notifies every property whose getter reads the changed field. OnOk creates the shape, its size
 * and single shape, copies the settings in, and adds a first main line to each shape element.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.UI.Dialogs
{
  using KnittingTechnology = Lanvemex.Components.Data.PatternData.KnittingTechnology;
  using CoordinateType = Lanvemex.Components.Business.CoordinateType;

  [HelpTopic(HelpTopicId.Dialog_NewShape)]
  public class NewLineShapeDialogViewModel : DialogViewModelBase
  {
    /// <summary>
    /// Width of the first line of each shape element. Line input uses it directly as LineSizeXInCm;
    /// hand knitting converts it to stitches by multiplying with StitchDensityX / StitchDensityTo
    /// (25 * 30 / 10 = 75).
    /// </summary>
    private const double DefaultWidthOfFirstShapeLine = 25d;
    /// <summary>
    /// Fabric type starts as fully fashion; all Is... radio getters except IsKwEnabled, and
    /// ShapePartVisibility, read this field.
    /// </summary>
    private FabricType selectedFabricType = FabricType.FullyFashion;
    private ShapeInputType selectedInputType;
    private KwShapePart selectedShapePart = KwShapePart.KwFront;

    /// <summary>
    /// Each fabric type keeps its own technology, so switching between fully fashion and Kw brings
    /// back the technology last chosen for that type; SelectedKnittingTechnology returns the one
    /// for selectedFabricType.
    /// </summary>
    private KnittingTechnology selectedKnittingTechnologyForFf = KnittingTechnology.AllNeedles;
    private KnittingTechnology selectedKnittingTechnologyForKw = KnittingTechnology.AllNeedles;
    private ShapeInputUnit selectedUnit;
    /// <summary>
    /// Backing field for both SteppingLogic and IsFirstWiden; IsFirstWiden reports widen-first only
    /// while the input type is hand knitting.
    /// </summary>
    private SteppingLogic steppingLogic;
    /// <summary>
    /// Both densities start at 30; OnOk copies them into StitchDensityY and StitchDensityX of the
    /// new single shape.
    /// </summary>
    private double stitchDensityHeight = 30d;
    private double stitchDensityWidth = 30d;

    /// <summary>
    /// Text/value pairs for the input type and unit choices, filled once in the constructor with
    /// translated labels.
    /// </summary>
    private readonly List<ObjectToText<ShapeInputType>> inputTypes = new List<ObjectToText<ShapeInputType>>();
    private readonly List<ObjectToText<ShapeInputUnit>> unitTypes = new List<ObjectToText<ShapeInputUnit>>();

    public NewLineShapeDialogViewModel()
    {
      inputTypes.Add(new ObjectToText<ShapeInputType>(Translation["InputFormatLineDiaNewBoxItem"].ToString(), ShapeInputType.Lines));
      inputTypes.Add(new ObjectToText<ShapeInputType>(Translation["InputFormatStitchDiaNewBoxItem"].ToString(), ShapeInputType.Stitches));
      inputTypes.Add(new ObjectToText<ShapeInputType>(Translation["InputFormatStepDiaNewBoxItem"].ToString(), ShapeInputType.Steps));
      inputTypes.Add(new ObjectToText<ShapeInputType>(Translation["InputFormatHandknittingDiaNewBoxItem"].ToString(), ShapeInputType.HandKnitting));
      // Set through the property so the dependent enable flags are notified; saved settings loaded
      // at the end of the constructor can replace it.
      SelectedInputType = ShapeInputType.Stitches;

      unitTypes.Add(new ObjectToText<ShapeInputUnit>(Translation["InputFormatCMDiaNewBoxItem"].ToString(), ShapeInputUnit.cm));
      unitTypes.Add(new ObjectToText<ShapeInputUnit>(Translation["InputFormatInchDiaNewBoxItem"].ToString(), ShapeInputUnit.inch));

      // Comment is not part of the saved settings, so each dialog starts with an empty
      // description.
      Comment = string.Empty;
		  // In design mode no shape data, template manager or IPC data is resolved, so ShapeData
		  // stays null and the defaults are shown.
		  if (!IsDesignMode)
		  {
		    ShapeData = DependencyInjectionFactory.GetInstance<IShapeData>();
			  DependencyInjectionFactory.GetInstance<ITemplateManager>().LoadTemplates(ShapeData);

			  // Restores the settings OnOk last wrote with Save; Load applies most of them through
			  // the property setters so the bound controls update.
			  Load(NewLineShapeDialog.Ipc.GetViewModelDataNewShapeSerialize());
		  }
    }



    #region SettingsForFf
    public bool IsFullyFashion
    {
      get { return selectedFabricType == FabricType.FullyFashion; }
      // False switches to Kw. All eleven notifications are needed because each radio getter and
      // ShapePartVisibility depend on the fabric type.
      set
      {
        selectedFabricType = value ? FabricType.FullyFashion : FabricType.Kw;
        OnPropertyChanged(() => IsFullyFashion);
        OnPropertyChanged(() => IsKw);
        OnPropertyChanged(() => ShapePartVisibility);
        OnPropertyChanged(() => IsKwFront);
        OnPropertyChanged(() => IsKwRear);
        OnPropertyChanged(() => IsKwSleeve);
        OnPropertyChanged(() => IsKwCollar);
        OnPropertyChanged(() => IsFullyFashionAllNeedles);
        OnPropertyChanged(() => IsFullyFashion1x1);
        OnPropertyChanged(() => IsKwAllNeedles);
        OnPropertyChanged(() => IsKw1x1);
      }
    }

    public bool IsFullyFashion1x1
    {
      get { return selectedKnittingTechnologyForFf == KnittingTechnology.OneXOne && selectedFabricType == FabricType.FullyFashion; }
      set
      {
        // A false value does nothing: a radio button is unchecked when another is checked, and
        // that other setter makes the change. Choosing a technology also selects its fabric type.
        if (value)
        {
          selectedKnittingTechnologyForFf = KnittingTechnology.OneXOne;
          selectedFabricType = FabricType.FullyFashion;
          OnPropertyChanged(() => IsFullyFashion);
          OnPropertyChanged(() => IsKw);
          OnPropertyChanged(() => ShapePartVisibility);
          OnPropertyChanged(() => IsKwFront);
          OnPropertyChanged(() => IsKwRear);
          OnPropertyChanged(() => IsKwSleeve);
          OnPropertyChanged(() => IsKwCollar);
          OnPropertyChanged(() => IsFullyFashionAllNeedles);
          OnPropertyChanged(() => IsFullyFashion1x1);
          OnPropertyChanged(() => IsKwAllNeedles);
          OnPropertyChanged(() => IsKw1x1);
        }
      }
    }

    public bool IsFullyFashionAllNeedles
    {
      get { return selectedKnittingTechnologyForFf == KnittingTechnology.AllNeedles && selectedFabricType == FabricType.FullyFashion; }
      set
      {
        if (value)
        {
          selectedKnittingTechnologyForFf =KnittingTechnology.AllNeedles;
          selectedFabricType = FabricType.FullyFashion;
          OnPropertyChanged(() => IsFullyFashion);
          OnPropertyChanged(() => IsKw);
          OnPropertyChanged(() => ShapePartVisibility);
          OnPropertyChanged(() => IsKwFront);
          OnPropertyChanged(() => IsKwRear);
          OnPropertyChanged(() => IsKwSleeve);
          OnPropertyChanged(() => IsKwCollar);
          OnPropertyChanged(() => IsFullyFashionAllNeedles);
          OnPropertyChanged(() => IsFullyFashion1x1);
          OnPropertyChanged(() => IsKwAllNeedles);
          OnPropertyChanged(() => IsKw1x1);
        }
      }
    }

    #endregion

    #region Settings Kw
    public bool IsKw
    {
      get { return selectedFabricType == FabricType.Kw; }
      set
      {
        // Mirror of IsFullyFashion: false selects fully fashion, and the same eleven properties
        // are notified.
        selectedFabricType = value ? FabricType.Kw : FabricType.FullyFashion;
        OnPropertyChanged(() => IsFullyFashion);
        OnPropertyChanged(() => IsKw);
        OnPropertyChanged(() => ShapePartVisibility);
        OnPropertyChanged(() => IsKwFront);
        OnPropertyChanged(() => IsKwRear);
        OnPropertyChanged(() => IsKwSleeve);
        OnPropertyChanged(() => IsKwCollar);
        OnPropertyChanged(() => IsFullyFashionAllNeedles);
        OnPropertyChanged(() => IsFullyFashion1x1);
        OnPropertyChanged(() => IsKwAllNeedles);
        OnPropertyChanged(() => IsKw1x1);
      }
    }

    public bool IsKw1x1
    {
      get { return selectedKnittingTechnologyForKw == KnittingTechnology.OneXOne && selectedFabricType == FabricType.Kw; }
      set
      {
        // As with the fully fashion technologies, only true takes effect, and it forces the Kw
        // fabric type.
        if (value)
        {
          selectedKnittingTechnologyForKw = KnittingTechnology.OneXOne;
          selectedFabricType = FabricType.Kw;
          OnPropertyChanged(() => IsFullyFashion);
          OnPropertyChanged(() => IsKw);
          OnPropertyChanged(() => ShapePartVisibility);
          OnPropertyChanged(() => IsKwFront);
          OnPropertyChanged(() => IsKwRear);
          OnPropertyChanged(() => IsKwSleeve);
          OnPropertyChanged(() => IsKwCollar);
          OnPropertyChanged(() => IsFullyFashionAllNeedles);
          OnPropertyChanged(() => IsFullyFashion1x1);
          OnPropertyChanged(() => IsKwAllNeedles);
          OnPropertyChanged(() => IsKw1x1);
        }
      }
    }

    public bool IsKwAllNeedles
    {
      get { return selectedKnittingTechnologyForKw == KnittingTechnology.AllNeedles && selectedFabricType == FabricType.Kw; }
      set
      {
        if (value)
        {
          selectedKnittingTechnologyForKw = KnittingTechnology.AllNeedles;
          selectedFabricType = FabricType.Kw;
          OnPropertyChanged(() => IsFullyFashion);
          OnPropertyChanged(() => IsKw);
          OnPropertyChanged(() => ShapePartVisibility);
          OnPropertyChanged(() => IsKwFront);
          OnPropertyChanged(() => IsKwRear);
          OnPropertyChanged(() => IsKwSleeve);
          OnPropertyChanged(() => IsKwCollar);
          OnPropertyChanged(() => IsFullyFashionAllNeedles);
          OnPropertyChanged(() => IsFullyFashion1x1);
          OnPropertyChanged(() => IsKwAllNeedles);
          OnPropertyChanged(() => IsKw1x1);
        }
      }
    }

    public bool IsKwCollar
    {
      // The shape part is kept while fully fashion is selected; the part getters just return
      // false, and switching back to Kw shows the kept part again.
      get { return IsKw && selectedShapePart == KwShapePart.KwCollar; }
      set
      {
        // Only true for a different part goes through SelectedShapePart, which notifies all four
        // part properties so the previous radio button clears.
        if (value && selectedShapePart != KwShapePart.KwCollar)
        {
          SelectedShapePart = KwShapePart.KwCollar;
        }
      }
    }

    public bool IsKwEnabled
    {
      // Checked on every read against the current access rights; nothing here raises a change
      // notification for it.
      get { return AccessSecurity.IsRightGranted(SecurityRights.Kw); }
    }

    public bool IsKwFront
    {
      get { return IsKw && selectedShapePart == KwShapePart.KwFront; }
      set
      {
        if (value && selectedShapePart != KwShapePart.KwFront)
        {
          SelectedShapePart = KwShapePart.KwFront;
        }
      }
    }

    public bool IsKwRear
    {
      get { return IsKw && selectedShapePart == KwShapePart.KwRear; }
      set
      {
        if (value && selectedShapePart != KwShapePart.KwRear)
        {
          SelectedShapePart = KwShapePart.KwRear;
        }
      }
    }

    public bool IsKwSleeve
    {
      get { return IsKw && selectedShapePart == KwShapePart.KwSleeve; }
      set
      {
        if (value && selectedShapePart != KwShapePart.KwSleeve)
        {
          SelectedShapePart = KwShapePart.KwSleeve;
        }
      }
    }

    public KnittingTechnology SelectedKnittingTechnology
    {
      get
      {
        if (selectedFabricType == FabricType.FullyFashion)
        {
          return selectedKnittingTechnologyForFf;
        }
        return selectedKnittingTechnologyForKw;
      }
    }

    public KwShapePart SelectedShapePart
    {
      get { return selectedShapePart; }
      set
      {
        // An unchanged value raises nothing; a change notifies the four part radios but not IsKw,
        // since the fabric type is untouched.
        if (value != selectedShapePart)
        {
          selectedShapePart = value;
          OnPropertyChanged(() => IsKwFront);
          OnPropertyChanged(() => IsKwRear);
          OnPropertyChanged(() => IsKwSleeve);
          OnPropertyChanged(() => IsKwCollar);
        }
      }
    }
    #endregion

    public IShapeData ShapeData { get; set; }

    public Visibility ShapePartVisibility
    {
      // Shape parts apply only to Kw, so their controls are collapsed for fully fashion.
      get { return IsKw ? Visibility.Visible : Visibility.Collapsed; }
    }
    #region Shape Settings
    public IEnumerable<ObjectToText<ShapeInputType>> InputTypes
    {
      get { return inputTypes; }
    }

    public bool IsFirstWiden
    {
      // Returns false for every input type other than hand knitting, even when steppingLogic holds
      // widen-first; Load depends on this order of entries.
      get { return SelectedInputType == ShapeInputType.HandKnitting && steppingLogic == SteppingLogic.WidenBeforeNarrow; }
      set
      {
        // Writes the field with no input-type check; false means narrow before widen.
        // SteppingLogic itself is not notified here.
        steppingLogic = value ? SteppingLogic.WidenBeforeNarrow : SteppingLogic.NarrowBeforeWiden;
        OnAutoPropertyChanged();
      }
    }

    public bool IsSteppingLogicEnabled
    {
      // Stepping logic is offered only for hand knitting input, and the unit (IsUnitEnabled) only
      // for line input.
      get { return SelectedInputType == ShapeInputType.HandKnitting; }
    }

    public bool IsUnitEnabled
    {
      get { return SelectedInputType == ShapeInputType.Lines; }
    }

    public ShapeInputType SelectedInputType
    {
      get { return selectedInputType; }
      set
      {
        if (value != selectedInputType)
        {
          // A change notifies the enable flags and IsFirstWiden, whose getters all read the input
          // type.
          selectedInputType = value;
          OnAutoPropertyChanged();
          OnPropertyChanged(() => IsUnitEnabled);
          OnPropertyChanged(() => IsSteppingLogicEnabled);
          OnPropertyChanged(() => IsFirstWiden);
        }
      }
    }

    public ShapeInputUnit SelectedUnit
    {
      get { return selectedUnit; }
      set
      {
        if (value != selectedUnit)
        {
          selectedUnit = value;
          OnAutoPropertyChanged();
          // The headline text depends on the unit, so it is refreshed as well.
          OnPropertyChanged(() => StitchDensityHeadline);
        }
      }
    }

    public SteppingLogic SteppingLogic
    {
      get { return steppingLogic; }
      set
      {
        if (value != steppingLogic)
        {
          steppingLogic = value;
          // IsFirstWiden reads this field, so its radio button is refreshed.
          OnPropertyChanged(() => IsFirstWiden);
        }
      }
    }
    public IEnumerable<ObjectToText<ShapeInputUnit>> UnitTypes
    {
      get { return unitTypes; }
    }
    #endregion

    #region Stitch Density
    public string StitchDensityHeadline
    {
      get
      {
        // Any unit other than cm gets the inch label.
        if (SelectedUnit == ShapeInputUnit.cm)
        {
          return Translation["StitchDensityInputFormatDiaNewBox"].ToString() + " " + Translation["StitchDensityUnitCMDiaNewBox"].ToString();
        }
        return Translation["StitchDensityInputFormatDiaNewBox"].ToString() + " " + Translation["StitchDensityUnitInchDiaNewBox"].ToString();
      }
    }

    public double StitchDensityHeight
    {
      get { return stitchDensityHeight; }
      set
      {
        // Exact comparison; only a different value raises the notification.
        if (stitchDensityHeight != value)
        {
          stitchDensityHeight = value;
          OnAutoPropertyChanged();
        }
      }
    }

    public double StitchDensityWidth
    {
      get { return stitchDensityWidth; }
      set
      {
        if (stitchDensityWidth != value)
        {
          stitchDensityWidth = value;
          OnAutoPropertyChanged();
        }
      }
    }
    #endregion

    public string Comment { get; set; }

    /// <summary>
    /// Splits on ';' and then on '='. Unknown keys, and the empty entry after Save's trailing ';',
    /// reach default and are ignored. A known key without '=' makes keyValue[1] throw, and an
    /// unparsable value makes the Parse call throw. Entries are applied in order, so a later key
    /// overrides an earlier one.
    /// </summary>
    public void Load(string content)
    {
      var contents = content.Split(";".ToCharArray());
      foreach (string entry in contents)
      {
        var keyValue = entry.Split("=".ToCharArray());
        switch(keyValue[0])
        {
          case "SelectedType":
            // True means Kw; using the setters raises all the fabric-type notifications.
            if (bool.Parse(keyValue[1]))
            {
              IsKw = true;
            }
            else
            {
              IsFullyFashion = true;
            }
            break;
          case "SelectedFabricTypeForFF":
            // The value is the fully fashion knitting technology. It goes straight into the field,
            // so only its two radio properties are notified.
            selectedKnittingTechnologyForFf = (KnittingTechnology)System.Enum.Parse(typeof(KnittingTechnology), keyValue[1]);
            OnPropertyChanged(() => IsFullyFashionAllNeedles);
            OnPropertyChanged(() => IsFullyFashion1x1);
            break;
          case "SelectedFabricTypeForKw":
            // Same for the Kw technology.
            selectedKnittingTechnologyForKw = (KnittingTechnology)System.Enum.Parse(typeof(KnittingTechnology), keyValue[1]);
            OnPropertyChanged(() => IsKw1x1);
            OnPropertyChanged(() => IsKwAllNeedles);
            break;
          case "SelectedShapePart":
            SelectedShapePart = (KwShapePart)System.Enum.Parse(typeof(KwShapePart), keyValue[1]);
            break;
          case "SelectedInputType":
            SelectedInputType = (ShapeInputType)System.Enum.Parse(typeof(ShapeInputType), keyValue[1]);
            break;
          case "SelectedUnit":
            // Only "cm" is read as centimeters; any other value, including a malformed one,
            // becomes inch.
            SelectedUnit = keyValue[1] == "cm" || keyValue[1] == ShapeInputUnit.cm.ToString() ? ShapeInputUnit.cm : ShapeInputUnit.inch;
            break;
          case "IsFirstWiden":
            // Save writes IsFirstWiden before SteppingLogic, so this is only an intermediate
            // value. When the input type is not hand knitting, Save wrote False even for
            // widen-first, this sets narrow-before-widen, and the SteppingLogic entry then
            // restores the real value.
            IsFirstWiden = bool.Parse(keyValue[1]);
            break;
          case "SteppingLogic":
            SteppingLogic = (SteppingLogic)System.Enum.Parse(typeof(SteppingLogic), keyValue[1]);
            break;
          case "StitchDensityHeight":
            // double.Parse uses the current culture, as does the string concatenation in Save, so
            // the values round-trip within one culture.
            StitchDensityHeight = double.Parse(keyValue[1]);
            break;
          case "StitchDensityWidth":
            StitchDensityWidth = double.Parse(keyValue[1]);
            break;
          default:
            break;
        }
      }
    }

    /// <summary>
    /// Writes every setting except Comment as key=value followed by ';'. Enums are written by name,
    /// which Enum.Parse reads back, and SelectedType is True for Kw.
    /// </summary>
    public string Save()
    {
      var content = new System.Text.StringBuilder();
      content.Append("SelectedType=" + (selectedFabricType == FabricType.Kw).ToString());
      content.Append(";");
      content.Append("SelectedFabricTypeForFF=" + selectedKnittingTechnologyForFf);
      content.Append(";");
      content.Append("SelectedFabricTypeForKw=" + selectedKnittingTechnologyForKw);
      content.Append(";");
      content.Append("SelectedShapePart=" + SelectedShapePart);
      content.Append(";");
      content.Append("SelectedInputType=" + SelectedInputType);
      content.Append(";");
      content.Append("SelectedUnit=" + SelectedUnit);
      content.Append(";");
      content.Append("IsFirstWiden=" + IsFirstWiden.ToString());
      content.Append(";");
      content.Append("SteppingLogic=" + SteppingLogic);
      content.Append(";");
      content.Append("StitchDensityHeight=" + StitchDensityHeight);
      content.Append(";");
      content.Append("StitchDensityWidth=" + StitchDensityWidth);
      content.Append(";");
      return content.ToString();
    }

    protected override bool OnOk()
    {
      // Needs ShapeData from the constructor, which stays null in design mode. The new shape's
      // name gets the next number from the IPC counter as its suffix.
      ShapeData.CreateShape();
      ShapeData.MetaData.Name = "Noname" + NewLineShapeDialog.Ipc.GetIncreasedNextShapeNumber();

      DependencyInjectionFactory.GetInstance<ITemplateManager>().LoadTemplates(ShapeData);

      // One size is created with a null argument and named Noname; the single shape is created for
      // it.
      IShapeSize size = ShapeData.CreateShapeSize(null);
      size.Name = "Noname";

      ISingleShape singleShape = ShapeData.CreateSingleShape(size);

      singleShape.CreateBaseShapeElement();
      singleShape.FillKnittingElementOrNeedleAction = IoConstants.DefaultNeedleActionId;

      // The technology stored for the chosen fabric type, as returned by
      // SelectedKnittingTechnology.
      singleShape.MetaData.KnittingTechnology = SelectedKnittingTechnology;
      ShapeData.MetaData.FabricType = selectedFabricType;
      singleShape.ShapeInputType = SelectedInputType;
      singleShape.ShapeInputUnit = SelectedUnit;
      singleShape.SteppingLogic = steppingLogic;
      // Only the reference for the chosen unit is set: StitchDensityTo for cm,
      // CalculatedStitchDensityToInch otherwise. The hand-knitting width in
      // CreateFirstShapelinesForNewShape divides by StitchDensityTo.
      if (SelectedUnit == ShapeInputUnit.cm)
      {
        singleShape.StitchDensityTo = 10;
      }
      else
      {
        singleShape.CalculatedStitchDensityToInch = 4;
      }
      // The densities must be set before the first lines are created, because the hand-knitting
      // width is computed from StitchDensityX.
      singleShape.StitchDensityX = StitchDensityWidth;
      singleShape.StitchDensityY = StitchDensityHeight;
      singleShape.MetaData.Description = Comment;
      CreateFirstShapelinesForNewShape(singleShape);

      //return the data to the caller
      NewLineShapeDialog.Ipc.SetViewModelDataNewShapeSerialize(Save());

      return true;
    }

    protected override void ShowHelpCommand_Execute()
    {
      // If no help system is registered, this throws instead of opening the browser.
      if (DependencyInjectionFactory.GetInstance<IHelpSystem>() == null)
      {
        throw StandardExceptions.ContractFailure<IHelpSystem>();
      }
      // Opens the browser at the URI built for the topic id from GetHelpTopic.
      ProcessStarter.StartBrowser(HelpUriBuilder.ToTopic(GetHelpTopic().TopicId));
    }

    /// <summary>
    /// Adds main lines to every shape element of the single shape, then gives the first new line
    /// its width and coordinates. The only caller uses the default of one line.
    /// </summary>
    private void CreateFirstShapelinesForNewShape(ISingleShape singleShape, int numberOfLinesToCreate = 1)
    {
      var shapeLines = DependencyInjectionFactory.GetInstance<IShapeLines>();
      // Every shape element gets numberOfLinesToCreate new main lines, but only the first of
      // them gets the default width and computed coordinates.
      foreach (IShapeElement shapeElement in singleShape.AllShapeElements)
      {
        for (int i = 0; i < numberOfLinesToCreate; i++)
        {
          // The line goes into the single shape's shape-line table; the returned key is used to
          // find it again in the element's ShapeLinesRef.
          Key16 createdkey = shapeLines.InsertMainLine(shapeElement, singleShape.Tables.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine), Key16.Empty, true, LineLocation.RightHalf, true);
          if (i == 0)
          {
            // Looked up by key; if no line matches, width and coordinates are skipped for this
            // element.
            ITableItemRefShapeLine firstShapeLine = shapeElement.ShapeLinesRef.FirstOrDefault(line => line.Key.Key == createdkey.Key);
            if (firstShapeLine != null)
            {
              if (singleShape.ShapeInputType == ShapeInputType.HandKnitting)
              {
                // Width in stitches, rounded away from zero. In cm with StitchDensityX 27: 25 * 27
                // / 10 = 67.5, which becomes 68.
                firstShapeLine.LineHandKnittingXInStitches = System.Math.Round(DefaultWidthOfFirstShapeLine * (singleShape.StitchDensityX / singleShape.StitchDensityTo), System.MidpointRounding.AwayFromZero);
                // Coordinates are computed from the width just set, with the hand-knitting
                // coordinate type.
                shapeLines.CalculateCoordinates(singleShape, shapeElement, singleShape.Tables.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine), firstShapeLine.Key, CoordinateType.HandKnitting, null);
              }
              else
              {
                // Other input types take the constant directly as a width in cm and use line
                // coordinates.
                firstShapeLine.LineSizeXInCm = DefaultWidthOfFirstShapeLine;
                shapeLines.CalculateCoordinates(singleShape, shapeElement, singleShape.Tables.TableOfRef<ITableRefShapeLine>(TableKind.ShapeLine), firstShapeLine.Key, CoordinateType.Line, null);
              }
            }
          }
        }
      }

    }

  }
}
