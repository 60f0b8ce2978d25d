namespace Lanvemex.Vision.DataTypes
{
    /// <summary>
    /// The storage schema entries of the grading line calculator infos (the schema reads an entry by
    /// its name): GpGradingLineCalculatorInfo's.
    /// </summary>
    internal enum GradingLineCalculatorInfoType
    {
        GpGradingLineCalculatorInfo,
    }

    /// <summary>
    /// The layouts GpGradingLineCalculatorInfo saves: the one it writes and loads, version 100.
    /// </summary>
    internal enum GradingCalculatorSaveSchemaType
    {
        Version_2_3_16_0 = 100,
    }

    /// <summary>
    /// Base that GpGradingLineCalculatorInfoFactoryAttribute's targets are to derive from; no member
    /// of it is used.
    /// </summary>
    internal abstract class GpGradingLineCalculatorInfoFactory
    {
    }

    /// <summary>
    /// Base that GpGradingLineCalculatorInfoProviderAttribute's targets are to derive from; no member
    /// of it is used.
    /// </summary>
    internal abstract class GpGradingLineCalculatorInfoProvider
    {
    }

    /// <summary>
    /// A message text by its number (GpGradingLineCalculatorInfo names the field of an unsupported
    /// version with text 252). There is no table of texts by number, so the text is the number.
    /// </summary>
    internal sealed class Text
    {
        private readonly int number;

        public Text(int number)
        {
            this.number = number;
        }

        public string GetText()
        {
            return this.number.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
