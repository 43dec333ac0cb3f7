/*
 * Configures AutoMapper maps that turn the schema's imaging and pathology result objects into the
 * vendor library's CDA result models. The two top-level maps fill nested detail objects by mapping
 * the whole source again through a second map, so the imaging examination-details map and the
 * specimen-detail map must stay registered with them. Coded fields are filled by nested resolvers.
 * They look up code systems in the shared ListSingleton list, or match enum members by their
 * NameAttribute values. Every observation, image and collection time uses the same date rule: a
 * value exactly at midnight becomes day precision, and any other value keeps its full time.
 */
using System;
using Torvirix.VendorLibrary.CDA.Common;
using Torvirix.VendorLibrary.CDA.Common.Enums;
using Torvirix.VendorLibrary.CDA.SCSModel;
using Torvirix.VendorLibrary.CDA.SCSModel.Pathology;
using AutoMapper;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.Cda;
using HIPS.CommonSchemas.Cda.Enums;
using System.Linq;
using Torvirix.VendorLibrary.Common;
using PathologyTestResult = Torvirix.VendorLibrary.CDA.SCSModel.Pathology.PathologyTestResult;
using ImagingExamResult = HIPS.CommonSchemas.Cda.ImagingExamResult;
using CodingSystem = Torvirix.VendorLibrary.CDA.Generator.Enums.CodingSystem;
using HIPS.CommonBusinessLogic.Singleton;
using System.Collections.Generic;

namespace HIPS.CommonBusinessLogic.Mapping.Profiles
{
    internal class ResultProfile : Profile
    {
        /// <summary>
        /// Returns the runtime class name, so a subclass would report its own name.
        /// </summary>
        public override string ProfileName
        {
            get { return GetType().Name; }
        }

