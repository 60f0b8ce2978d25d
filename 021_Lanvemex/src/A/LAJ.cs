namespace A
{
	/// <summary>
	/// The current state of a processing unit in the workflow list (<see cref="IUnitViewModel.CurrentState"/>): nothing
	/// implements the unit view model or reads a state, so it has no members.
	/// </summary>
	public enum LAJ
	{
	}
}
