/*
 * Base view model for a table row that is either a main item or a sub item. It holds visibility,
 * whether sub items are shown, an editing flag, and a colour-picker popup configuration that
 * derived classes refresh through UpdateColorPicker. Showing or hiding sub items works only on
 * main items and raises ChangeSubItemsVisibility through a WeakEvent helper. BeginEdit, EndEdit
 * and CancelEdit only toggle IsEditing; no data is committed or restored.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Helpers;

#endregion

namespace Lanvemex.Components.UI.Tables
{
    public abstract class TableBaseItemVM : BindingBase, ITableBaseItemVM
    {
        /// <summary>
        /// Holds the handlers of ChangeSubItemsVisibility; the event's add and remove accessors
        /// forward to it.
        /// </summary>
        private readonly WeakEvent changeSubItemsVisibilityWeakEvent = new WeakEvent();

        private Boolean hasShowAbleSubItems;

        private Boolean isEditing;

        /// <summary>
        /// Sub items start shown and the row starts visible.
        /// </summary>
        private Boolean isShownSubItems = true;
        private Boolean isVisible = true;

        protected TableBaseItemVM()
        {
            InitColorPicker();
        }

        public IList<PopupConfigRowContainerItem> ColorPickerPopupConfig { get; set; }

        public PopupConfigRowContainerItem ColorPickerPopupConfigHelper
        {
            get
            {
                // Rebuilds the configuration when the public setter has set it to null. An empty
                // list, as after Cleanup, is not rebuilt and makes this getter return null.
                if ( ColorPickerPopupConfig == null )
                {
                    InitColorPicker();
                }

                return ColorPickerPopupConfig.FirstOrDefault();
            }
        }


        public Boolean HasShowAbleSubItems
        {
            get { return hasShowAbleSubItems; }
            set
            {
                // Notifies only on an actual change.
                if ( hasShowAbleSubItems != value )
                {
                    hasShowAbleSubItems = value;
                    OnAutoPropertyChanged( "HasShowAbleSubItems" );
                }
            }
        }


        public Boolean IsEditing
        {
            get { return isEditing; }
        }

        public virtual Boolean IsShownSubItems
        {
            get { return isShownSubItems; }
            set
            {
                // On a sub item the assignment is ignored, with no state change and no
                // notification. The event fires before the property notification.
                if ( isShownSubItems != value && IsMainItem )
                {
                    isShownSubItems = value;
                    FireChangeSubItemsVisibility();
                    OnAutoPropertyChanged( "IsShownSubItems" );
                }
            }
        }

        public Boolean IsSubItem
        {
            get { return !IsMainItem; }
        }

        public Boolean IsVisible
        {
            get { return isVisible; }
            set
            {
                if ( IsVisible != value )
                {
                    isVisible = value;
                    OnAutoPropertyChanged( "IsVisible" );
                }
            }
        }

        public abstract Boolean IsMainItem { get; }

        public abstract Boolean IsUsed { get; }
        public abstract DataColor ItemColor { get; set; }

        public abstract ushort MainIndex { get; }

        /// <summary>
        /// Repeated calls are harmless. EndEdit and CancelEdit both just clear the flag in the same
        /// way.
        /// </summary>
        public void BeginEdit()
        {
            if ( !IsEditing )
            {
                isEditing = true;
            }
        }

        public void CancelEdit()
        {
            if ( IsEditing )
            {
                isEditing = false;
            }
        }

        public virtual void Cleanup()
        {
            // Clears the list instead of setting it to null, so ColorPickerPopupConfigHelper
            // returns null afterwards instead of rebuilding it.
            ColorPickerPopupConfig.Clear();
        }

        public void EndEdit()
        {
            if ( IsEditing )
            {
                isEditing = false;
            }
        }

        public virtual void OnLanguageChanged()
        {
        }

        public virtual void OnItemChanged()
        {
            // Refreshes every binding of the row at once.
            OnAllPropertiesChanged();
        }

        protected virtual void FireChangeSubItemsVisibility()
        {
            changeSubItemsVisibilityWeakEvent.FireEvent( this, EventArgs.Empty );
        }

        protected void HideColorPatch()
        {
            if ( ColorPickerPopupConfigHelper != null )
            {
                // The colour patch is the first alternative part of the first configuration. If
                // that part is not an image, nothing is hidden.
                var patch = ColorPickerPopupConfigHelper.AlternativeParts.FirstOrDefault() as PopupConfigPartImage;

                if ( patch != null )
                {
                    patch.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Apply and close both end in UpdateColorPicker; overriding this method lets a derived
        /// class add work that runs only on apply.
        /// </summary>
        protected virtual void OnApplyColorPicker()
        {
            UpdateColorPicker();
        }

        protected virtual void UpdateColorPicker()
        {
        }

        private void InitColorPicker()
        {
            ColorPickerPopupConfig = new List<PopupConfigRowContainerItem>();

            // The commands wrap the virtual methods, so overrides in derived classes run when the
            // commands execute.
            var config = new PopupConfigRowContainerItem
                         {
                             ApplyCommand = new ActionCommand( OnApplyColorPicker ),
                             CloseCommand = new ActionCommand( UpdateColorPicker )
                         };

            config.Parts.Add( new PopupConfigPartColorPicker() );

            config.Alternative = new PopupConfigRowContainerItem();

            // The alternative view shows an 18 by 18 colour patch image, which HideColorPatch can
            // collapse.
            config.AlternativeParts.Add( new PopupConfigPartImage( null )
                                         {
                                             IsColorPatch = true,
                                             Height = 18,
                                             Width = 18
                                         } );

            ColorPickerPopupConfig.Add( config );
        }


        public event EventHandler<EventArgs> ChangeSubItemsVisibility
        {
            add { changeSubItemsVisibilityWeakEvent.Add( value ); }
            remove { changeSubItemsVisibilityWeakEvent.Remove( value ); }
        }
    }
}
