using System;
using System.Runtime.CompilerServices;

namespace Lanvemex.Components.UI.UserControls.CardLoader
{
    /// <summary>
    /// One group of the charge code: three parts, and whether the group was found invalid (null
    /// while nothing is checked). Changed is raised whenever a part changes.
    /// </summary>
    public class CodeGroupItemViewModel : BindingBase
    {
        private string part1;
        private string part2;
        private string part3;
        private bool? isInValid;

        public event EventHandler Changed;

        public string Part1
        {
            get { return this.part1; }
            set { this.SetPart(ref this.part1, value); }
        }

        public string Part2
        {
            get { return this.part2; }
            set { this.SetPart(ref this.part2, value); }
        }

        public string Part3
        {
            get { return this.part3; }
            set { this.SetPart(ref this.part3, value); }
        }

        public bool? IsInValid
        {
            get { return this.isInValid; }
            set
            {
                this.isInValid = value;
                this.OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Empties the three parts.
        /// </summary>
        public void Reset()
        {
            this.Part1 = string.Empty;
            this.Part2 = string.Empty;
            this.Part3 = string.Empty;
        }

        /// <summary>
        /// The parts as the code writes them, separated by dashes: "AAAA - BBBB - CCCC".
        /// </summary>
        public override string ToString()
        {
            return this.Part1 + " - " + this.Part2 + " - " + this.Part3;
        }

        private void SetPart(ref string part, string value, [CallerMemberName] string propertyName = "")
        {
            if (part == value)
            {
                return;
            }

            part = value;
            this.OnPropertyChanged(propertyName);
            this.Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
