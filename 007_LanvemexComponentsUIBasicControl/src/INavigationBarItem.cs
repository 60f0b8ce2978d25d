/*
 * Interface for navigation bar items, giving icon resources, titles, state flags and a tooltip.
 */
using System;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    public interface INavigationBarItem
    {
        #region Properties

        /// <summary>
        /// IconResource, SelectedIconResource and Title are read-only; the other members also have
        /// setters.
        /// </summary>
        string IconResource
        {
            get;
        }

        string SelectedIconResource
        {
            get;
        }

        string Title
        {
            get;
        }

        string AdditionalTitle
        {
            get;
            set;
        }

        bool IsSelected
        {
            get;
            set;
        }

        bool IsVisible
        {
            get;
            set;
        }

        bool IsTitleEditMode
        {
            get;
            set;
        }

        bool CanEditTitle
        {
            get;
            set;
        }

        /// <summary>
        /// ToolTip is typed as Object, so it can hold any content.
        /// </summary>
        Object ToolTip
        {
            get;
            set;
        }
        #endregion
    }
}
