// ReSharper disable UnusedMember.Global
namespace Lanvemex.Components.Business.SelectionService
{
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using Infrastructure;
   using JetBrains.Annotations;
   using ViewModelFactory;

   /// <summary>
   /// Holds the current selection and fires SelectedItemsChanged through a WeakEvent named after
   /// the runtime type when a different sequence is assigned.
   /// </summary>
   public class SelectedViewModels<T>
       : ISelectedViewModels<T>
       where T : IRepositoryItem
   {
      private readonly WeakEvent _onSelectedItemsChanged;
      private IEnumerable<T> _selectedItems;

      public event EventHandler<EventArgs<IEnumerable<T>>> SelectedItemsChanged
      {
         add { _onSelectedItemsChanged.Add(value); }
         remove { _onSelectedItemsChanged.Remove(value); }
      }

      public SelectedViewModels([NotNull] IEnumerable<T> selectedItems)
      {
         _onSelectedItemsChanged = new WeakEvent(GetType().Name);
            _selectedItems = selectedItems;
      }

      [NotNull]
      public IEnumerable<T> SelectedItems
      {
         get { return _selectedItems; }
         set
         {
               // Going from one empty sequence to another fires nothing, even when they are
               // different instances. Both sequences are enumerated once by Any.
               if (!_selectedItems.Any() && !value.Any())
               {
                  return;
               }

               // The comparison is by reference: the same instance fires nothing, but a distinct
               // sequence with the same items still fires.
               if (_selectedItems == value)
               {
                  return;
               }

               _selectedItems = value;
               RaiseAppItemsChanged(_selectedItems);
         }
      }

      private void RaiseAppItemsChanged(IEnumerable<T> items)
      {
         // Sender is this object and the arguments carry the new sequence.
         _onSelectedItemsChanged.FireEvent(this, new EventArgs<IEnumerable<T>>(items));
      }
   }
}
