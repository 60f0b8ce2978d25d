namespace Lanvemex
{
    /// <summary>
    /// Names DependencyInjectionFactory reads its bindings and implementation assemblies by, and
    /// shared messages.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// File name of the dynamic binding data, beside the program or embedded in this assembly.
        /// </summary>
        public const string INJECTTOPRIOR = "DynamicBinding.xml";

        /// <summary>
        /// Root element of the dynamic binding data; each child binds one IID to a Type and Assembly.
        /// </summary>
        public const string INJECTROOT = "DynamicBinding";

        /// <summary>
        /// File name of this assembly, which holds DependencyInjectionFactory.
        /// </summary>
        public const string PHXASM = "Lanvemex.dll";

        /// <summary>
        /// Message of the ArgumentException the colour cubes throw for an empty colour list.
        /// </summary>
        public const string ArgumentCannotBeEmpty = "The argument cannot be empty.";
    }
}
