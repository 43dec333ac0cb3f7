using System;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.ParticipatingIndividual
{
    /// <summary>
    /// Represents a consumer deemed to be participating in the request.
    /// </summary>
    /// <remarks>
    /// Participating individuals are used to describe an individual (with address information if needed)
    /// who is participating in any of the PCEHR services.
    /// </remarks>
    [DataContract(Namespace = Constants.ServiceContracts.Namespace)]
    [KnownType(typeof(ParticipatingIndividual))]
    public class ParticipatingConsumer : ParticipatingIndividual
    {
        /// <summary>
        /// Gets or sets the patient's date of birth.
        /// </summary>
        /// <remarks>May be used by the PCEHR service to lookup patient information.</remarks>
        [DataMember(IsRequired = false)]
        public DateTime? DateOfBirth { get; set; }

        /// <summary>
        /// Gets or sets the IHI of the consumer.
        /// </summary>
        /// <remarks>
        /// May be used by the PCEHR service to lookup patient information.
        /// Must not be used by the PCEHR service to identify the consumer in requests to the PCEHR register or repository.
        /// </remarks>
        [DataMember(IsRequired = false)]
        public string Ihi { get; set; }

        /// <summary>
        /// Gets or sets the sex of the consumer.
        /// </summary>
        /// <remarks>This element is used by the PCEHR service to lookup patient information.</remarks>
        [DataMember(IsRequired = false)]
        public string Sex { get; set; }
    }
}
