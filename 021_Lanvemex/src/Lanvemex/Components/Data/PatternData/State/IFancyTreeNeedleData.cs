using System;

namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// A value container of the state's default needle data (DefaultNeedleData holds one a kind):
    /// the needle data rows (<c>NeedleData&lt;T&gt;</c>) are it.
    /// </summary>
    internal interface IFancyTreeNeedleData : INeedleDataBase
    {
        /// <summary>The global multi register/selection mode, as the default needle data sets it.</summary>
        bool UseMultiMode { get; set; }

        /// <summary>The container's single-value view, read when the multi mode is off.</summary>
        INeedleDataBase GetSingle();

        /// <summary>Replaces the container's default value (null for a kind without one).</summary>
        void SetDefaultValue(object value);

        /// <summary>Takes the container's values from a buffer whose needles start at the offset.</summary>
        void SetAllocBuffer(Array buffer, int offset);
    }
}
