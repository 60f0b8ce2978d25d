/*
 * Base classes for the docked tool windows, plus a placeholder control that delays creating their
 * content. ToolWindowBase<T> opens and closes through an IToolWindowHost. Under the Generic theme
 * it swaps its 16-pixel icon between a normal and a "_White" vector image, depending on docking
 * state, hover and theme changes. While shown as a document with focus, it activates the primary
 * document when the pointer leaves its container. ToolWindowContentDelayHostControl shows a
 * Rectangle until it first becomes visible or InnerContent is read, then builds the real content
 * once. Cleanup unhooks the event handlers and cleans the content.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ActiproSoftware.Windows.Controls.Docking;
using ActiproSoftware.Windows.Themes;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Infrastructure.System;
using Lanvemex.Components.UI;
using Lanvemex.Components.UI.MainWindow;
using Size = System.Windows.Size;

namespace Lanvemex.Components.UI.MainWindow
{
   /// <summary>
   /// Non-generic base whose open and close hooks do nothing unless a subclass overrides them.
   /// </summary>
   public abstract class ToolWindowBase : ToolWindow
   {
      public virtual void OnClosed(DockingWindowEventArgs dockingWindowEventArgs)
      {
      }

      public virtual void OnOpened(DockingWindowEventArgs dockingWindowEventArgs)
      {
      }
   }
}

namespace Lanvemex.Components.UI.MainWindow
{
   /// <summary>
   /// T is the content's interface; the ICleanup constraint lets Cleanup pass cleanup on to that
   /// content.
   /// </summary>
   public abstract class ToolWindowBase<T> : ToolWindowBase, IToolWindowBase, ICleanup where T : ICleanup
   {
      private readonly IToolWindowHost toolWindowHost;
      /// <summary>
      /// contextMenuOpen and optionsMenuOpen stop the pointer-leave handler from moving activation
      /// while a menu is shown.
      /// </summary>
      private bool contextMenuOpen;
      private string imageSourceSmallKey;
      private bool optionsMenuOpen;
      /// <summary>
      /// Toggle uses this size while InitSize is still Size.Empty.
      /// </summary>
      private readonly Size defaultSize = new Size(600, 400);
      private Size initSize = Size.Empty;

      protected ToolWindowBase(IToolWindowHost toolWindowHost)
      {
         this.toolWindowHost = toolWindowHost;
         optionsMenuOpen = false;
         // Cleanup removes this handler.
         ThemeManager.CurrentThemeChanged += CurrentThemeChanged;
      }

      public string ImageSourceSmallKey
      {
         get { return imageSourceSmallKey; }
         set
         {
            imageSourceSmallKey = value;
            // Setting a key refreshes the icon at once. Under the Generic theme a floating window
            // gets the white variant, and every other case gets the normal one. Setting null
            // leaves the current icon as it is.
            if (value != null)
            {
               if (IsCustomTheme)
                  ImageSource = State == DockingWindowState.Floating ? GetBlackOrWhiteImageSourceSmall(true) : GetBlackOrWhiteImageSourceSmall();
               else
                  ImageSource = GetBlackOrWhiteImageSourceSmall();
            }
         }
      }

      public Size InitSize
      {
         get { return initSize; }
         set { initSize = value; }
      }

      public virtual T InnerContent
      {
         get
         {
            // Reading this property creates delayed content if it has not been built yet. When
            // Content is not a delay host it yields default(T). Subclasses that hold their content
            // directly override this property.
            var delayHost = Content as ToolWindowContentDelayHostControl;
            if (delayHost != null)
            {
               if (delayHost.IsRealContentLoaded)
               {
                  return (T)delayHost.Content;
               }

               delayHost.ShowContent();
               return (T)delayHost.Content;
            }
            return default(T);
         }
      }

      /// <summary>
      /// True only when the active theme is Generic, the one case in which the icon switches
      /// between its normal and white variants.
      /// </summary>
      public bool IsCustomTheme => ThemeManager.CurrentTheme == nameof(ThemeName.Generic);

      public void Cleanup()
      {
         if (ParentContainer != null)
         {
            ParentContainer.MouseLeave -= OnParentContainerMouseLeave;
         }

         if (DockSite != null)
         {
            DockSite.WindowContextMenu -= OnDockSiteWindowContextMenu;
         }

         ThemeManager.CurrentThemeChanged -= CurrentThemeChanged;
         // Reading InnerContent here first builds any delayed content not yet created; that
         // content is then cleared as loaded.
         if (InnerContent != null)
         {
            InnerContent.Cleanup();
         }

         var delayHost = Content as ToolWindowContentDelayHostControl;
         if (delayHost != null && delayHost.IsRealContentLoaded)
            delayHost.Content = null;
      }

      /// <summary>
      /// Close and Open hide ToolWindow's own members and call Toggle only when IsOpen differs from
      /// the wanted state. Open on a window that is already open activates it instead.
      /// </summary>
      public new void Close()
      {
         if (IsOpen)
         {
            Toggle();
         }
      }

      public new void Open()
      {
         if (!IsOpen)
         {
            Toggle();
         }
         else
         {
            (this as IToolWindowBase).Activate();
         }
      }

      public void Toggle()
      {
         // Asks the host to show and dock this window at InitSize, or at 600 by 400 when no size
         // was set.
         toolWindowHost.ShowAndDockToolWindow(this, !InitSize.IsEmpty ? InitSize : defaultSize);
      }

      public void ToggleVisibility()
      {
         
      }

      #region IToolWindowBase
      bool IToolWindowBase.IsOpen => IsOpen;

      void IToolWindowBase.Activate()
      {
         Activate();
      }
      #endregion

      /// <summary>
      /// The flag is set before the base opening handler runs and cleared after the base closing
      /// handler, so it stays true for as long as the menu is shown.
      /// </summary>
      protected override void OnContextMenuClosing(ContextMenuEventArgs e)
      {
         base.OnContextMenuClosing(e);
         contextMenuOpen = false;
      }

      protected override void OnContextMenuOpening(ContextMenuEventArgs e)
      {
         contextMenuOpen = true;
         base.OnContextMenuOpening(e);
      }

      /// <summary>
      /// Under the Generic theme, a hovered window that is unselected and not a document shows the
      /// normal icon, and goes back to white when the pointer leaves.
      /// </summary>
      protected override void OnMouseEnter(MouseEventArgs e)
      {
         if (IsCustomTheme && !IsSelected && State != DockingWindowState.Document && !String.IsNullOrEmpty(ImageSourceSmallKey))
            ImageSource = GetBlackOrWhiteImageSourceSmall();

         base.OnMouseEnter(e);
      }

      protected override void OnMouseLeave(MouseEventArgs e)
      {
         if (IsCustomTheme && State != DockingWindowState.Document && !String.IsNullOrEmpty(ImageSourceSmallKey))
            ImageSource = GetBlackOrWhiteImageSourceSmall(true);

         base.OnMouseLeave(e);
      }

      /// <summary>
      /// These handlers act only in Document state. They are attached when the window gains focus
      /// and detached when it loses focus, so they run only while this document has focus.
      /// </summary>
      protected override void OnPreviewGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
      {
         base.OnPreviewGotKeyboardFocus(e);
         if (State == DockingWindowState.Document)
         {
            optionsMenuOpen = false;
            ParentContainer.MouseLeave += OnParentContainerMouseLeave;
            DockSite.WindowContextMenu += OnDockSiteWindowContextMenu;
         }
      }

      protected override void OnPreviewLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
      {
         base.OnPreviewLostKeyboardFocus(e);
         if (State == DockingWindowState.Document)
         {
            ParentContainer.MouseLeave -= OnParentContainerMouseLeave;
            DockSite.WindowContextMenu -= OnDockSiteWindowContextMenu;
            optionsMenuOpen = false;
         }
      }

      /// <summary>
      /// Under the Generic theme only, docked and floating windows show the white icon, while
      /// auto-hidden and document windows show the normal one.
      /// </summary>
      protected override void OnStateChanged(DockingWindowState oldValue, DockingWindowState newValue)
      {
         if (IsCustomTheme)
         {
            switch (newValue)
            {
               case DockingWindowState.Docked:
               case DockingWindowState.Floating:
                  if (!String.IsNullOrEmpty(ImageSourceSmallKey))
                     ImageSource = GetBlackOrWhiteImageSourceSmall(true);
                  break;
               case DockingWindowState.AutoHide:
               case DockingWindowState.Document:
                  if (ImageSourceSmallKey != null)
                     ImageSource = GetBlackOrWhiteImageSourceSmall();
                  break;
            }
         }
         base.OnStateChanged(oldValue, newValue);
      }

      /// <summary>
      /// Makes the same choice as the ImageSourceSmallKey setter, except that it also runs without
      /// a key, which sets the icon to null.
      /// </summary>
      private void CurrentThemeChanged(object sender, EventArgs e)
      {
         if (IsCustomTheme)
            ImageSource = State == DockingWindowState.Floating ? GetBlackOrWhiteImageSourceSmall(true) : GetBlackOrWhiteImageSourceSmall();
         else
            ImageSource = GetBlackOrWhiteImageSourceSmall();
      }

      /// <summary>
      /// Returns null when there is no key. Otherwise it renders the vector graphic for the key, or
      /// for the key plus "_White" when white is true ("Grid" becomes "Grid_White"), at 16 by 16
      /// pixels.
      /// </summary>
      private System.Windows.Media.ImageSource GetBlackOrWhiteImageSourceSmall(bool white = false)
      {
         if (string.IsNullOrEmpty(ImageSourceSmallKey))
            return null;
         if (!white)
            return ImageLibrary.LoadVectorGraphic(ImageSourceSmallKey).CreateBitmap(16, 16);
         return ImageLibrary.LoadVectorGraphic(ImageSourceSmallKey + "_White").CreateBitmap(16, 16);
      }

      /// <summary>
      /// Set when the dock site's window menu opens while this is a document; it is cleared again
      /// on the next focus change.
      /// </summary>
      private void OnDockSiteWindowContextMenu(object sender, DockingWindowContextMenuEventArgs e)
      {
         if (State == DockingWindowState.Document)
            optionsMenuOpen = true;
      }

      /// <summary>
      /// Does nothing while there are no documents, a menu is open or a TextBox has focus.
      /// Otherwise it unhooks both handlers, so it acts once per focus, and then activates the
      /// primary document.
      /// </summary>
      private void OnParentContainerMouseLeave(object sender, MouseEventArgs e)
      {
         if (!DockSite.HasDocuments || contextMenuOpen || optionsMenuOpen || Keyboard.FocusedElement is TextBox)
            return;

         if (ParentContainer != null)
            ParentContainer.MouseLeave -= OnParentContainerMouseLeave;
         DockSite.WindowContextMenu -= OnDockSiteWindowContextMenu;

         DockSite.ActivatePrimaryDocument();
      }
   }
}

namespace Lanvemex.Components.UI.MainWindow
{
   /// <summary>
   /// Holds an empty Rectangle in place of a tool window's real content. It calls the creator only
   /// once, on first becoming visible or when ShowContent is called.
   /// </summary>
   public sealed class ToolWindowContentDelayHostControl : ContentControl
   {
      private readonly Func<object> delayedCreator;

      public ToolWindowContentDelayHostControl(Func<object> delayedContent)
      {
         this.Focusable = false;
         // The Rectangle marks content that is not yet loaded; ShowContent and the visibility
         // handler act only while it is there.
         base.Content = new System.Windows.Shapes.Rectangle {Focusable = false };
         base.IsVisibleChanged += OnIsVisibleChanged;
         delayedCreator = delayedContent;
      }

      public bool IsRealContentLoaded { get; private set; }

      /// <summary>
      /// Only content that derives from UserControlBase is cleaned.
      /// </summary>
      public void Cleanup()
      {
         var contentControl = Content as UserControlBase;
         if (contentControl != null)
         {
            contentControl.Cleanup();
         }
      }

      internal void ShowContent()
      {
         if (Content is System.Windows.Shapes.Rectangle)
         {
            Content = delayedCreator();
            IsRealContentLoaded = true;
         }
      }

      /// <summary>
      /// Forwards key previews to UserControlBase content; the base handler is not called.
      /// </summary>
      protected override void OnPreviewKeyDown(KeyEventArgs e)
      {
         var contentControl = Content as UserControlBase;
         contentControl?.HandlePreviewKeyDown(e);
      }

      private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
      {
         // NewValue is a boxed bool, which is why Equals(true) is used.
         if (e.NewValue.Equals(true) && Content is System.Windows.Shapes.Rectangle)
         {
            ShowContent();
         }
      }
   }
}
