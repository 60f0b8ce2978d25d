namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: J(owner) in McAttribCamFunction.NotifyPresenter is owner.Presenter: the machine data's presenter, null while none is set,
	/// that the change is announced to.
	/// </summary>
	internal static class GCO
	{
		public static Lanvemex.Components.Data.PatternData.Machine.IMachineDataPresenter J(Lanvemex.Components.Data.PatternData.Machine.MachineData owner)
		{
			return owner.Presenter;
		}
	}
}
