/*
 * A Sintral item exposes its instructions as one settable string, read and written whole.
 */
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Tables;
using Lanvemex.Components.ViewModelFactory;
using System.Windows;

namespace Lanvemex.Components.UI.Tables
{
    #region Sintral

    /// <summary>
    /// Instructions is the only member, and there is no change event here, so any notification must
    /// come from the implementing type.
    /// </summary>
    public interface ISintralItem
    {
        string Instructions { get; set; }
    }

    #endregion
}
