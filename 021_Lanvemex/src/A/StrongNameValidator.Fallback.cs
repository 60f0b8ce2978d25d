using System.Linq;
using System.Reflection;

namespace A
{
    internal sealed partial class StrongNameValidator
    {
        /// <summary>
        /// The fallback check that Validate calls where the hosting API isn't used (older runtimes, Mono),
        /// declared in no piece: the expected public key token compared as the hosting path compares it,
        /// then the assembly's file verified through mscoree's StrongNameSignatureVerificationEx, which
        /// the class declares for it and calls nowhere else. A failure throws as the hosting path does.
        /// </summary>
        private static void J(string expectedPublicKeyToken)
        {
            Assembly assembly = WPY.J();
            byte[] expected = OPI.J(expectedPublicKeyToken);
            byte[] actual = NLHH.J(PPY.J(assembly));
            bool verified = false;
            if (actual == null || actual.Length < expected.Length || expected.Where((b, i) => b != actual[i]).Any()
                || !StrongNameSignatureVerificationEx(XLHH.J(assembly), true, ref verified) || !verified)
            {
                throw OCY.J(UUJ.J("Strong name validation for the assembly '", CPY.J(PPY.J(assembly)),
                                  "'  failed. Assembly not strong-named or is tampered. "));
            }
        }
    }
}
