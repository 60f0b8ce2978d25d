using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace A
{
    /// <summary>
    /// Call proxy of the obfuscator: TI.J(assemblies) is assemblies.ToList(). The knitting element and
    /// pattern info tips' constructors hand the domain's loaded assemblies through it to RI.J ("so the
    /// setup is in place first"); no readable copy shows the call (the readable info tips set the
    /// current directory there instead), and no member of the tree takes the loaded assemblies.
    /// </summary>
    internal static class TI
    {
        internal static List<Assembly> J(Assembly[] assemblies)
        {
            return assemblies.ToList();
        }
    }
}
