/*
 * View model for one check area Yc offset value: a kind, a needle offset within read-only bounds,
 * display texts and an indicator color and icon resource.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.UI;
    using System;
    using System.ComponentModel;

    public interface ICheckAreaYcOffsetDataViewModel : IRepositoryItem,
        IRepositoryBindingBase,
        INotifyPropertyChanged
    {
        IControlDataEnums.CheckAreaYcOffsetKind CheckAreaYcOffsetKind { get; set; }

        /// <summary>
        /// A Byte, so the offset itself is limited to 0 through 255 before Min and Max narrow it
        /// further.
        /// </summary>
        Byte OffsetNeedles { get; set; }
        Byte MinOffsetNeedles { get; }
        Byte MaxOffsetNeedles { get; }

        String DisplayText { get; }
        String DisplayTextWithValue { get; }
        System.Windows.Media.Color IndicatorColor { get; }
        String IndicatorIconResource { get; }
    }
}
