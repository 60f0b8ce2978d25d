namespace A
{
    internal sealed partial class GJC
    {
        /// <summary>
        /// The check that HC takes where the hosting API is not there (a runtime before 4, or
        /// Mono): the runtime's exported StrongNameSignatureVerificationEx (the extern J) on the
        /// running assembly's file, forced, throwing the verifier's message when it fails. The
        /// key is compared by the hosting-API path only.
        /// </summary>
        internal static void J(string expectedKey)
        {
            bool wasVerificationForced = false;
            if (!J(KLA.J(YLA.J()), true, ref wasVerificationForced))
            {
                throw JSA.J(FMP.J("Strong name validation for the assembly '", QLA.J(MLA.J(YLA.J())), "'  failed. Assembly not strong-named or is tampered. "));
            }
        }
    }
}
