using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    /// <summary>
    /// Why an information-available value is missing. The members are those of the PCEHR
    /// system's overview response, which maps onto this type by name.
    /// </summary>
    [DataContract]
    public enum InformationAvailableDTFlavor
    {
        [EnumMember]
        NI,

        [EnumMember]
        NA,

        [EnumMember]
        UNK,

        [EnumMember]
        ASKU,

        [EnumMember]
        NAV,

        [EnumMember]
        NASK,

        [EnumMember]
        MSK
    }
}
