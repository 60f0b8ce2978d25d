/*
 * Declares a Jacquard color sequence controller built on the business view controller base. Init
 * takes the table data, a Jacquard item view model and a control mode. Update passes in a new item
 * afterwards, and UpdateColorsOutOfSelection passes a sequence of Key16 color keys.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using System;
    using System.Collections.Generic;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI;

    [System.Runtime.InteropServices.Guid("F44CE685-AE1C-4A3E-9951-0DBD75A2FA4D")]
    public interface IJacquardColorSequenceController : Business.IViewControllerBase, ICleanup
    {
        void Init(ITableData tables, ViewModelFactory.IJacquardItemViewModel jacquardItemViewModel, JacquardColorSequenceControlMode jacquardColorSequenceControlMode);

        void Update(ViewModelFactory.IJacquardItemViewModel jacquardItemViewModel);

        void UpdateColorsOutOfSelection(IEnumerable<Key16> selectedColors);
    }
}
