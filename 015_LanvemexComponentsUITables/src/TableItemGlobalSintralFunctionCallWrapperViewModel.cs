using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.UI.Tables
{
	///	<summary>
	///	ItemViewModel for table Item GlobalSintral
	///	</summary>
	public class TableItemGlobalSintralFunctionCallWrapperViewModel : TableItemBaseWrapperViewModel<ITableItemRefGlobalSintralFunctionCall, ITableItemGlobalSintralFunctionCallViewModel>
	{
        /// <summary>Der Konstruktor erstellt eine vollständig instanziierte <see cref="TableItemGlobalSintralFunctionCallWrapperViewModel"/>.</summary>
		/// <param name="parentViewModel">der übergeordnete ParentViewModel</param>
		/// <param name="itemViewModel">das an den <see cref="TableItemGlobalSintralFunctionCallWrapperViewModel"/> zu übergebende item viewModel</param>
        public TableItemGlobalSintralFunctionCallWrapperViewModel(TableGlobalSintralFunctionCallControlViewModel parentViewModel, ITableItemGlobalSintralFunctionCallViewModel itemViewModel) : base(itemViewModel)
        {
            // ParentViewModel is needed by GetMaxSortIndex and GetInternalItems; the parameterless
            // constructor leaves it null until SetParent is called.
            ParentViewModel = parentViewModel;
        }

        /// <summary>Der Konstruktor erstellt eine leere nicht initialisierte <see cref="TableItemGlobalSintralFunctionCallWrapperViewModel "/>.</summary>
        public TableItemGlobalSintralFunctionCallWrapperViewModel()
        {
        }
		
		/// <summary>
		/// Gets if a Position can be choosen
		/// </summary>
		public bool CanEditPosition
		{
			// Editing is allowed only while the item has a Position value; null disables it.
			get { return ItemViewModel.Position.HasValue; }
		}
		
		/// <summary>
		/// Gets or sets the Description of a table or of the item if it is not a group item
		/// </summary>
		public string Description
		{
			// Group items show their Description through Name, so Description is blank here to
			// avoid showing the same text twice.
			get { return IsGroupItem ? string.Empty : ItemViewModel.Description; }
			set { ItemViewModel.Description = value; }
		}

		/// <summary>
		/// Returns true if this is a group item, otherwise false.
		/// </summary>
		public bool IsGroupItem
		{
			get { return !ItemViewModel.IsSubItem; }
		}

        /// <summary>
		/// Item backgroud color
		/// </summary>
		public override DataColor ItemColor { get; set; }

        /// <summary>
        /// MaxSortIndex must be calculated
        /// </summary>
		protected override int GetMaxSortIndex()
		{
            return ParentViewModel.GetMaxSortIndex();
		}

		/// <summary>
		/// Gets or sets the name of a table or of the item if it is not a group item
		/// </summary>
		public string Name
		{
            // For a group item, Name reads and writes ItemViewModel.Description, not
            // ItemViewModel.Name; the setter below must keep the same mapping as this getter.
            get	{	return IsGroupItem ? ItemViewModel.Description : ItemViewModel.Name; }

			set
			{
				if (IsGroupItem)
				{
					ItemViewModel.Description = value;
				}
				else
				{
					ItemViewModel.Name = value;
				}
			}
		}

		public TableGlobalSintralFunctionCallControlViewModel ParentViewModel { get; private set; }

		/// <summary>
		/// Stellt die verfügbaren <see cref="SintralInstructionPosition"/>-Einträge zur Verfügung
		/// </summary>
		public IEnumerable<ISintralInstructionPositionItemViewModel> SintralInstructionPositionItems
		{
			// StepData is filtered out of the offered positions.
			get { return ViewModel.Factory.GetSintralInstructionPositionViewModel().Items.Where(itm => itm.Value != SintralInstructionPosition.StepData);/*StepData wird als Position nicht unterstützt*/ }
		}
		
        /// <summary>
        /// Liefert die Sortierung für diesen Eintrag
        /// </summary>
        public override ushort SortIndex { get; set; }
		
        /// <summary>
        /// Setzt den ParentViewModel einer nachträglich hinzugefügten Zeile für die erweiterte Zeilenfunktion
        /// </summary>
		public void SetParent(TableGlobalSintralFunctionCallControlViewModel tableGlobalSintralFunctionCallControlViewModel)
		{
            // Rows added later are built without a parent, so this must run before sort index or
            // internal item lookups.
            ParentViewModel = tableGlobalSintralFunctionCallControlViewModel;
		}

        internal override void InitItemViewModel()
        {
			// Relays item changes as property notifications for the bound wrapper properties.
			ItemViewModel.ItemChanged += OnItemChanged;
        }

        protected override IEnumerable<TableItemBaseWrapperViewModel<ITableItemRefGlobalSintralFunctionCall, ITableItemGlobalSintralFunctionCallViewModel>> GetInternalItems()
        {
            return ParentViewModel.InternalItems;
        }

        private void OnItemChanged(object sender, EventArgs<TableItemRefGlobalSintralFunctionCallProperties> e)
		{
			switch (e.Argument)
			{
				// Name and Description map across each other depending on IsGroupItem, so a change
				// to either must refresh both.
				case TableItemRefGlobalSintralFunctionCallProperties.Name:
				case TableItemRefGlobalSintralFunctionCallProperties.Description:
					OnPropertyChanged(() => Description);
					OnPropertyChanged(() => Name);
					break;

				// CanEditPosition is refreshed only on Position changes; no other case here
				// raises it.
				case TableItemRefGlobalSintralFunctionCallProperties.Position:
					OnPropertyChanged(() => CanEditPosition);
                    break;
			}
		}
	}
}
