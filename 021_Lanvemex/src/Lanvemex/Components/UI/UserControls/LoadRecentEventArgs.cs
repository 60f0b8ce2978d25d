/*
 * Carries a file name for a load-recent event, fixed at construction through the private setter.
 */
using System;

namespace Lanvemex.Components.UI.UserControls
{
    public class LoadRecentEventArgs : EventArgs
    {
        private string _fileName;
        public LoadRecentEventArgs(string fileName)
        {
            this.FileName = fileName;
        }
        public string FileName { get { return _fileName; } private set { _fileName = value; } }
    }
}
