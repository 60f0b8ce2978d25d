namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The cache keys (in <c>LanvemexCommands</c>' J) of the commands of <c>LanvemexCommands.AppAndShapeDrawingCommands.cs</c>, 14001 on,
    /// which meet none of the other pieces' keys.
    /// </summary>
    public static class UData
    {
        public const int CreateSinJacSetFile = 14001;
        public const int OpenAppSintralCheck = 14002;
        public const int OpenAppOrdering = 14003;
        public const int OpenAppSequenceEditor = 14004;
        public const int OpenAppSequenceListEditor = 14005;
        public const int OpenAppSetupEditor = 14006;
        public const int DeleteOutputWindowMessages = 14007;
        public const int DrawEmptyEllipse = 14008;
        public const int DrawFilledEllipse = 14009;
        public const int DrawEmptyRectangle = 14010;
        public const int DrawFilledRectangle = 14011;
        public const int DrawClosedEmptyPolygon = 14012;
        public const int DrawClosedFilledPolygon = 14013;
        public const int DrawOpenEmptyPolygon = 14014;
        public const int DrawManifoldFill = 14015;
    }
}
