/*
 * Holds a single static on/off flag shared by all code in the process.
 */
namespace Lanvemex.Components.Technic.AutoTest
{
    public static class AutoTestConfiguration
    {
        static bool isAutoTest;

        public static bool IsAutoTest
        {
            set => isAutoTest = value;
            get => isAutoTest;
        }
    }
}
