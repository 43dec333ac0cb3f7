/*
 * Configures AutoMapper conversions from the vendor health record overview response classes into
 * the service contract view DTOs, starting at the response root and covering each nested class it
 * contains. Most maps rely on AutoMapper pairing members by name. Explicit member rules appear
 * only where source names differ, where a coded string must become readable text, or where a date
 * string must become UTC. Both coded status fields go through GetDescription, which reads a
 * DescriptionAttribute off the matching enum field.
 */
using System;
using AutoMapper;
using HIPS.ServiceContracts.Common.DTO.Views;
using System.ComponentModel;

namespace HIPS.AppServer.ServiceHost.Mapping.Profiles
{
    internal class HealthRecordOverviewProfile : Profile
    {
        /// <summary>
        /// Returns the Description text of the enum member that enumValue names, found by
        /// reflecting on the field whose name equals enumValue.ToString(). An empty string comes
        /// back when no such field exists, or when the member has no DescriptionAttribute. For
        /// example, 99 cast to an enum with no member 99 prints as "99" and matches no field.
        /// enumValue must be non-null, because GetType is called on it.
        /// </summary>
        public static string GetDescription(object enumValue)
        {
            string description = string.Empty;

            System.Reflection.FieldInfo fieldInfo = enumValue.GetType().GetField(enumValue.ToString());

            if (null != fieldInfo)
            {
                // Only the first DescriptionAttribute found is read.
                object[] objs = fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), true);

                if (null != objs && objs.Length > 0)
                {
                    description = ((DescriptionAttribute)objs[0]).Description;
                }
            }

