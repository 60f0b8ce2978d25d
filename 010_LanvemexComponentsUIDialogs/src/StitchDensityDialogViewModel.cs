using Lanvemex.Components.Data;
using System;
using Lanvemex;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// Enthaelt die ViewModel der StitchDensityDialog-Klasse (MVVM)
    /// </summary>
    [Lanvemex.Components.UI.HelpTopic(Lanvemex.Components.UI.HelpTopicId.Dialog_StitchDensity)]
    public class StitchDensityDialogViewModel : DialogViewModelBase
    {
        /// <summary>
        /// Setzt oder Liefert die Abmessungen der Höhe eines Objektes
        /// </summary>
        public double Height
        {
            get
            {
                return height;
            }
            set
            {
                // Equals is used rather than == so that NaN counts as equal to NaN and setting it
                // again raises no extra notification.
                if (height.Equals(value) == false)
                {
                    height = value;
                    OnAutoPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Zeigt an, ob das Metrische-System (Zentimeter) verwendet wird
        /// </summary>
        public bool IsCm
        {
            // IsCm and IsInch are two views of the single isInch field, so exactly one of them is
            // ever true.
            get
            {
                return !isInch;
            }
            set
            {
                // Equal values mean the unit really changes: IsCm = true while isInch is true
                // switches to centimetres.
                if (isInch == value)
                {
                    isInch = !value;
                    OnAutoPropertyChanged();
                    OnPropertyChanged(() => IsInch);
                }
            }
        }
        /// <summary>
        /// Zeigt an, ob das Imperiale-System (Inch) verwendet wird
        /// </summary>
        public bool IsInch
        {
            get
            {
                return isInch;
            }
            set
            {
                if (isInch != value)
                {
                    isInch = value;
                    OnAutoPropertyChanged();
                    OnPropertyChanged(() => IsCm);
                }
            }
        }
        /// <summary>
        /// Liefert den Höchstwert
        /// </summary>
        public double MaxValue
        {
            // Limits are fetched from the container on every read, so they follow whatever the
            // registered distributor returns.
            get
            {
                return DependencyInjectionFactory.GetInstance<IValueRangesDistributor>().Dialog_StitchDensity_MaxValue;
            }
        }
        /// <summary>
        /// Liefert den Mindestwert
        /// </summary>
        public double MinValue
        {
            get
            {
                return DependencyInjectionFactory.GetInstance<IValueRangesDistributor>().Dialog_StitchDensity_MinValue;
            }
        }
        /// <summary>
        /// Setzt oder Liefert die Abmessungen der Breite eines Objektes
        /// </summary>
        public double Width
        {
            get
            {
                return width;
            }
            set
            {
                if (width.Equals(value) == false)
                {
                    width = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Wird ausgelöst, wenn auf OK gedrückt wird
        /// </summary>
        /// <returns>true</returns>
        /// <remarks>
        /// StitchData werden vom Aufrufer im Objekt direkt geschrieben
        /// </remarks>
        protected override bool OnOk()
        {
            // Height and width are not written here; the caller reads them from the dialog after
            // it closes.
            return true;
        }
        /// <summary>
        /// Inches are the unit until a caller sets otherwise.
        /// </summary>
        private bool isInch = true;
        private double height;
        private double width;
    }
}
