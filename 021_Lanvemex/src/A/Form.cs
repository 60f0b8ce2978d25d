namespace A
{
	/// <summary>
	/// The form that the form creation state (OVV) builds from a pattern shape, carried as
	/// CurrentForm. Its data (<see cref="Data"/>) holds the floating form information that
	/// OVV.floatFormInfo reads.
	/// </summary>
	internal class Form
	{
	}
}
