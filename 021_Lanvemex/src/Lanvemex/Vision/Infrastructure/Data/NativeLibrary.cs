using System;
using System.Reflection;

namespace Lanvemex.Vision.Infrastructure.Data
{
  internal static class NativeLibrary
  {
    /// <summary>
    /// The types of the assembly in the given file.
    /// </summary>
    public static Type[] GetTypesInDll(String pathName)
    {
      return Assembly.LoadFrom(pathName).GetTypes();
    }
  }
}
