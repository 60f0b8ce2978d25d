using System.Windows;
using ActiproSoftware.Windows.Controls.Docking;

namespace Lanvemex.Components.UI.MainWindow
{
   /// <summary>
   /// The main window that shows and docks tool windows (ToolWindowBase.Toggle).
   /// </summary>
   public interface IToolWindowHost
   {
      void ShowAndDockToolWindow(ToolWindow toolWindow, Size initSize);
   }
}
