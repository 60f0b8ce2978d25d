namespace Lanvemex.Components.UI
{
    /// <summary>A key tip given by its text key, and whether the key is to be translated (the needle action insert commands).</summary>
    public class KeyTipReference
    {
        public KeyTipReference(string key, bool isTranslated)
        {
            Key = key;
            IsTranslated = isTranslated;
        }

        public string Key { get; }

        public bool IsTranslated { get; }
    }

    /// <summary>A key tip placed relative to its group: its column and row.</summary>
    public class RelativeKeyTip
    {
        public RelativeKeyTip(KeyTipReference keyTip, int column, int row)
        {
            KeyTip = keyTip;
            Column = column;
            Row = row;
        }

        public KeyTipReference KeyTip { get; }

        public int Column { get; }

        public int Row { get; }
    }
}
