namespace A
{
    /// <summary>
    /// The print setup that a PrintSetupControl is attached to (its DataContext): Attach hands it
    /// the control's settings control through ZA, which it keeps.
    /// </summary>
    internal class FAC
    {
        public IHC SettingsControl { get; private set; }

        public void ZA(IHC settingsControl)
        {
            this.SettingsControl = settingsControl;
        }
    }
}