            return description;
        }

        protected override void Configure()
        {
            // Root map. Its nested members are converted through the maps declared after it, and
            // AutoMapper finds those regardless of the order they are declared in.
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.healthRecordOverviewResponse, ServiceContracts.Common.DTO.Views.HealthRecordOverview>();

            // Each status arrives as a numeric string, which is parsed to int and cast to the enum
            // before its description is read. A null status yields the fixed text "No status
            // provided", a non-numeric string makes int.Parse throw FormatException, and a number
            // with no enum member yields an empty string from GetDescription.
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.healthRecordOverviewResponseViewMetadataIndividualProfile, IndividualProfile>()
                .ForMember(dest => dest.IndigenousStatus, opt => opt.MapFrom(src => (src.indigenousStatus != null) ? (GetDescription((IndigenousStatus)int.Parse(src.indigenousStatus))) : ("No status provided")))
                .ForMember(dest => dest.VeteranAndAdfStatus, opt => opt.MapFrom(src => (src.veteranAndADFStatus != null) ? (GetDescription((VeteranAndADFStatus)int.Parse(src.veteranAndADFStatus))) : ("No status provided")));
            
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.individualTypeSupp, IndividualTypeSupp> ();
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.healthRecordOverviewResponseViewMetadata, ViewMetaData>();
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.healthRecordOverviewResponseNewDocuments, NewDocuments>();
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.healthRecordOverviewResponseLink, Link>();
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.healthRecordOverviewResponseRecentDocuments, RecentDocuments>();
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.healthRecordOverviewResponseSharedHealthSummary, SharedHealthSummary>();
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicData, SharedHealthSummaryAtomicData>()
                .ForMember(dest => dest.DocumentDate, opt =>
                {
                    // DateTimeOffset.Parse honours any offset in the text and UtcDateTime shifts
                    // the time to UTC, so 10:00 at +10:00 becomes 00:00 UTC. Text without an
                    // offset is read as local time, and null or unparsable text throws.
                    opt.MapFrom(src => System.DateTimeOffset.Parse(src.documentDate).UtcDateTime);

                });
            
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataAdvReactionsList, AdverseReactionsList>()
                .ForMember(dest=> dest.AdverseReactions, opt=>
                    {
                        // The advReaction collection fills AdverseReactions, and each element is
                        // converted with the AdverseReaction map that follows.
                        opt.MapFrom(src=>src.advReaction);
                        
                    });
                // Explicit rules are needed because AutoMapper's name matching cannot pair the
                // abbreviated adv prefix with the spelled-out AdverseReaction member names.
                base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataAdvReactionsListAdvReaction, AdverseReaction > ()
                    .ForMember(dest => dest.AdverseReactionCause, opt=>
                        {
                            opt.MapFrom(src=> src.advReactionCause);
                        })
                        .ForMember(dest=> dest.AdverseReactionManifestation, opt=>
                            {
                                opt.MapFrom(src => src.advReactionManifestation);
                            })
                                .ForMember(dest=> dest.AdverseReactionType, opt=>
                                    {
                                        opt.MapFrom(src=>src.advReactionType);
                                    });
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataEntitlement, Entitlement>();
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataMedicinesList, MedicinesList>();
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataMedicinesListMedicine, Medicine >();
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataMedicinesListMedicineMedicineDesc, MedicineDescription>();
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataImmunisationList, ImmunisationList>();
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataImmunisationListImmunisation, Immunisation >();
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataMedHistoryList, MedicalHistoryList>();
            // Source members carry a med prefix and O/R suffixes that name matching cannot
            // resolve, so each of the four fields is mapped by hand. ProblemAndDiagnosis and
            // Procedure repeat the same four rules, so a change to the source names must be made
            // in all three maps.
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataMedHistoryListOtherMedicalHistory, OtherMedicalHistory>()
                .ForMember(dest => dest.Title, opt =>
                {
                    opt.MapFrom(src=> src.medTitle);
                })
                .ForMember(dest=> dest.DateOfOnset, opt=>
                {
                  // medDateO feeds onset and medDateR feeds resolution, copied without the
                  // DateTimeOffset parsing applied to documentDate and effectiveDateTime.
                  opt.MapFrom(src=>src.medDateO);  
                })
                .ForMember(dest=> dest.DateOfResolution, opt=>
                {
                    opt.MapFrom(src=> src.medDateR);
                })
                .ForMember(dest=> dest.Comment, opt=>
                    {
                        opt.MapFrom(src=> src.medComment);
                    });
            // Same four hand-written rules as OtherMedicalHistory, since the source members share
            // the med naming.
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataMedHistoryListProblemAndDiagnosis, ProblemAndDiagnosis>()
                .ForMember(dest => dest.Title, opt =>
                {
                    opt.MapFrom(src => src.medTitle);
                })
                .ForMember(dest => dest.DateOfOnset, opt =>
                {
                    opt.MapFrom(src => src.medDateO);
                })
                .ForMember(dest => dest.DateOfResolution, opt =>
                {
                    opt.MapFrom(src => src.medDateR);
                })
                .ForMember(dest => dest.Comment, opt =>
                {
                    opt.MapFrom(src => src.medComment);
                });
            // Again the same four rules; keep them in step with the two maps above.
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.healthRecordOverviewResponseSharedHealthSummarySharedHealthSummaryAtomicDataMedHistoryListProcedure, Procedure>()
                .ForMember(dest => dest.Title, opt =>
                {
                    opt.MapFrom(src => src.medTitle);
                })
                .ForMember(dest => dest.DateOfOnset, opt =>
                {
                    opt.MapFrom(src => src.medDateO);
                })
                .ForMember(dest => dest.DateOfResolution, opt =>
                {
                    opt.MapFrom(src => src.medDateR);
                })
                .ForMember(dest => dest.Comment, opt =>
                {
                    opt.MapFrom(src => src.medComment);
                });                
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.documentDT, DocumentDT>()
                .ForMember(dest=> dest.EffectiveDateTime, opt=>
                    {
                        // Parsed and converted to UTC the same way as DocumentDate, and likewise
                        // throws on null or unparsable text.
                        opt.MapFrom(src=> System.DateTimeOffset.Parse(src.effectiveDateTime).UtcDateTime);
                        
                    });
            
            
            // These maps add no rules: members are paired by name, and AutoMapper's
            // case-insensitive matching lets camelCase source members fill PascalCase destination
            // members.
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.nameTypeDT, NameTypeDT> ();
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.CodedType, CodedType> ();
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.addressTypeDT, AddressTypeDT> ();
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.contactDetailsDT, ContactDetailsDT> ();
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.timeStampDT, TimeStampDT>();
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.informationAvailableDT, InformationAvailableDT>();
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.healthRecordOverviewResponseLinkLinkType, LinkType>();
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.informationAvailableDTFlavor, InformationAvailableDTFlavor>();
            base.CreateMap<Torvirix.VendorLibrary.PCEHR.HealthRecordOverview.nameTypeSupp, NameTypeSupp>()
                .ForMember(dest=> dest.ConditionalUse, opt=>
                    {
                        // Each nameTypeSupp member is stored as its ToString() text, so the
                        // destination holds the printed form of the source value rather than the
                        // value itself.
                        opt.MapFrom(src => src.conditionalUse.ToString());
                    })
                .ForMember(dest=> dest.NameSuffix, opt=>
                    {
                        opt.MapFrom(src=> src.nameSuffix.ToString());
                    })
                .ForMember(dest=> dest.NameTitle, opt=>
                    {
                        opt.MapFrom(src=> src.nameTitle.ToString());
                    })
                .ForMember(dest=> dest.Preferred, opt=>
                    {
                        opt.MapFrom(src=> src.preferred.ToString());
                    })
                .ForMember(dest=> dest.Usage, opt=>
                    {
                        opt.MapFrom(src=> src.usage.ToString());
                    });

        }
    }
}
