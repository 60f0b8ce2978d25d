using System;
using System.Collections.ObjectModel;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Dialogs
{
   /// <summary>
   /// One row of the new shape sizes dialog: an existing size of the shape (kept as it is) or a
   /// new size offered before or after them, inserted on OK when <see cref="DoInsert"/> is set.
   /// </summary>
   public class NewShapeSizeItem : BindingBase, ICleanup
   {
      private string name;

      private bool doInsert;

      /// <summary>
      /// A new size with a proposed name, to be inserted.
      /// </summary>
      public NewShapeSizeItem(string name)
      {
         this.name = name;
         this.doInsert = true;
      }

      /// <summary>
      /// An existing size of the shape.
      /// </summary>
      public NewShapeSizeItem(IShapeSizeItemViewModel shapeSize)
      {
         this.name = shapeSize.Name;
         this.Id = shapeSize.Id;
         this.IsItemAlreadyExists = true;
      }

      /// <summary>
      /// Raised when the name of the item changes.
      /// </summary>
      public event EventHandler NameChange;

      public Guid Id { get; }

      public bool IsItemAlreadyExists { get; }

      public bool DoInsert
      {
         get { return this.doInsert; }
         set
         {
            if (this.DoInsert != value)
            {
               this.doInsert = value;
               this.OnAutoPropertyChanged();
            }
         }
      }

      public string Name
      {
         get { return this.name; }
         set
         {
            if (this.Name != value)
            {
               this.name = value;
               this.OnAutoPropertyChanged();
               this.NameChange?.Invoke(this, EventArgs.Empty);
            }
         }
      }

      /// <summary>
      /// All rows of the dialog, whose names this item's name may not repeat.
      /// </summary>
      public ObservableCollection<NewShapeSizeItem> Sizes { get; set; }

      /// <summary>
      /// The name rules of a shape size: not empty, no banned characters, none of the other rows' names.
      /// </summary>
      public IValidation NameValidation
      {
         get
         {
            var validation = DependencyInjectionFactory.GetInstance<IValidation>();
            validation.CreateAndAddRule<IDenyEmptyValueRule>();
            var bannedStringRule = validation.CreateRule<IBannedStringRule>();
            bannedStringRule.BannedChars = @"+-*/%&()[]={}!(""§$`´@<>|;,:._#'~^°";
            validation.AddRule(bannedStringRule);
            var denyValuesRule = validation.CreateRule<IDenyValuesRule>();
            denyValuesRule.DeniedValues = (this.Sizes ?? new ObservableCollection<NewShapeSizeItem>()).Where(size => size != this).Select(size => size.Name).ToList();
            validation.AddRule(denyValuesRule);
            return validation;
         }
      }

      /// <summary>
      /// Called when a name of the rows changes: the name is validated again.
      /// </summary>
      public void OnNamesChanged()
      {
         this.OnPropertyChanged(nameof(this.NameValidation));
         this.OnPropertyChanged(nameof(this.Name));
      }

      public void Cleanup()
      {
         this.NameChange = null;
         this.Sizes = null;
      }
   }
}
