namespace Lanvemex.Infrastructure
{
    /// <summary>
    /// One dynamic binding: the implementing class and the assembly it is loaded from
    /// ("{file}, {name}", the file before the first comma).
    /// </summary>
    internal sealed class BindingInfo
    {
        public BindingInfo(string className, string assemblyName)
        {
            ClassName = className;
            AssemblyName = assemblyName;
        }

        public string ClassName { get; }

        public string AssemblyName { get; }
    }
}
