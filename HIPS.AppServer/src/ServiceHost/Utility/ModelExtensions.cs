using HIPS.PcehrDataStore.Schemas.Enumerators;

namespace HIPS.AppServer.ServiceHost.Utility
{
    /// <summary>
    /// Converts internal model values into the forms the public contracts carry.
    /// </summary>
    internal static class ModelExtensions
    {
        /// <summary>
        /// Gives the sex as the contracts carry it, by its one-letter code: M, F, I or N. An
        /// unspecified sex gives null.
        /// </summary>
        internal static string ToService(this SexEnumerator item)
        {
            switch (item)
            {
                case SexEnumerator.Male:
                    return "M";
                case SexEnumerator.Female:
                    return "F";
                case SexEnumerator.Intersex:
                    return "I";
                case SexEnumerator.NotStated:
                    return "N";
                default:
                    return null;
            }
        }
    }
}
