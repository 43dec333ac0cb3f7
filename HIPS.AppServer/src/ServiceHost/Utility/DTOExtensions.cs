using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.ServiceContracts.Common;

namespace HIPS.AppServer.ServiceHost.Utility
{
    /// <summary>
    /// Converts the values the public contracts carry into the internal model values, the
    /// reverse of the conversions in ModelExtensions.
    /// </summary>
    internal static class DTOExtensions
    {
        /// <summary>
        /// Reads a sex from its one-letter code (M, F, I or N); any other value, null
        /// included, gives Unspecfied.
        /// </summary>
        internal static SexEnumerator ToSexEnumerator(this string item)
        {
            switch (item)
            {
                case "M":
                    return SexEnumerator.Male;
                case "F":
                    return SexEnumerator.Female;
                case "I":
                    return SexEnumerator.Intersex;
                case "N":
                    return SexEnumerator.NotStated;
                default:
                    return SexEnumerator.Unspecfied;
            }
        }

        /// <summary>
        /// Gives the package format of the common model. None, no package, is the raw document.
        /// </summary>
        internal static HIPS.CommonSchemas.Cda.CdaPackageFormat ToCommonModel(this CdaPackageFormat item)
        {
            switch (item)
            {
                case CdaPackageFormat.XdmZip:
                    return HIPS.CommonSchemas.Cda.CdaPackageFormat.XdmZip;
                case CdaPackageFormat.Hl7Mdm:
                    return HIPS.CommonSchemas.Cda.CdaPackageFormat.Hl7Mdm;
                default:
                    return HIPS.CommonSchemas.Cda.CdaPackageFormat.RawDocument;
            }
        }
    }
}
