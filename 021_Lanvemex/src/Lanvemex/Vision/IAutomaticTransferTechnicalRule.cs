using System.ComponentModel;
using System.Runtime.InteropServices;
using A;

namespace Lanvemex.Vision
{
    /// <summary>
    /// Technical rule for automatic stitch transfer.
    /// </summary>
    [Guid("A8D742DD-FFCC-44D5-99F8-BA8B9DBC1EE3")]
    [Description("Technikregel: Automatisches Umhängen")]
    public interface IAutomaticTransferTechnicalRule : RCJ, XCJ, TCJ
    {
        /// <summary>
        /// Decides whether stitches are transferred automatically for this pair of values; the
        /// order of the two values may matter.
        /// </summary>
        bool IsApplicable(int first, int second);
    }
}
