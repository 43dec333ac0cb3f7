using AutoMapper;
using HIPS.CommonSchemas.Cda;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Schemas;

namespace HIPS.CommonBusinessLogic.Mapping.Profiles
{
    /// <summary>
    /// A <see cref="Profile"/> for mapping the stored details of a patient (names and contacts)
    /// to the details a CDA document is made from.
    /// </summary>
    internal class PatientDetailsProfile : Profile
    {
        /// <summary>
        /// Configures the profile.
        /// </summary>
        protected override void Configure()
        {
            // The family and given names are copied by name; the usage is set by the caller, which
            // knows whether the name is the legal or the current one.
            CreateMap<PatientMasterName, IndividualName>();

            CreateMap<Contact, ElectronicCommunicationDetail>();
        }
    }
}