        protected override void Configure()
        {
            #region Imaging

            // The destination is built by the library factory rather than by AutoMapper, because
            // the target is an interface.
            CreateMap<ImagingExamResult, IDiagnosticImagingExaminationResult>()
                .ConstructUsing(ctx => DiagnosticImagingReport.CreateDiagnosticImagingExaminationResult())
                .ForMember(dest => dest.ReportingRadiologistForImagingExaminationResult,
                    opt => opt.MapFrom(src => src.TestResult.ReportingAuthorForTestResult))
                .ForMember(dest => dest.ExaminationResultName, opt => opt.ResolveUsing<ResultNameResolver>()
                    .FromMember(src => src.TestResult))
                .ForMember(dest => dest.Modality, opt => opt.ResolveUsing<ImagingModalityResolver>()
                    .FromMember(src => src.Modality))
                .ForMember(dest => dest.AnatomicalSite, opt => opt.MapFrom(src => src.AnatomicalSite))
                .ForMember(dest => dest.ExaminationProcedure, opt => opt.MapFrom(src => src.Procedure))
                .ForMember(dest => dest.ExaminationDetails, opt => opt.MapFrom(src => src))
                .ForMember(dest => dest.ObservationDateTime,
                    opt => opt.MapFrom(
                        src =>
                            (src.TestResult.ObservationDateTime.TimeOfDay.TotalSeconds == 0)
                                ? new ISO8601DateTime(src.TestResult.ObservationDateTime.Date, ISO8601DateTime.Precision.Day)
                                : new ISO8601DateTime(src.TestResult.ObservationDateTime)
                        ))
                .ForMember(dest => dest.OverallResultStatus, opt => opt.ResolveUsing<ResultStatusResolver>()
                    .FromMember(src => src.TestResult));

            // The imaging map above uses this map for ExaminationDetails. The image time follows
            // the same midnight rule as the observation time.
            CreateMap<ImagingExamResult, Torvirix.VendorLibrary.CDA.SCSModel.Pathology.ExaminationDetails>()
                .ForMember(dest => dest.ImageDateTime,
                    opt => opt.MapFrom(
                        src =>
                            (src.ImageDateTime.TimeOfDay.TotalSeconds == 0)
                                ? new ISO8601DateTime(src.ImageDateTime.Date, ISO8601DateTime.Precision.Day)
                                : new ISO8601DateTime(src.ImageDateTime)
                        ));

            #endregion Imaging

            #region Pathology

            // Mirrors the imaging map for pathology, using the same name and status resolvers and
            // the same midnight rule for the observation time.
            CreateMap<HIPS.CommonSchemas.Cda.PathologyTestResult, PathologyTestResult>()
                .ForMember(dest => dest.ReportingPathologistForTestResult,
                    opt => opt.MapFrom(src => src.TestResult.ReportingAuthorForTestResult))
                .ForMember(dest => dest.ObservationDateTime,
                    opt => opt.MapFrom(
                        src =>
                            (src.TestResult.ObservationDateTime.TimeOfDay.TotalSeconds == 0)
                                ? new ISO8601DateTime(src.TestResult.ObservationDateTime.Date, ISO8601DateTime.Precision.Day)
                                : new ISO8601DateTime(src.TestResult.ObservationDateTime)
                        ))
                .ForMember(dest => dest.TestResultName, opt => opt.ResolveUsing<ResultNameResolver>()
                    .FromMember(src => src.TestResult))
                .ForMember(dest => dest.TestSpecimenDetail, opt => opt.MapFrom(src => src))
                .ForMember(dest => dest.PathologyDiscipline, opt => opt.ResolveUsing<PathologyDisciplineResolver>()
                    .FromMember(src => src.PathologyDiscipline))
                .ForMember(dest => dest.OverallTestResultStatus, opt => opt.ResolveUsing<ResultStatusResolver>()
                    .FromMember(src => src.TestResult));

            // Only the collection time is configured here, using the midnight rule. Other members
            // rely on AutoMapper's default matching.
            CreateMap<HIPS.CommonSchemas.Cda.PathologyTestResult, TestSpecimenDetail>()
                .ForMember(dest => dest.CollectionDateTime,
                    opt => opt.MapFrom(
                        src =>
                            (src.CollectionDateTime.TimeOfDay.TotalSeconds == 0)
                                ? new ISO8601DateTime(src.CollectionDateTime.Date, ISO8601DateTime.Precision.Day)
                                : new ISO8601DateTime(src.CollectionDateTime)
                        ));
            #endregion Pathology

            // The CodeSystem string becomes CodeSystemCode, and Name becomes DisplayName.
            CreateMap<TestResultName, ICodableTranslation>()
                .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.Code))
                .ForMember(dest => dest.CodeSystemCode, opt => opt.MapFrom(src => src.CodeSystem))
                .ForMember(dest => dest.DisplayName, opt => opt.MapFrom(src => src.Name));
        }

        /// <summary>
        /// Builds a coded result name from the primary name, and turns the alternate names into
        /// translations.
        /// </summary>
        internal class ResultNameResolver : ValueResolver<TestResult, ICodableText>
        {
            protected override ICodableText ResolveCore(TestResult source)
            {
                // The code system is found by the pair of code and HL7 field position, not by code
                // alone. Null means no stored entry matched.
                var codeSystem = GetCodeSystem(source.PrimaryName.CodeSystem, source.PrimaryName.HL7Field);

                // These defaults reach the final return when no code system is found. The result
                // then has a null coding system, empty code and original text, and only the
                // primary name as its name.
                CodingSystem? codingSystem = null;
                var originalText = string.Empty;
                var code = string.Empty;
                var name = source.PrimaryName.Name;

                if (codeSystem != null)
                {
                    // Only a CodingSystem member whose NameAttribute Code equals the stored Oid
                    // and whose Name equals the stored Description is chosen. When none matches,
                    // FirstOrDefault on the non-nullable enum yields its default value, not null.
                    codingSystem = Enum.GetValues(typeof(CodingSystem))
                        .Cast<CodingSystem>().Where(c => c.GetAttributeValue<NameAttribute, string>(a => a.Code) == codeSystem.Oid).
                        Where(c => c.GetAttributeValue<NameAttribute, string>(a => a.Name) == codeSystem.Description).FirstOrDefault();

                    // A known enum member is passed as a typed coding system.
                    if (codingSystem != default(CodingSystem))
                    {
                        originalText = source.PrimaryName.Name;
                        code = source.PrimaryName.Code;

                        return BaseCDAModel.CreateResultName(code, codingSystem, originalText, name,
                             GetTranslationsList(source.AlternateNames.ToList()));
                            
                    }
                    else
                    {
                        // Otherwise the code system is written out from the stored Oid and
                        // Description, with an empty version argument.
                        originalText = source.PrimaryName.Name;
                        code = source.PrimaryName.Code;
                        return BaseCDAModel.CreateCodableText(code, codeSystem.Oid, codeSystem.Description, string.Empty,
                        originalText, name, GetTranslationsList(source.AlternateNames.ToList()));
                    }
                }
                return BaseCDAModel.CreateResultName(code, codingSystem, originalText, name,
                             GetTranslationsList(source.AlternateNames.ToList()));
            }

            /// <summary>
            /// Takes the first entry from the shared list in the order the list holds it, and
            /// returns null when nothing matches.
            /// </summary>
            private HIPS.PcehrDataStore.Schemas.CodeSystem GetCodeSystem(string codeSystem, string hl7Field)
            {
                return
                    ListSingleton.Instance.AllCodeSystems.Where(
                        cs => cs.Code == codeSystem && cs.HL7FieldPosition == hl7Field).FirstOrDefault();
            }

            /// <summary>
            /// Repeats the code-system matching for each alternate name. A name whose code system
            /// is not in the stored list adds nothing, so the result can be shorter than the input,
            /// or empty.
            /// </summary>
            private List<ICodableTranslation> GetTranslationsList(List<HIPS.CommonSchemas.Cda.TestResultName> source)
            {
                var list = new List<ICodableTranslation>();
                foreach (var testResultName in source)
                {
                    var codeSystem = GetCodeSystem(testResultName.CodeSystem, testResultName.HL7Field);

                    CodingSystem? codingSystem = null;

                    if (codeSystem != null)
                    {
                        codingSystem = Enum.GetValues(typeof(CodingSystem))
                            .Cast<CodingSystem>().Where(c => c.GetAttributeValue<NameAttribute, string>(a => a.Code) == codeSystem.Oid).
                            Where(c => c.GetAttributeValue<NameAttribute, string>(a => a.Name) == codeSystem.Description).FirstOrDefault();
                        
                        // The same default-value test as in ResolveCore picks either the typed
                        // coding system or the explicit Oid and Description.
                        if (codingSystem != default(CodingSystem))
                        {
                            var tmpTranslation = BaseCDAModel.CreateCodableTranslation(testResultName.Code, codingSystem, testResultName.Name);
                            list.Add(tmpTranslation);
                        }
                        else
                        {
                            var tmpTranslation = BaseCDAModel.CreateCodableTranslation(testResultName.Code, codeSystem.Oid,
                            codeSystem.Description, string.Empty, testResultName.Name);
                            list.Add(tmpTranslation);
                        }
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Maps the single-letter status in the test result to an HL7 V3 result status.
        /// </summary>
        internal class ResultStatusResolver : ValueResolver<TestResult, ICodableText>
        {
            protected override ICodableText ResolveCore(TestResult source)
            {
                // The comparison is case-sensitive, so "f" does not match "F". A null status goes
                // to the fallback below without throwing.
                switch (source.Status)
                {
                    case "C":
                        return BaseCDAModel.CreateResultStatus(Hl7V3ResultStatus.CorrectionToResults);
                    case "F":
                        return BaseCDAModel.CreateResultStatus(Hl7V3ResultStatus.FinalResults);
                    case "I":
                        return BaseCDAModel.CreateResultStatus(Hl7V3ResultStatus.NoResultsAvailableSpecimenReceivedProcedureIncomplete);
                    case "O":
                        return BaseCDAModel.CreateResultStatus(Hl7V3ResultStatus.OrderReceivedSpecimenNotYetReceived);
                    case "P":
                        return BaseCDAModel.CreateResultStatus(Hl7V3ResultStatus.PreliminaryResults);
                    case "R":
                        return BaseCDAModel.CreateResultStatus(Hl7V3ResultStatus.ResultsStoredNotYetVerified);
                    case "S":
                        return BaseCDAModel.CreateResultStatus(Hl7V3ResultStatus.NoResultsAvailableProcedureScheduledButNotDone);
                    case "A":
                        return BaseCDAModel.CreateResultStatus(Hl7V3ResultStatus.SomeButNotAllResultsAvailable);
                    case "X":
                        return BaseCDAModel.CreateResultStatus(Hl7V3ResultStatus.NoResultsAvailableOrderCanceled);
                    case "Y":
                        return BaseCDAModel.CreateResultStatus(Hl7V3ResultStatus.NoOrderOnRecordForThisTest);
                    case "Z":
                        return BaseCDAModel.CreateResultStatus(Hl7V3ResultStatus.NoRecordOfThisPatient);
                }
                // Any unlisted code, empty string or null gives a codable text with the NI null
                // flavour instead of a status.
                return BaseCDAModel.CreateCodableText(NullFlavour.NI);
            }
        }

        /// <summary>
        /// Finds the DiagnosticService member whose NameAttribute Code equals the discipline's enum
        /// name.
        /// </summary>
        internal class PathologyDisciplineResolver : ValueResolver<PathologyDiscipline, DiagnosticService>
        {
            protected override DiagnosticService ResolveCore(PathologyDiscipline source)
            {
                // The query is deferred, so it runs once in Count and again in SingleOrDefault.
                var value = Enum.GetValues(typeof(DiagnosticService)).Cast<DiagnosticService>().Where(v => v.GetAttributeValue<NameAttribute, string>(a => a.Code) == source.ToString());

                // Where never returns null, so only the count test matters. No match falls back to
                // PathologyOther.
                if (value == null || value.Count() < 1)
                {
                    return DiagnosticService.PathologyOther;
                }

            // SingleOrDefault throws when two or more members share the same Code.
            return value.SingleOrDefault();
            }
        }

        /// <summary>
        /// Looks up the modality string among the DiagnosticService codes, to decide whether it can
        /// be sent as a coded value.
        /// </summary>
        internal class ImagingModalityResolver : ValueResolver<string, ICodableText>
        {
            protected override ICodableText ResolveCore(string source)
            {
                // The comparison is exact and case-sensitive against each member's NameAttribute
                // Code.
                var value = Enum.GetValues(typeof(DiagnosticService)).Cast<DiagnosticService>().Where(v => v.GetAttributeValue<NameAttribute, string>(a => a.Code) == source);

                if (value == null || value.Count() < 1)
                {
                    // An unmatched modality is kept as plain text, with no coding system.
                    return BaseCDAModel.CreateCodableText(source);
                }

                // A matched modality is coded in the RadiologyModality system. Its display name is
                // the matched member's NameAttribute Name, and the input string is kept as the
                // code.
                return BaseCDAModel.CreateCodableText(source, CodingSystem.RadiologyModality, value.SingleOrDefault().GetAttributeValue<NameAttribute, string>(a => a.Name));
            }
        }

    }
}
