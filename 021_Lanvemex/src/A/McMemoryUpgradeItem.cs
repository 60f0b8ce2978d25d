/*
 * Holds one memory type row read by McMemoryUpgrade: its upgrade ID, QCPU type, RAM and ident
 * number, each a plain get/set property with no checks.
 */
using Lanvemex.Components.Data.PatternData.Machine;

namespace A
{
    internal sealed class McMemoryUpgradeItem : IMcAttribMemoryUpgradeItem
    {
        private int upgradeId;

        private string qcpuType;

        private int ram;

        private string identNo;

        /// <summary>
        /// McMemoryUpgrade copies the first item's value into its selection, and MemoryID returns
        /// that selection.
        /// </summary>
        public int UpgradeID
        {
            get
            {
                return upgradeId;
            }
            set
            {
                upgradeId = value;
            }
        }

        public string QCPUType
        {
            get
            {
                return qcpuType;
            }
            set
            {
                qcpuType = value;
            }
        }

        public int Ram
        {
            get
            {
                return ram;
            }
            set
            {
                ram = value;
            }
        }

        public string IdentNo
        {
            get
            {
                return identNo;
            }
            set
            {
                identNo = value;
            }
        }
    }
}
