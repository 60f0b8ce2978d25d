using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Lanvemex.Components.Data.PatternData.Shape
{
    /// <summary>
    /// The shape's parameter dimensionings, as the reference dimension templates (106, 107) write
    /// them: the pitch they are laid out for and their rows. Each row keeps what is set on it.
    /// </summary>
    public sealed class ParDimensioning
    {
        public string Pitch { get; set; }

        public ParDimensioningItems Item { get; } = new ParDimensioningItems();
    }

    /// <summary>
    /// The rows of the parameter dimensionings; <see cref="Create"/> makes a row, <c>Add</c> takes
    /// it in.
    /// </summary>
    public sealed class ParDimensioningItems : Collection<ParDimensioningItem>
    {
        public ParDimensioningItem Create() => new ParDimensioningItem();
    }

    /// <summary>
    /// A parameter dimensioning row: its key, shown value, description and type, whether it is drawn
    /// rotated, its size entry and its normal entries (sign, format and unit of each shown value).
    /// </summary>
    public sealed class ParDimensioningItem
    {
        private readonly List<ParDimensioningNormalData> normalData = new List<ParDimensioningNormalData>();

        public bool RotateRow { get; set; }

        public string Key { get; set; }

        public string Value { get; set; }

        public string Description { get; set; }

        public Key16 Type { get; set; }

        public ParDimensioningSizeData SizeSpecificData { get; private set; }

        public IEnumerable<ParDimensioningNormalData> SizeNormalData => this.normalData;

        public ParDimensioningSizeData CreateSizeSpecificData() => new ParDimensioningSizeData();

        public void SetSizeSpecificData(ParDimensioningSizeData data) => this.SizeSpecificData = data;

        public ParDimensioningNormalData CreateConcreteData() => new ParDimensioningNormalData();

        public void SetSizeNormalData(ParDimensioningNormalData data) => this.normalData.Add(data);
    }

    public sealed class ParDimensioningSizeData
    {
        public Guid PatternID { get; set; }
    }

    public sealed class ParDimensioningNormalData
    {
        public string Key { get; set; }

        public string Sign { get; set; }

        public string Format { get; set; }

        public string Unit { get; set; }

        public string ReferenceItemKey { get; set; }
    }
}
