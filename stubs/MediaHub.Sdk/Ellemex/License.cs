// Stand-in for the host program's SDK (MediaHub.Sdk): its licence check. It always refuses.
namespace Ellemex.License
{
    public enum LicenseLimitationId
    {
        PlaylistLinksExternalPlayer
    }

    public enum GetLimitation_Flag
    {
        Default,
        IsTrialVersion
    }

    public static class LicenseLimitationExtensions
    {
        /// <summary>
        /// Tells whether the licence grants the flag for the feature. The stand-in grants nothing:
        /// it returns false for every id and flag.
        /// </summary>
        public static bool GetLimitation(this LicenseLimitationId id, GetLimitation_Flag flag)
        {
            return false;
        }
    }
}
