using System;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
   /// <summary>
   /// Event data of ApplyPropertiesEventHandler: the event carries no values.
   /// </summary>
   public class ApplyPropertiesEventArgs : EventArgs
   {
   }
}
