namespace Lanvemex.Components.Data
{
    /// <summary>
    /// A station (a template's, setter 81: the station of a dimensioning's measuring point and the
    /// curve index of a shape line), its number as given.
    /// </summary>
    public struct Station32
    {
        private readonly int value;

        public Station32(int value)
        {
            this.value = value;
        }
    }

    /// <summary>
    /// A location at the greatest or the least end (a template's, setter 81: where a shape line
    /// lies), with the flag it is given.
    /// </summary>
    public struct Location32
    {
        private readonly bool isMaximum;

        private readonly bool flag;

        private Location32(bool isMaximum, bool flag)
        {
            this.isMaximum = isMaximum;
            this.flag = flag;
        }

        public static Location32 Maximum(bool flag) => new Location32(true, flag);

        public static Location32 Minimum(bool flag) => new Location32(false, flag);
    }
}
