/*
 * Wraps CDA content together with the code and code system of the hospital it belongs to.
 */
namespace HIPS.P2P.Common.Model
{
    public class CdaMessageContentPackage : MessageContentPackageBase
    {
        public CdaMessageContent Content { get; set; }
        public string HospitalCodeSystem { get; set; }
        public string HospitalCode { get; set; }
    }
}
