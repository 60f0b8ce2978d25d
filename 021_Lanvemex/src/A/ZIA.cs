/*
 * Internal result codes: success, a missing value, or an invalid value.
 */
namespace A {
	internal enum ZIA {
		Success,
		ValueNotFound,
		InvalidValue,
	}
}
