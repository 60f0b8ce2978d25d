/*
 * Represents one shape size as an item in a navigation bar, with bindable flags for selection,
 * visibility and title editing, plus icon resource paths. The title is not stored here. It reads
 * and writes the Name of the assigned ShapeSize, so renaming in the bar renames the size, and
 * assigning a new size refreshes the title. A LanguageChanged handler attached in the constructor
 * makes bindings re-read ToolTip and Title after a language switch.
 */
using System;
using System.Windows.Data;
using Lanvemex.Components.Business;
using Lanvemex.Components.UI.BasicControls.Controls;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.UI.UserControls
{
    using System;

    using Lanvemex.Components.UI.BasicControls.Controls;


    /// <summary>
    /// Notifications go through BindingBase, using OnAutoPropertyChanged with literal names and
    /// OnPropertyChanged with property expressions.
    /// </summary>
    public class ShapeNavigationBarItem : BindingBase, INavigationBarItem
    {
        #region Fields

        private string additionalTitle;

        private bool canEditTitle;

        /// <summary>
        /// Both icon resources start as empty strings and visibility starts as true, so a new item
        /// shows without icons until they are set.
        /// </summary>
        private string iconResource = string.Empty;

        private bool isSelected;

        private bool isTitleEditMode;

        private bool isVisible = true;

        private string selectedIconResource = string.Empty;

        private IShapeSize shapeSize;

        #endregion


        #region Constructors and destructors

        public ShapeNavigationBarItem()
        {
            Lanvemex.Translation.TranslationManager.LanguageChanged += this.OnLanguageChanged;
        }

        #endregion

        #region Public Properties

        public string AdditionalTitle
        {
            get
            {
                return this.additionalTitle;
            }

            set
            {
                // Raises a notification on every set, even for an unchanged value. CanEditTitle
                // and IsTitleEditMode behave the same way.
                this.additionalTitle = value;
                this.OnAutoPropertyChanged("AdditionalTitle");
            }
        }

        public bool CanEditTitle
        {
            get
            {
                return this.canEditTitle;
            }

            set
            {
                this.canEditTitle = value;
                this.OnAutoPropertyChanged("CanEditTitle");
            }
        }

        public string IconResource
        {
            get
            {
                return this.iconResource;
            }

            set
            {
                // An equal value returns early without a notification. IsSelected, IsVisible and
                // SelectedIconResource behave the same way.
                if (this.iconResource == value)
                {
                    return;
                }

                this.iconResource = value;
                this.OnAutoPropertyChanged("IconResource");
            }
        }

        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }

            set
            {
                if (this.isSelected == value)
                {
                    return;
                }

                this.isSelected = value;
                this.OnAutoPropertyChanged("IsSelected");
            }
        }

        public bool IsTitleEditMode
        {
            get
            {
                return this.isTitleEditMode;
            }

            set
            {
                this.isTitleEditMode = value;
                this.OnAutoPropertyChanged("IsTitleEditMode");
            }
        }

        public bool IsVisible
        {
            get
            {
                return this.isVisible;
            }

            set
            {
                if (this.isVisible == value)
                {
                    return;
                }

                this.isVisible = value;
                this.OnAutoPropertyChanged("IsVisible");
            }
        }

        public string SelectedIconResource
        {
            get
            {
                return this.selectedIconResource;
            }

            set
            {
                if (this.selectedIconResource == value)
                {
                    return;
                }

                this.selectedIconResource = value;
                this.OnAutoPropertyChanged("SelectedIconResource");
            }
        }

        public IShapeSize ShapeSize
        {
            get
            {
                return this.shapeSize;
            }

            set
            {
                // Reference comparison: assigning the same size object does nothing.
                if (value == this.shapeSize)
                {
                    return;
                }

                this.shapeSize = value;
                this.OnAutoPropertyChanged("ShapeSize");
                // Title is derived from ShapeSize.Name, so it is announced as well.
                this.OnPropertyChanged(() => this.Title);
            }
        }

        public string Title
        {
            get
            {
                // Returns an empty string while no size is assigned.
                return this.ShapeSize == null ? string.Empty : this.ShapeSize.Name;
            }

            set
            {
                // Without a size the edit is dropped. An unchanged name raises nothing.
                if (this.ShapeSize == null || this.ShapeSize.Name == value)
                {
                    return;
                }

                // Writes through to the shape size, so the new name lives on that object, not in
                // this item.
                this.ShapeSize.Name = value;
                this.OnAutoPropertyChanged("Title");
            }
        }

        /// <summary>
        /// Auto property: setting it raises no notification. Only OnLanguageChanged prompts
        /// bindings to re-read it.
        /// </summary>
        public object ToolTip { get; set; }
        #endregion


        #region Methods

        private void OnLanguageChanged(object sender, EventArgs eventArgs)
        {
            // Both are announced again so their bindings re-read them after the language switch.
            this.OnPropertyChanged(() => this.ToolTip);
            this.OnPropertyChanged(() => this.Title);
        }

        #endregion
    }
}
