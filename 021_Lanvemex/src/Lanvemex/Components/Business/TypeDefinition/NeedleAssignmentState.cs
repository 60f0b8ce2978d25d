/*
 * Three needle assignment states, 0 to 2, each tagged with a Description attribute equal to its
 * member name.
 */
using System.ComponentModel;

namespace Lanvemex.Components.Business.TypeDefinition
{
    public enum NeedleAssignmentState
    {
        [Description("Normal")]
        Normal = 0,

        [Description("Transparent")]
        Transparent = 1,

        [Description("NoAction")]
        NoAction = 2
    }
}
