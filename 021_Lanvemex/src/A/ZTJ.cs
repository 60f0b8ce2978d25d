/*
 * Public enum with explicit values 100 to 102, so its default value 0 matches no member.
 */
namespace A {
	public enum ZTJ {
		J = 100,
		WH = 101,
		HH = 102,
	}
}
