/*
 * Describes a hospital with its codes, names, HPI-O and the serial numbers of two certificates.
 */
using System.Collections.Generic;

namespace HIPS.P2P.Common.Model
{
    public class HospitalCode
    {
        public string Code { get; set; }
        public string CodeSystemCode { get; set; }
    }

    public class Hospital
    {
        /// <summary>
        /// Not set by any constructor, so it is null until assigned; each entry pairs a code with
        /// the code system it belongs to.
        /// </summary>
        public List<HospitalCode> Codes { get; set; }
        public string Description { get; set; }
        public string HiCertSerial { get; set; }
        public string Hpio { get; set; }
        public string HpioName { get; set; }
        public string Name { get; set; }
        public string PcehrCertSerial { get; set; }
    }
}
