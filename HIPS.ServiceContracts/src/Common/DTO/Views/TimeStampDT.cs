/*
 * Holds a time only as strings in five members, Value, Low, High, Width and Centre, with no
 * parsing or format check here.
 */
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract]
    public class TimeStampDT
    {
        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public string Low { get; set; }

        [DataMember]
        public string High { get; set; }

        [DataMember]
        public string Width { get; set; }

        [DataMember]
        public string Centre { get; set; }
    }
}
