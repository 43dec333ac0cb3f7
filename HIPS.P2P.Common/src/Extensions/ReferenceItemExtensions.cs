/*
 * Copies and compares the five ReferenceItem fields Code, Description, DisplayName, Status and
 * SubCode; CopyFrom overwrites the target in place, and IsEqualTo compares the same fields one by
 * one.
 */
namespace HIPS.P2P.Common.Extensions
{
    using HIPS.P2P.Common.Model;

    public static class ReferenceItemExtensions
    {
        public static void CopyFrom(this ReferenceItem to, ReferenceItem from)
        {
            to.Code = from.Code;
            to.Description = from.Description;
            to.DisplayName = from.DisplayName;
            to.Status = from.Status;
            to.SubCode = from.SubCode;
        }

        /// <summary>
        /// Only these five fields take part, and either argument being null throws.
        /// </summary>
        public static bool IsEqualTo(this ReferenceItem a, ReferenceItem b)
        {
            return a.Code == b.Code && a.Description == b.Description && a.DisplayName == b.DisplayName && a.Status == b.Status
                && a.SubCode == b.SubCode;
        }
    }
}
