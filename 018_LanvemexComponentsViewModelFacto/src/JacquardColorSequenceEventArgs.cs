namespace Lanvemex.Components.ViewModelFactory
{
  using System;

  using Lanvemex.Components.Data.PatternData.Tables;

  /// <summary>The event arguments of a jacquard color sequence item changed event.</summary>
  public class JacquardColorSequenceEventArgs : EventArgs
  {
    #region C'tors

    /// <summary>Initializes a new instance of the <see cref="JacquardColorSequenceEventArgs" /> class.</summary>
    /// <param name="itemRw">The changed item.</param>
    /// <param name="oldValue">The old value</param>
    /// <param name="newValue">The new value</param>
    /// <param name="changedProperty">The property</param>
    public JacquardColorSequenceEventArgs(IJacquardColorSequenceRw itemRw, object oldValue, object newValue, string changedProperty)
    {
      // The old and new values are boxed as objects; handlers cast them according to
      // ChangedProperty.
      this.OldValue = oldValue;
      this.NewValue = newValue;
      this.ChangedProperty = changedProperty;
      // Handlers receive the writeable copy that already holds the new value.
      this.ChangedItem = itemRw;
    }

    #endregion

    #region Public Properties

    /// <summary>Gets the changed item.</summary>
    public IJacquardColorSequenceRw ChangedItem { get; private set; }

    /// <summary>Gets the name of the changed property.</summary>
    public string ChangedProperty { get; private set; }

    /// <summary>Gets the new value of the changed property.</summary>
    public object NewValue { get; private set; }

    /// <summary>Gets the old value of the changed property.</summary>
    public object OldValue { get; private set; }

    #endregion
  }
}
