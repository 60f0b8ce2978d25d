namespace Vision.Models.Configuration.Machine.Cams
{
    sealed partial class ClampItem
    {
        /// <summary>
        /// The clamp positions a side has without a motor-driven clamp: a fixed clamp has one.
        /// </summary>
        private const int MinClampPosLeft = 1;

        private const int MinClampPosRight = 1;
    }
}
