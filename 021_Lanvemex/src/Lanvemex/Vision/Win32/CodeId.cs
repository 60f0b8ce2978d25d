/*
 * Declares an int-backed enumeration in which each member's explicit value equals the number in
 * its name, so casting a member to int gives that number directly.
 */
namespace Lanvemex.Vision.Win32
{
	public enum CodeId : int
	{
		Code100 = 100,

		Code101 = 101,

		Code102 = 102,

		Code103 = 103,

		Code104 = 104,

		Code105 = 105,

		Code106 = 106,

		Code107 = 107,

		/// <summary>
		/// Values run 100–107, 110–118 and 120–148; 108, 109 and 119 have no member, so
		/// Enum.IsDefined rejects those integers when cast.
		/// </summary>
		Code110 = 110,

		Code111 = 111,

		Code112 = 112,

		Code113 = 113,

		Code114 = 114,

		Code115 = 115,

		Code116 = 116,

		Code117 = 117,

		Code118 = 118,

		Code120 = 120,

		Code121 = 121,

		Code122 = 122,

		Code123 = 123,

		Code124 = 124,

		Code125 = 125,

		Code126 = 126,

		Code127 = 127,

		Code128 = 128,

		Code129 = 129,

		Code130 = 130,

		Code131 = 131,

		Code132 = 132,

		Code133 = 133,

		Code134 = 134,

		Code135 = 135,

		Code136 = 136,

		Code137 = 137,

		Code138 = 138,

		Code139 = 139,

		Code140 = 140,

		Code141 = 141,

		Code142 = 142,

		Code143 = 143,

		Code144 = 144,

		Code145 = 145,

		Code146 = 146,

		Code147 = 147,

		Code148 = 148
	}
}
