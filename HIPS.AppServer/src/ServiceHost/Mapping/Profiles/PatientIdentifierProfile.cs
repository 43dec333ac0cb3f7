/*
 * Registers AutoMapper maps that convert patient identifiers in both directions between the
 * service contract DTOs and the common schema types, along with hospital identifiers and
 * force-refresh options. Each identifier kind has two maps per direction. The first goes from the
 * concrete type to the other side's base class, and its As<> call makes AutoMapper build the
 * matching concrete type. The second, between the two concrete types, does the member copying. A
 * caller can therefore map to the base type and still receive, for example, a concrete Mrn.
 * ValidatedIhi is the only map with an explicit member rule, because its given-name members are
 * named differently.
 */
using AutoMapper;
using HIPS.CommonSchemas.PatientIdentifier;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Common;

namespace HIPS.AppServer.ServiceHost.Mapping.Profiles
{
    /// <summary>
    /// Holds no state, and all of its behaviour is the map setup in Configure. The base maps are
    /// declared before the concrete maps their As&lt;&gt; calls redirect to, and AutoMapper looks
    /// those concrete maps up when a mapping runs.
    /// </summary>
    internal class PatientIdentifierProfile : Profile
    {
        /// <summary>
        /// The first group maps each DTO identifier to the unqualified PatientIdentifierBase, with
        /// the unqualified concrete type as the As&lt;&gt; target, and both names come from the
        /// using directives. For an Mrn DTO mapped to the base type, AutoMapper creates the
        /// common-schema Mrn and fills it through the Mrn-to-Mrn map declared further down.
        /// </summary>
        protected override void Configure()
        {
           //Abstract

            CreateMap<HIPS.ServiceContracts.Common.DTO.PatientIdentifier.Mrn, PatientIdentifierBase>()
                .As<Mrn>();
            
            // PatientMasterId follows the same pattern. A DTO PatientMasterId mapped to the
            // common-schema base comes out as a common-schema PatientMasterId.
            CreateMap<HIPS.ServiceContracts.Common.DTO.PatientIdentifier.PatientMasterId, PatientIdentifierBase>()
                .As<PatientMasterId>();

            // StatePatientId is redirected the same way, and its concrete map below copies members
            // only by matching names.
            CreateMap<HIPS.ServiceContracts.Common.DTO.PatientIdentifier.StatePatientId, PatientIdentifierBase>()
                .As<StatePatientId>();                              

            // Through this redirect, a ValidatedIhi also picks up the concrete map's rule that
            // copies the DTO GivenNames into the common-schema GivenName. The reverse map copies
            // GivenName back into GivenNames, so the value survives a round trip.
            CreateMap<HIPS.ServiceContracts.Common.DTO.PatientIdentifier.ValidatedIhi, PatientIdentifierBase>()
                .As<ValidatedIhi>();                                

            // RegisteredEnterprisePatient completes this direction, and Demographic gets its base
            // and concrete maps later. The second half of Configure repeats every identifier pair
            // from the common schema back to the DTOs, and adds HospitalIdentifier and
            // ForceRefreshOption in both directions.
            CreateMap<HIPS.ServiceContracts.Common.DTO.PatientIdentifier.RegisteredEnterprisePatient, PatientIdentifierBase>()
                .As<RegisteredEnterprisePatient>();

 //Non abstract  - Mrn
            CreateMap<HIPS.ServiceContracts.Common.DTO.PatientIdentifier.Mrn, HIPS.CommonSchemas.PatientIdentifier.Mrn>();

            //Non abstract  - PatientMasterId
            CreateMap<HIPS.ServiceContracts.Common.DTO.PatientIdentifier.PatientMasterId, HIPS.CommonSchemas.PatientIdentifier.PatientMasterId>();

            //Non abstract  - StatePatientId
            CreateMap<HIPS.ServiceContracts.Common.DTO.PatientIdentifier.StatePatientId, HIPS.CommonSchemas.PatientIdentifier.StatePatientId>();

            //Non abstract  - ValidatedIhi
            CreateMap<HIPS.ServiceContracts.Common.DTO.PatientIdentifier.ValidatedIhi, HIPS.CommonSchemas.PatientIdentifier.ValidatedIhi>()
            .ForMember(dest => dest.GivenName, opt => opt.ResolveUsing(src => src.GivenNames));

            //Non abstract  - RegisteredEnterprisePatient
            CreateMap<HIPS.ServiceContracts.Common.DTO.PatientIdentifier.RegisteredEnterprisePatient, HIPS.CommonSchemas.PatientIdentifier.RegisteredEnterprisePatient>();

            //Non abstract  - HospitalIdentifier
            CreateMap<HospitalIdentifier, HIPS.CommonSchemas.HospitalIdentifier> ();

            //Non abstract  - ForceRefreshOption
            CreateMap<ForceRefreshOption, HIPS.CommonSchemas.ForceRefreshOption>();

            //Abstract  - Demographic
            CreateMap<HIPS.ServiceContracts.Common.DTO.PatientIdentifier.Demographic, HIPS.CommonSchemas.PatientIdentifier.PatientIdentifierBase>()
                .As<HIPS.CommonSchemas.PatientIdentifier.Demographic>();

            //Non abstract  - Demographic
            CreateMap<HIPS.ServiceContracts.Common.DTO.PatientIdentifier.Demographic, HIPS.CommonSchemas.PatientIdentifier.Demographic>();

            //Abstract  - Mrn
            CreateMap<HIPS.CommonSchemas.PatientIdentifier.Mrn, HIPS.ServiceContracts.Common.DTO.PatientIdentifier.PatientIdentifierBase>()
                .As<HIPS.ServiceContracts.Common.DTO.PatientIdentifier.Mrn>();

            //Abstract  - PatientMasterId
            CreateMap<HIPS.CommonSchemas.PatientIdentifier.PatientMasterId, HIPS.ServiceContracts.Common.DTO.PatientIdentifier.PatientIdentifierBase>()
                .As<HIPS.ServiceContracts.Common.DTO.PatientIdentifier.PatientMasterId>();

            //Abstract  - StatePatientId
            CreateMap<HIPS.CommonSchemas.PatientIdentifier.StatePatientId, HIPS.ServiceContracts.Common.DTO.PatientIdentifier.PatientIdentifierBase>()
            .As<HIPS.ServiceContracts.Common.DTO.PatientIdentifier.StatePatientId>();

            //Abstract  - ValidatedIhi
            CreateMap<HIPS.CommonSchemas.PatientIdentifier.ValidatedIhi, HIPS.ServiceContracts.Common.DTO.PatientIdentifier.PatientIdentifierBase>()
            .As<HIPS.ServiceContracts.Common.DTO.PatientIdentifier.ValidatedIhi>();

            //Abstract  - RegisteredEnterprisePatient
            CreateMap<HIPS.CommonSchemas.PatientIdentifier.RegisteredEnterprisePatient, HIPS.ServiceContracts.Common.DTO.PatientIdentifier.PatientIdentifierBase>()
            .As<HIPS.ServiceContracts.Common.DTO.PatientIdentifier.RegisteredEnterprisePatient>();

            //Non abstract  - Mrn
            CreateMap<HIPS.CommonSchemas.PatientIdentifier.Mrn, HIPS.ServiceContracts.Common.DTO.PatientIdentifier.Mrn>();

            //Non abstract  - PatientMasterId
            CreateMap<HIPS.CommonSchemas.PatientIdentifier.PatientMasterId, HIPS.ServiceContracts.Common.DTO.PatientIdentifier.PatientMasterId>();

            //Non abstract  - StatePatientId
            CreateMap<HIPS.CommonSchemas.PatientIdentifier.StatePatientId, HIPS.ServiceContracts.Common.DTO.PatientIdentifier.StatePatientId>();

            //Non abstract  - ValidatedIhi
            CreateMap<HIPS.CommonSchemas.PatientIdentifier.ValidatedIhi, HIPS.ServiceContracts.Common.DTO.PatientIdentifier.ValidatedIhi>()
            .ForMember(dest => dest.GivenNames, opt => opt.ResolveUsing(src => src.GivenName));

            //Non abstract  - Demographic
            CreateMap<HIPS.CommonSchemas.PatientIdentifier.Demographic, HIPS.ServiceContracts.Common.DTO.PatientIdentifier.Demographic>();

            //Non abstract  - RegisteredEnterprisePatient
            CreateMap<HIPS.CommonSchemas.PatientIdentifier.RegisteredEnterprisePatient, HIPS.ServiceContracts.Common.DTO.PatientIdentifier.RegisteredEnterprisePatient>();

            //Non abstract  - HospitalIdentifier
            CreateMap<HIPS.CommonSchemas.HospitalIdentifier, HospitalIdentifier>();

            //Non abstract  - ForceRefreshOption
            CreateMap<HIPS.CommonSchemas.ForceRefreshOption, ForceRefreshOption>();

            //Abstract  - Demographic
            CreateMap<HIPS.CommonSchemas.PatientIdentifier.Demographic, HIPS.ServiceContracts.Common.DTO.PatientIdentifier.PatientIdentifierBase>()
                .As<HIPS.ServiceContracts.Common.DTO.PatientIdentifier.Demographic>();

        }
    }
}
