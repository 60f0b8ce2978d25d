/*
 * Singleton console contract: create, hide, IsVisible, writing text with or without a line break
 * or an empty line, and Clear.
 */
using System.Runtime.InteropServices;

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI
{
    [Guid("A7720211-959D-468C-BB7E-57A482CDBD78")]
    [Singleton]
    public interface IConsoleWindow
    {
        void CreateConsole();
        void HideConsole();
        bool IsVisible          { get; }
        void WriteLine();
        void Write(string text);
        void WriteLine(string text);
        void Clear();
    }
}
