// This class stands in for the maker's licence service, which can't be had here. It always
// refuses: there is no licence, and no code, key, setting or date grants one.

namespace OBDAFEN.ActivationControls
{
    /// <summary>
    /// Stand-in for the maker's licence service; it always refuses.
    /// </summary>
    public static class vmLicenseVerification
    {
        /// <summary>
        /// The refusal given for every activation.
        /// </summary>
        public const string RefusalReason = "授权服务不可用。";

        /// <summary>
        /// The licence this machine holds; always null (none).
        /// </summary>
        public static string License
        {
            get { return null; }
        }

        /// <summary>
        /// The licence check asked by IsLegalSoftware; always -1 (no licence), days set to 0.
        /// </summary>
        public static int Verify(ref int days)
        {
            days = 0;
            return -1;
        }

        /// <summary>
        /// Submits an activation code; always refused, with the reason in reason.
        /// </summary>
        public static bool Activate(string code, out string reason)
        {
            reason = RefusalReason;
            return false;
        }
    }
}
