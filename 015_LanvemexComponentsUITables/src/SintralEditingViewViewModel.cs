/*
 * Adds single-item editing of an instructions text to a table view model. The selected row's
 * Instructions are copied into SelectedSintral, edited there, and written back only on save. The
 * start, save and cancel commands switch IsEditMode and CanStartSintralEdit. Grid selection events
 * go to one handler. While editing, it asks through a message box whether to save or discard, then
 * re-reads the selection from GridControl. An item is tracked only when exactly one row is
 * selected, either as a whole row or through cells that all belong to one row.
 */
#region Using Directives
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lanvemex.Components.Data.PatternData.Tables;
#endregion
namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// ViewModel that should be used in "TableView" which provides sintral Editing ability
    /// </summary>
    /// <typeparam name="T"><see cref="TableDataBaseItemVM"/> derived item type</typeparam>
public abstract class SintralEditingViewViewModel<T> : TableDataBaseViewModel<T>
        where T : TableDataBaseItemVM
    {
        #region ~

        protected SintralEditingViewViewModel()
        {
            // The command properties have getters only, so they can be assigned only here.
            StartEditCommand = new ActionCommand( OnStartEditCommandExecute );

            SaveCommand = new ActionCommand( OnSaveCommandExecute );

            CancelCommand = new ActionCommand( OnCancelCommandExecute );
        }
        #endregion

        #region Properties

        #region CanStartSintralEdit

        private bool canStartSintralEdit;
        
		/// <summary>
        /// gets boolean value of ability to start sintral editing
        /// </summary>
		public bool CanStartSintralEdit
        {
            get { return canStartSintralEdit; }
            // Raises a change notification on every assignment, even when the value is unchanged.
            set
            {
                canStartSintralEdit = value;

                OnAutoPropertyChanged( "CanStartSintralEdit" );
            }
        }
        
        #endregion

        #region CancelCommand
        
		/// <summary>
        /// gets the command for cancelling the sintral editing
        /// </summary>
		public ActionCommand CancelCommand
        {
            get;
        }
        
        #endregion

        #region IsEditMode

        private bool isEditMode;
        
		/// <summary>
        /// gets or sets the boolean value that represent whether the sintral item is being edited
        /// </summary>
		public bool IsEditMode
        {
            get { return isEditMode; }
            set
            {
                isEditMode = value;

                OnAutoPropertyChanged( "IsEditMode" );
            }
        }
        
        #endregion

        #region SaveCommand
        
		/// <summary>
        /// gets the command for saving the changes during siontral editing is left
        /// </summary>
		public ActionCommand SaveCommand
        {
            get;
        }
        
        #endregion

        #region SelectedItem
        
		/// <summary>
        /// gets the selected sintral item
        /// </summary>
		public ISintralItem SelectedItem
        {
            get;
            // Changed only by SetSelectedItem and ResetSelectedItem; null after a reset.
            private set;
        }
        
        #endregion

        #region SelectedSintral

        /// <summary>
        /// Edit buffer that holds a copy of the selected item's Instructions until save copies it
        /// back.
        /// </summary>
        private string selectedSintral;
        
		/// <summary>
        /// gets or sets the sintral of the selected item
        /// </summary>
		public string SelectedSintral
        {
            get { return selectedSintral; }
            set
            {
                selectedSintral = value;

                OnAutoPropertyChanged( "SelectedSintral" );
            }
        }

        #endregion

        #region StartEditCommand
        
		/// <summary>
        /// gets the command for starting the edit
        /// </summary>
		public ActionCommand StartEditCommand
        {
            get;
        }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Both handlers ignore their arguments, so any grid selection event that is wired to them
        /// runs the same path.
        /// </summary>
        internal void OnSelectedCellsChanged( object sender, SelectedCellsChangedEventArgs e )
        {
            OnSelectionChanged();
        }

        internal void OnSelectedItemChanged( object sender, EventArgs e )
        {
            OnSelectionChanged();
        }

        private void OnCancelCommandExecute()
        {
            // Re-reading the selection overwrites SelectedSintral with the item's stored
            // Instructions, which discards the buffered edits.
            UpdateSelectedItem();

            IsEditMode = false;
        }

        private void OnSaveCommandExecute()
        {
            if ( SelectedItem != null )
            {
                // Only the buffered text is written back. With no selected item the edit is
                // dropped, but the mode still ends.
                SelectedItem.Instructions = SelectedSintral;
            }

            IsEditMode = false;

            CanStartSintralEdit = true;
        }


        private void OnSelectionChanged()
        {
            // The prompt appears only when a message box instance is resolved. Without one, edit
            // mode stays on and the re-read below still replaces the buffer.
            if ( IsEditMode )
            {
                var messageBox = DependencyInjectionFactory.GetInstance<ILanvemexMessageBox>();

                if ( messageBox != null )
                {
                    if ( messageBox.Show( Translation[ "Table_Sintral_MsgBox_ShouldSave_Text" ].ToString(),
                                          Translation[ "Table_Sintral_MsgBox_ShouldSave_Title" ].ToString(), MessageBoxButton.YesNo,
                                          MessageBoxImage.Question ) == MessageBoxResult.Yes )
                    {
                        OnSaveCommandExecute();
                    }
                    else
                    {
                        OnCancelCommandExecute();
                    }
                }
            }

            // Runs after the prompt so that a save writes the buffer into the previously selected
            // item; reading the new selection first would write it into the new one.
            UpdateSelectedItem();
        }

        private void OnStartEditCommandExecute()
        {
            IsEditMode = true;

            CanStartSintralEdit = false;
        }

        /// <summary>
        /// With no argument, CanStartSintralEdit becomes false. Passing false clears the selection
        /// but still allows starting an edit.
        /// </summary>
        private void ResetSelectedItem( bool disable = true )
        {
            SelectedSintral = String.Empty;

            SelectedItem = null;


            CanStartSintralEdit = !disable;
        }

        private void SetSelectedItem( ISintralItem item )
        {
            // A null item, such as a row that does not implement ISintralItem, leaves the previous
            // SelectedItem, buffer and CanStartSintralEdit unchanged.
            if ( item != null )
            {
                SelectedSintral = item.Instructions;

                SelectedItem = item;


                CanStartSintralEdit = true;
            }
        }

        private void UpdateSelectedItem()
        {
            // Without a GridControl the selection state is left as it is.
            if ( GridControl != null )
            {
                if ( GridControl.SelectedItem != null )
                {
                    // Two or more selected rows reset the selection, even if one of them is an
                    // ISintralItem.
                    if ( GridControl.SelectedItems.Count == 1 )
                    {
                        SetSelectedItem( GridControl.SelectedItem as ISintralItem );
                    }
                    else
                    {
                        ResetSelectedItem();
                    }
                }
                else if ( GridControl.SelectedCells.Count > 0 )
                {
                    // Groups the selected cells by row item to find distinct rows. For example,
                    // three cells in one row give one key and select that row, while cells spread
                    // over two rows give two keys and a reset.
                    var items = GridControl.SelectedCells.GroupBy( cell => cell.Item ).Select( res => res.Key );

                    if ( items.Count() == 1 )
                    {
                        SetSelectedItem( items.First() as ISintralItem );
                    }
                    else
                    {
                        ResetSelectedItem();
                    }
                }
                else
                {
                    ResetSelectedItem();
                }
            }
        }

        #endregion
    }
}
