/*
 * Extends RCJ and XCJ with two read-only integers, under a fixed COM Guid.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace A {
	[Description("Technikregel: Optimieren von HL/HR und YD")]
	[Guid("8AC7548F-A1BF-4FA6-814B-88999AD2DA0C")]
	public interface ZPJ : RCJ, XCJ {
		int UH {
			get;
		}
		int OH {
			get;
		}
	}
}
