using System.Windows;
using System.Windows.Input;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NOY.J(command, parameter, target) is command.Execute(parameter, target): "a
	/// command can only run against an input element" (RoutedCommand.Execute takes its target).
	/// </summary>
	internal static class NOY
	{
		public static void J(RoutedCommand command, object parameter, IInputElement target)
		{
			command.Execute(parameter, target);
		}
	}
}
