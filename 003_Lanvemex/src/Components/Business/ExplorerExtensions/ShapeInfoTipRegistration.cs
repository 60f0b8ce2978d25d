using System;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Business.ExplorerExtensions
{
    /// <summary>
    /// The registration steps that the .ssf info tip (ShapeInfoTipProvider) calls on its type and
    /// domain: the type is registered as the info tip handler of shape files, as its readable siblings
    /// register theirs through InfoTipRegistration, and the domain takes the assembly resolver that
    /// finds the product's libraries in its installation folder.
    /// </summary>
    internal static class ShapeInfoTipRegistration
    {
        internal static void RegisterCom(this Type type)
        {
            InfoTipRegistration.RegisterCOMClassAsInfoTip(type.GUID, ApplicationSettings.FileExtensions.ShapeExtension);
        }

        internal static void UnregisterCom(this Type type)
        {
            InfoTipRegistration.UnregisterCOMClassAsInfoTip(ApplicationSettings.FileExtensions.ShapeExtension);
        }

        internal static void ResolveAssembly(this AppDomain domain)
        {
            domain.AssemblyResolve += new LocalHelper().OnResolveAssemblyEvent;
        }
    }
}
