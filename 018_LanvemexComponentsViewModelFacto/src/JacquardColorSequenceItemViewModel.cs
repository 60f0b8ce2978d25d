namespace Lanvemex.Components.ViewModelFactory
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Linq.Expressions;

  using Lanvemex.Components.Data;
  using Lanvemex.Components.Data.PatternData.Tables;
  using Lanvemex.Components.Infrastructure;

  /// <summary>
  /// A viewmodel which can be used the bind a <see cref="Data.PatternData.Tables.IJacquardColorSequenceRw"/> to a UI element.
  /// </summary>
  public class JacquardColorSequenceItemViewModel : RepositoryBindingBase, IJacquardColorSequenceItemViewModel
  {
    #region Private Fields

    private IJacquardColorSequence item;

    private IJacquardColorSequenceRw itemRw;

    private int position;

    /// <summary>
    /// Keeps one front key for each stitch length usage, so switching the usage on the jacquard
    /// item restores the value entered under that usage.
    /// </summary>
    private readonly Dictionary<JacquardUseOfStitchLength, Key16> stitchLengthFrontDictionary = new Dictionary<JacquardUseOfStitchLength, Key16>(3);

    private readonly Dictionary<JacquardUseOfStitchLength, Key16> stitchLengthRearDictionary = new Dictionary<JacquardUseOfStitchLength, Key16>(3);

    #endregion

    #region C'tors

    /// <summary>
    /// Initializes a new instance of the <see cref="JacquardColorSequenceItemViewModel" /> class.
    /// </summary>
    /// <param name="jacquardItemViewModel">The jacquard item view model.</param>
    /// <param name="item">The color sequence item.</param>
    /// <param name="position">The position inside the sequence.</param>
    public JacquardColorSequenceItemViewModel(JacquardItemViewModel jacquardItemViewModel, IJacquardColorSequence item, int position)
    {
      this.position = position;
      this.JacquardItemViewModel = jacquardItemViewModel;
      this.Item = item;

      // Every usage starts at Key16.Empty, so the getters' indexer lookups find a key for any of
      // these three usages.
      this.stitchLengthFrontDictionary[JacquardUseOfStitchLength.FromPattern] = Key16.Empty;
      this.stitchLengthFrontDictionary[JacquardUseOfStitchLength.FromKe] = Key16.Empty;
      this.stitchLengthFrontDictionary[JacquardUseOfStitchLength.UserDefined] = Key16.Empty;
      this.stitchLengthRearDictionary[JacquardUseOfStitchLength.FromPattern] = Key16.Empty;
      this.stitchLengthRearDictionary[JacquardUseOfStitchLength.FromKe] = Key16.Empty;
      this.stitchLengthRearDictionary[JacquardUseOfStitchLength.UserDefined] = Key16.Empty;

      // Only the current usage is filled from the data item; the other usages stay empty until
      // set.
      this.stitchLengthFrontDictionary[this.JacquardItemViewModel.StitchLengthUsage] = this.Item.StitchLengthFront;
      this.stitchLengthRearDictionary[this.JacquardItemViewModel.StitchLengthUsage] = this.Item.StitchLengthRear;
    }

    #endregion

    #region Public events

    /// <summary>Occurs when jacquard item data was modified.</summary>
    public event EventHandler<JacquardColorSequenceEventArgs> ApplyItemToData;

    #endregion

    #region Public Properties

    /// <summary>Gets the color of the currently relevant color.</summary>
    public DataColor Color
    {
      get
      {
        // Falls back to transparent when ColorIndex matches no entry in the colour table.
        var clrItem = this.JacquardItemViewModel.JacquardViewModel.ColorViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(this.ColorIndex));
        return clrItem != null ? clrItem.ItemColor : new DataColor(System.Windows.Media.Colors.Transparent);
      }
    }

    /// <summary>Gets or sets the index of the color.</summary>
    /// <value>The index of the color.</value>
    public Key16 ColorIndex
    {
      get => this.ItemRw.ColorIndex;
      set
      {
        if (ColorIndex.Equals(value))
        {
          return;
        }

        var oldValue = this.ColorIndex;
        this.ItemRw.ColorIndex = value;

        // Notifies data listeners first, then raises property changes for the dependent Color and
        // ColorToolTip.
        this.OnApplyItemToData(oldValue, value, Property.NameOf(() => this.ColorIndex));
        this.OnPropertyChanged(() => this.Color);
        this.OnPropertyChanged(() => this.ColorToolTip);
        this.OnAutoPropertyChanged("ColorIndex");
      }
    }

    /// <summary>Gets a string containing all additonal information about the selected color</summary>
    public string ColorToolTip
    {
      get
      {
        var clrItem = this.JacquardItemViewModel.JacquardViewModel.ColorViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(this.ColorIndex));
        return clrItem == null ? string.Empty : clrItem.IndicatorText;
      }
    }

    /// <summary>Gets a value indicating whether this instance is relief.</summary>
    public bool IsRelief
    {
      get
      {
        // A colour in the second sequence is compared with the relief index of the second
        // sequence. Otherwise the first sequence's relief index applies.
        if (this.JacquardItemViewModel.SecondColorSequence.Contains(this))
        {
          return this.JacquardItemViewModel.IndexOfReliefColorSecondSequence == this.Position;
        }

        return this.JacquardItemViewModel.IndexOfReliefColor == this.Position;
      }
    }

    /// <summary>Gets a value indicating whether this color was added by the user.</summary>
    /// <value>
    /// Determines whether this <see cref="JacquardColorSequenceItemViewModel" /> is added by the user.
    /// </value>
    public bool IsUserAddedColor
    {
      get => this.ItemRw.IsUserAddedColor;
      set
      {
        if (IsUserAddedColor.Equals(value))
        {
          return;
        }

        var oldValue = IsUserAddedColor;
        this.ItemRw.IsUserAddedColor = value;

        // Reports the change under the ColorIndex property name, not IsUserAddedColor, so handlers
        // cannot tell these two changes apart by name.
        this.OnApplyItemToData(oldValue, value, Property.NameOf(() => this.ColorIndex));
        this.OnAutoPropertyChanged("IsUserAddedColor");
      }
    }

    /// <summary>Gets the position in the sequence.</summary>
    /// <value>The position inside the sequence.</value>
    public int Position
    {
      get => this.position;

      internal set
      {
        if (this.Position != value)
        {
          this.position = value;
          this.OnAutoPropertyChanged();
        }
      }
    }

    /// <summary>Gets or sets the selected stitch length front item.</summary>
    /// <value>The selected stitch length front item.</value>
    public ITableItemStitchLengthViewModel SelectedStitchLengthFrontItem
    {
      // Null when the current front key is not in the stitch length table, for example
      // Key16.Empty.
      get => this.JacquardItemViewModel.JacquardViewModel.TableStitchLengthViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(this.StitchLengthFront));

      set
      {
        // Null is ignored, so a binding cannot clear the selection.
        if (value != null)
        {
          // When the current key has no table item, the new key is always written, even if it
          // equals the current key.
          if (this.SelectedStitchLengthFrontItem == null)
          {
            this.StitchLengthFront = value.Key;
            this.OnAutoPropertyChanged();

          }
          else if (!value.Key.Equals(this.StitchLengthFront))
          {
            this.StitchLengthFront = value.Key;
            this.OnAutoPropertyChanged();
          }
        }
      }
    }

    /// <summary>Gets or sets the selected stitch length rear item.</summary>
    /// <value>The selected stitch length rear item.</value>
    public ITableItemStitchLengthViewModel SelectedStitchLengthRearItem
    {
      get { return this.JacquardItemViewModel.JacquardViewModel.TableStitchLengthViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(this.StitchLengthRear)); }

      set
      {
        if (value != null)
        {
          if (this.SelectedStitchLengthRearItem == null)
          {
            this.StitchLengthRear = value.Key;
            this.OnAutoPropertyChanged();
          }
          else if (!value.Key.Equals(this.StitchLengthRear))
          {
            this.StitchLengthRear = value.Key;
            this.OnAutoPropertyChanged();
          }
        }
      }
    }

    /// <summary>Gets or sets the stitch length front.</summary>
    /// <value>The stitch length front.</value>
    public Key16 StitchLengthFront
    {
      // Reads the slot of the usage currently selected on the jacquard item.
      get => this.stitchLengthFrontDictionary[this.JacquardItemViewModel.StitchLengthUsage];
      set
      {
        if (this.StitchLengthFront.Equals(value))
        {
          return;
        }

        var oldValue = this.StitchLengthFront;

        // Writes only the UserDefined slot. When another usage is active, the getter still
        // returns the old value. The rear value is copied into the same slot so both sides stay
        // paired.
        this.stitchLengthFrontDictionary[JacquardUseOfStitchLength.UserDefined] = value;
        this.stitchLengthRearDictionary[JacquardUseOfStitchLength.UserDefined] = this.StitchLengthRear;

        this.OnApplyItemToData(oldValue, value, Property.NameOf(() => this.StitchLengthFront));
        this.OnAutoPropertyChanged();

        this.OnPropertyChanged(() => this.SelectedStitchLengthFrontItem);
      }
    }

    /// <summary>Gets or sets the stitch length rear.</summary>
    /// <value>The stitch length rear.</value>
    public Key16 StitchLengthRear
    {
      get => this.stitchLengthRearDictionary[this.JacquardItemViewModel.StitchLengthUsage];
      set
      {
        if (this.StitchLengthRear.Equals(value))
        {
          return;
        }

        var oldValue = this.StitchLengthRear;

        // Writes only the UserDefined slot. The front value is copied alongside it, the
        // same way as in the front setter.
        this.stitchLengthRearDictionary[JacquardUseOfStitchLength.UserDefined] = value;
        this.stitchLengthFrontDictionary[JacquardUseOfStitchLength.UserDefined] = this.StitchLengthFront;

        this.OnApplyItemToData(oldValue, value, Property.NameOf(() => this.StitchLengthRear));
        this.OnAutoPropertyChanged();

        this.OnPropertyChanged(() => this.SelectedStitchLengthRearItem);
      }
    }

    #endregion

    #region Public methods
    #region IJacquardColorSequenceRw

    /// <summary>
    /// Creates a color sequence writeable of <paramref name="colorIndex"/>, <paramref name="stitchLengthFront"/> and <paramref name="stitchLengthRear"/>
    /// </summary>
    /// <param name="colorIndex">The color index.</param>
    /// <param name="stitchLengthFront">The stitch length front.</param>
    /// <param name="stitchLengthRear">The stitch length rear.</param>
    /// <param name="isUserAddedColor">Indicator if color was added by the user.</param>
    /// <returns>The created RW</returns>
    public IJacquardColorSequenceRw CreateItem(Key16 colorIndex, Key16 stitchLengthFront, Key16 stitchLengthRear, bool isUserAddedColor) => null;

    /// <summary>Returns a value indicating whether the current color sequence is equal to the reference.</summary>
    /// <param name="other">An object to compare with this object.</param>
    /// <returns><c>true</c> if the current object is equal to the <paramref name="other"/> parameter; otherwise, <c>false</c>.</returns>
    public bool Equals(IJacquardColorSequenceRw other) => this.ItemRw.Equals(other);
    #endregion
    #endregion

    #region Interface implementation of IViewModel

    /// <summary>Called when the view model is no longer used and can clean up.</summary>
    /// <remarks>We may do nothing here.</remarks>
    public override void Cleanup() { }

    /// <summary>
    /// Is called when the event language changed occurs.
    /// </summary>
    public override void OnLanguageChanged()
    {
      this.OnPropertyChanged(() => this.Translation);
    }

    #endregion

    #region Private Properties

    internal IJacquardColorSequence Item
    {
      private get { return this.item; }

      set
      {
        this.item = value;
        // Dropped so that ItemRw creates a new writeable from the new item the next time it is
        // read.
        this.itemRw = null;

        // A new data item overwrites only the slots of the current usage; the other usages keep
        // their earlier values.
        this.stitchLengthFrontDictionary[this.JacquardItemViewModel.StitchLengthUsage] = this.Item.StitchLengthFront;
        this.stitchLengthRearDictionary[this.JacquardItemViewModel.StitchLengthUsage] = this.Item.StitchLengthRear;

        this.OnPropertyChanged(() => this.ColorIndex);
        this.OnPropertyChanged(() => this.StitchLengthFront);
        this.OnPropertyChanged(() => this.SelectedStitchLengthFrontItem);
        this.OnPropertyChanged(() => this.StitchLengthRear);
        this.OnPropertyChanged(() => this.SelectedStitchLengthRearItem);
      }
    }

    internal IJacquardColorSequenceRw ItemRw
    {
      // Created lazily from Item and cached until Item is replaced.
      get { return this.itemRw ?? (this.itemRw = this.Item.GetWriteable()); }
    }

    private JacquardItemViewModel JacquardItemViewModel { get; set; }
    #endregion

    #region Public methods

    /// <summary>Sets the knitting element stitch length front and rear.</summary>
    /// <param name="stitchLengthFront">The stitch length front.</param>
    /// <param name="stitchLengthRear">The stitch length rear.</param>
    public void SetKnittingElementStitchLength(Key16 stitchLengthFront, Key16 stitchLengthRear)
    {
      this.stitchLengthFrontDictionary[JacquardUseOfStitchLength.FromKe] = stitchLengthFront;
      this.stitchLengthRearDictionary[JacquardUseOfStitchLength.FromKe] = stitchLengthRear;
    }

    /// <summary>Sets the stitch length front and rear to user defined.</summary>
    public void SetStitchLengthToUserDefined()
    {
      // Copies the values of the active usage into the UserDefined slots, then refreshes
      // the bindings.
      this.stitchLengthFrontDictionary[JacquardUseOfStitchLength.UserDefined] = this.StitchLengthFront;
      this.stitchLengthRearDictionary[JacquardUseOfStitchLength.UserDefined] = this.StitchLengthRear;
      this.UpdateStitchLength();
    }

    /// <summary>Updates the stitch length.</summary>
    /// <param name="oldValue">The old value.</param>
    public void UpdateStitchLength(JacquardUseOfStitchLength oldValue)
    {
      this.stitchLengthFrontDictionary[oldValue] = this.StitchLengthFront;
      this.stitchLengthRearDictionary[oldValue] = this.StitchLengthRear;
    }

    /// <summary>Updates the stitch length.</summary>
    public void UpdateStitchLength()
    {
      this.OnPropertyChanged(() => this.StitchLengthFront);
      this.OnPropertyChanged(() => this.StitchLengthRear);
      this.OnPropertyChanged(() => this.SelectedStitchLengthFrontItem);
      this.OnPropertyChanged(() => this.SelectedStitchLengthRearItem);
    }
    #endregion

    #region Private methods

    /// <summary>Called when an item is applied to data.</summary>
    /// <param name="oldValue">The old value.</param>
    /// <param name="newValue">The new value.</param>
    /// <param name="changedProperty">The name of the changed property of the item.</param>
    private void OnApplyItemToData(object oldValue, object newValue, string changedProperty)
    {
      // Passes the writeable copy, which is created here if it does not exist yet.
      this.ApplyItemToData?.Invoke(this, new JacquardColorSequenceEventArgs(this.ItemRw, oldValue, newValue, changedProperty));
    }
    #endregion
  }
}
