/*
 * Registers two-way AutoMapper conversions between the service-contract DTOs for HPI-I searches
 * and the schema types used by the HI Service client. The inbound maps turn batch submit and
 * retrieve requests, demographic and identifier queries, and structured or international addresses
 * into request objects. The outbound maps turn batch and single query responses, addresses and
 * service messages back into contract results. Nested members such as addresses and query lists
 * are converted through the other maps in this profile, so every nested pair must have its own
 * CreateMap here. Country codes are resolved against the shared country reference list, and an
 * unknown country or code throws during mapping.
 */
using System;
using System.Linq;
using System.Web;
using System.ServiceModel;
using HIPS.HpiiSchemas;
using torvirix.mcaR50.ProviderSearchForProviderIndividual;
using HIPS.ServiceContracts.Hpii.Message;
using AutoMapper;
using HIPS.ServiceContracts.Common;
using HIPS.PcehrDataStore.Schemas;
using HIPS.CommonBusinessLogic.Singleton;
using HIPS.ServiceContracts.Hpii.DTO;

namespace HIPS.AppServer.ServiceHost.Mapping.Profiles
{
    /// <summary>
    /// AutoMapper profile whose only behaviour is the set of maps registered in Configure; it holds
    /// no state of its own.
    /// </summary>
    internal class HpiiProfile : Profile
    {
        /// <summary>
        /// Returns the runtime type name, "HpiiProfile", which AutoMapper uses as this profile's
        /// name.
        /// </summary>
        public override string ProfileName
        {
            get { return this.GetType().Name; }
        }

        /// <summary>
        /// AutoMapper calls this when the profile is added to a configuration; each CreateMap below
        /// defines one direction of a conversion.
        /// </summary>
        protected override void Configure()
        {
            CreateMap<HpiiBatchRetrieveRequest, HpiiBatchAsyncRetrieveRequest>()
                .ForMember(dest => dest.BatchIdentifier, opt => opt.MapFrom(src => src.BatchIdentifier));

            // The query collections are mapped item by item through the DemographicQuery and
            // IdentifierQuery maps below.
            CreateMap<HpiiBatchSubmitRequest, HpiiBatchAsyncSubmitRequest>()
                .ForMember(dest => dest.HpiiDemographicQueries, opt => opt.MapFrom(src => src.DemographicQueries))
                .ForMember(dest => dest.HpiiIdentifierQueries, opt => opt.MapFrom(src => src.IdentifierQueries));

            // AustralianAddress and InternationalAddress are converted through the address maps
            // registered further down.
            CreateMap<DemographicQuery, HpiiDemographicQuery>()
                .ForMember(dest => dest.AustralianAddress, opt => opt.MapFrom(src => src.AustralianAddress))
                .ForMember(dest => dest.InternationalAddress, opt => opt.MapFrom(src => src.InternationalAddress))
                .ForMember(dest => dest.DateofBirth, opt => opt.MapFrom(src => src.DateOfBirth))
                .ForMember(dest => dest.FamilyName, opt => opt.MapFrom(src => src.FamilyName))
                .ForMember(dest => dest.GivenName, opt => opt.MapFrom(src => src.GivenNames == null ? null : src.GivenNames.Split(' ')))
                .ForMember(dest => dest.OnlyNameIndicator, opt => opt.MapFrom(src => src.OnlyNameIndicator))
                .ForMember(dest => dest.Sex, opt => opt.MapFrom(src => src.Sex == null || src.Sex == HIPS.ServiceContracts.Common.Sex.Undefined ? (SexType?)null
                                                                     : src.Sex == HIPS.ServiceContracts.Common.Sex.Male ? SexType.M
                                                                     : src.Sex == HIPS.ServiceContracts.Common.Sex.Female ? SexType.F
                                                                     : src.Sex == HIPS.ServiceContracts.Common.Sex.IntersexOrIndeterminate ? SexType.I
                                                                     : SexType.N));

            CreateMap<HIPS.ServiceContracts.Common.DTO.StructuredAustralianAddress, AustralianAddress>()
                .ForMember(dest => dest.LevelNumber, opt => opt.MapFrom(src => src.LevelNumber))
                .ForMember(dest => dest.LevelType, opt => opt.MapFrom(src => src.LevelType))
                .ForMember(dest => dest.LotNumber, opt => opt.MapFrom(src => src.LotNumber))
                .ForMember(dest => dest.PostalDeliveryNumber, opt => opt.MapFrom(src => src.PostalDeliveryNumber))
                .ForMember(dest => dest.PostalDeliveryType, opt => opt.MapFrom(src => src.PostalDeliveryType))
                .ForMember(dest => dest.PostCode, opt => opt.MapFrom(src => src.Postcode))
                .ForMember(dest => dest.SiteName, opt => opt.MapFrom(src => src.SiteName))
                .ForMember(dest => dest.State, opt => opt.MapFrom(src => src.State != AustralianState.None ? src.State : (AustralianState?)null))
                .ForMember(dest => dest.StreetName, opt => opt.MapFrom(src => src.StreetName))
                .ForMember(dest => dest.StreetNumber, opt => opt.MapFrom(src => src.StreetNumber))
                .ForMember(dest => dest.StreetSuffixType, opt => opt.MapFrom(src => src.StreetSuffixType))
                .ForMember(dest => dest.StreetType, opt => opt.MapFrom(src => src.StreetType))
                .ForMember(dest => dest.Suburb, opt => opt.MapFrom(src => src.PlaceName))
                .ForMember(dest => dest.UnitNumber, opt => opt.MapFrom(src => src.UnitNumber))
                .ForMember(dest => dest.UnitType, opt => opt.MapFrom(src => src.UnitType));

            // Needs a country code or a country name that matches the reference data; if neither
            // resolves, the resolver below throws and the whole mapping fails.
            CreateMap<HIPS.ServiceContracts.Common.DTO.InternationalAddress, InternationalAddress>()
                .ForMember(dest => dest.InternationalPostcode, opt => opt.MapFrom(src => src.Postcode))
                .ForMember(dest => dest.InternationalStateProvince, opt => opt.MapFrom(src => src.StateProvince))
                .ForMember(dest => dest.InternationalAddressLine, opt => opt.MapFrom(src => src.AddressLine))
                .ForMember(dest => dest.Country, opt => opt.ResolveUsing(src =>
                    {
                        // A non-empty CountryCode is used as given, and CountryName is then
                        // ignored.
                        if (string.IsNullOrEmpty(src.CountryCode))
                        {
                            // Matches by trimmed description, ignoring case under the current
                            // culture. A null CountryName here makes the Trim call throw.
                            Country country = ListSingleton.Instance.AllCountries.FirstOrDefault(c => string.Equals(c.Description.Trim(), src.CountryName.Trim(), StringComparison.CurrentCultureIgnoreCase));
                            // Writes the found code back onto the source DTO, so the caller's
                            // object is changed by mapping it.
                            if (country != null)
                                src.CountryCode = country.Code;
                            else
                                throw new Exception(string.Format("Country name {0} not found in HIPS Country reference data.", src.CountryName));
                        }

                        // Enum member names carry an "Item" prefix before the code, so code "1234"
                        // is parsed as "Item1234"; the parse is case-sensitive.
                        CountryType countryType;
                        if (Enum.TryParse("Item" + src.CountryCode, out countryType))
                            return countryType;
                        else
                            throw new Exception(string.Format("Country code {0} not found in CountryType enumeration.", src.CountryCode));
                    }))
                ;

            // Uses the same given-name split and sex conversion as the demographic query map
            // above.
            CreateMap<IdentifierQuery, HpiiIdentifierQuery>()
                .ForMember(dest => dest.DateofBirth, opt => opt.MapFrom(src => src.DateOfBirth))
                .ForMember(dest => dest.FamilyName, opt => opt.MapFrom(src => src.FamilyName))
                .ForMember(dest => dest.GivenName, opt => opt.MapFrom(src => src.GivenNames == null ? null : src.GivenNames.Split(' ')))
                .ForMember(dest => dest.HpiiNumber, opt => opt.MapFrom(src => src.HpiiNumber))
                .ForMember(dest => dest.OnlyNameIndicator, opt => opt.MapFrom(src => src.OnlyNameIndicator))
                .ForMember(dest => dest.PostCode, opt => opt.MapFrom(src => src.AustralianPostcode))
                .ForMember(dest => dest.RegistrationId, opt => opt.MapFrom(src => src.RegistrationId))
                .ForMember(dest => dest.State, opt => opt.MapFrom(src => src.AustralianState != AustralianState.None ? src.AustralianState : (AustralianState?)null))
                .ForMember(dest => dest.Sex, opt => opt.MapFrom(src => src.Sex == null || src.Sex == HIPS.ServiceContracts.Common.Sex.Undefined ? (SexType?)null
                                                                     : src.Sex == HIPS.ServiceContracts.Common.Sex.Male ? SexType.M
                                                                     : src.Sex == HIPS.ServiceContracts.Common.Sex.Female ? SexType.F
                                                                     : src.Sex == HIPS.ServiceContracts.Common.Sex.IntersexOrIndeterminate ? SexType.I
                                                                     : SexType.N));

            // The BatchIdentifier returned here is the same property that the retrieve request
            // above carries.
            CreateMap<HpiiBatchAsyncSubmitResponse, BatchSubmitResult>()
                .ForMember(dest => dest.BatchIdentifier, opt => opt.MapFrom(src => src.BatchIdentifier));

            // Each batch query response becomes a BatchSearchResult through the next map.
            CreateMap<HpiiBatchAsyncRetrieveResponse, BatchRetrieveResult>()
                .ForMember(dest => dest.BatchIdentifier, opt => opt.MapFrom(src => src.BatchIdentifier))
                .ForMember(dest => dest.Results, opt => opt.MapFrom(src => src.HpiiBatchQueryResponses));

            // Flattens each batch entry by reading every field from its nested HpiiQueryResponse,
            // keeping only RequestIdentifier from the outer object.
            CreateMap<HpiiBatchQueryResponse, BatchSearchResult>()
                .ForMember(dest => dest.RequestIdentifier, opt => opt.MapFrom(src => src.RequestIdentifier))
                .ForMember(dest => dest.AustralianAddress, opt => opt.MapFrom(src => src.HpiiQueryResponse.AustralianAddress))
                .ForMember(dest => dest.AustralianPostcode, opt => opt.MapFrom(src => src.HpiiQueryResponse.PostCode))
                .ForMember(dest => dest.AustralianState, opt => opt.MapFrom(src => src.HpiiQueryResponse.State))
                .ForMember(dest => dest.DateOfBirth, opt => opt.MapFrom(src => src.HpiiQueryResponse.DateofBirth))
                .ForMember(dest => dest.FamilyName, opt => opt.MapFrom(src => src.HpiiQueryResponse.FamilyName))
                .ForMember(dest => dest.GivenNames, opt => opt.MapFrom(src => src.HpiiQueryResponse.GivenName == null ? null : string.Join(" ", src.HpiiQueryResponse.GivenName)))
                .ForMember(dest => dest.HpiiNumber, opt => opt.MapFrom(src => src.HpiiQueryResponse.HpiiNumber))
                .ForMember(dest => dest.HpiiStatus, opt => opt.MapFrom(src => src.HpiiQueryResponse.HpiiStatus))
                .ForMember(dest => dest.RegistrationId, opt => opt.MapFrom(src => src.HpiiQueryResponse.RegistrationId))
                .ForMember(dest => dest.InternationalAddress, opt => opt.MapFrom(src => src.HpiiQueryResponse.InternationalAddress))
                .ForMember(dest => dest.OnlyNameIndicator, opt => opt.MapFrom(src => src.HpiiQueryResponse.OnlyNameIndicator))
                .ForMember(dest => dest.RegistrationId, opt => opt.MapFrom(src => src.HpiiQueryResponse.RegistrationId))
                .ForMember(dest => dest.Sex, opt => opt.MapFrom(src => src.HpiiQueryResponse.Sex == null ? (HIPS.ServiceContracts.Common.Sex?)null
                                                                     : src.HpiiQueryResponse.Sex == SexType.M ? HIPS.ServiceContracts.Common.Sex.Male
                                                                     : src.HpiiQueryResponse.Sex == SexType.F ? HIPS.ServiceContracts.Common.Sex.Female
                                                                     : src.HpiiQueryResponse.Sex == SexType.I ? HIPS.ServiceContracts.Common.Sex.IntersexOrIndeterminate
                                                                     : HIPS.ServiceContracts.Common.Sex.NotStatedOrInadequatelyDescribed));

            // Same field conversions as the batch entry map, applied directly to a single query
            // response.
            CreateMap<HpiiQueryResponse, SearchResult>()
                .ForMember(dest => dest.AustralianAddress, opt => opt.MapFrom(src => src.AustralianAddress))
                .ForMember(dest => dest.AustralianPostcode, opt => opt.MapFrom(src => src.PostCode))
                .ForMember(dest => dest.AustralianState, opt => opt.MapFrom(src => src.State))
                .ForMember(dest => dest.DateOfBirth, opt => opt.MapFrom(src => src.DateofBirth))
                .ForMember(dest => dest.FamilyName, opt => opt.MapFrom(src => src.FamilyName))
                .ForMember(dest => dest.GivenNames, opt => opt.MapFrom(src => src.GivenName == null ? null : string.Join(" ", src.GivenName)))
                .ForMember(dest => dest.HpiiNumber, opt => opt.MapFrom(src => src.HpiiNumber))
                .ForMember(dest => dest.HpiiStatus, opt => opt.MapFrom(src => src.HpiiStatus))
                .ForMember(dest => dest.RegistrationId, opt => opt.MapFrom(src => src.RegistrationId))
                .ForMember(dest => dest.InternationalAddress, opt => opt.MapFrom(src => src.InternationalAddress))
                .ForMember(dest => dest.OnlyNameIndicator, opt => opt.MapFrom(src => src.OnlyNameIndicator))
                .ForMember(dest => dest.RegistrationId, opt => opt.MapFrom(src => src.RegistrationId))
                .ForMember(dest => dest.Sex, opt => opt.MapFrom(src => src.Sex == null ? (HIPS.ServiceContracts.Common.Sex?)null
                                                                     : src.Sex == SexType.M ? HIPS.ServiceContracts.Common.Sex.Male
                                                                     : src.Sex == SexType.F ? HIPS.ServiceContracts.Common.Sex.Female
                                                                     : src.Sex == SexType.I ? HIPS.ServiceContracts.Common.Sex.IntersexOrIndeterminate
                                                                     : HIPS.ServiceContracts.Common.Sex.NotStatedOrInadequatelyDescribed));

            // Reverse of the structured address map, renaming PostCode to Postcode and Suburb to
            // PlaceName.
            CreateMap<AustralianAddress, HIPS.ServiceContracts.Common.DTO.StructuredAustralianAddress>()
                .ForMember(dest => dest.LevelNumber, opt => opt.MapFrom(src => src.LevelNumber))
                .ForMember(dest => dest.LevelType, opt => opt.MapFrom(src => src.LevelType))
                .ForMember(dest => dest.LotNumber, opt => opt.MapFrom(src => src.LotNumber))
                .ForMember(dest => dest.PostalDeliveryNumber, opt => opt.MapFrom(src => src.PostalDeliveryNumber))
                .ForMember(dest => dest.PostalDeliveryType, opt => opt.MapFrom(src => src.PostalDeliveryType))
                .ForMember(dest => dest.Postcode, opt => opt.MapFrom(src => src.PostCode))
                .ForMember(dest => dest.SiteName, opt => opt.MapFrom(src => src.SiteName))
                .ForMember(dest => dest.State, opt => opt.MapFrom(src => src.State))
                .ForMember(dest => dest.StreetName, opt => opt.MapFrom(src => src.StreetName))
                .ForMember(dest => dest.StreetNumber, opt => opt.MapFrom(src => src.StreetNumber))
                .ForMember(dest => dest.StreetSuffixType, opt => opt.MapFrom(src => src.StreetSuffixType))
                .ForMember(dest => dest.StreetType, opt => opt.MapFrom(src => src.StreetType))
                .ForMember(dest => dest.PlaceName, opt => opt.MapFrom(src => src.Suburb))
                .ForMember(dest => dest.UnitNumber, opt => opt.MapFrom(src => src.UnitNumber))
                .ForMember(dest => dest.UnitType, opt => opt.MapFrom(src => src.UnitType));

            // Reverse of the international address map. CountryCode and CountryName are both
            // derived from the Country enum.
            CreateMap<InternationalAddress, HIPS.ServiceContracts.Common.DTO.InternationalAddress>()
                .ForMember(dest => dest.Postcode, opt => opt.MapFrom(src => src.InternationalPostcode))
                .ForMember(dest => dest.StateProvince, opt => opt.MapFrom(src => src.InternationalStateProvince))
                .ForMember(dest => dest.AddressLine, opt => opt.MapFrom(src => src.InternationalAddressLine))
                .ForMember(dest => dest.CountryCode, opt => opt.MapFrom(src => src.Country.HasValue ? src.Country.ToString().Substring(4) : null))
                .ForMember(dest => dest.CountryName, opt => opt.ResolveUsing(src =>
                    {
                        // Strip the "Item" prefix of src.Country, e.g. Item1234 gives 1234
                        if (!src.Country.HasValue)
                            return null;

                        // Relies on every CountryType name starting with the four-character
                        // prefix, or Substring would fail.
                        string code = src.Country.ToString().Substring(4);
 
                        // Compares codes exactly and is case-sensitive, unlike the name lookup on
                        // the request path, which trims and ignores case.
                        Country country = ListSingleton.Instance.AllCountries.FirstOrDefault(c => c.Code == code);
                        if (country != null)
                            return country.Description;
                        else
                            throw new Exception(string.Format("Country code {0} not found in HIPS Country reference data.", code));
                    }))
                ;


            // Converts a service message to a contract Message and stamps every message with the
            // same fixed origin string.
            CreateMap<ServiceMessageType, HIPS.ServiceContracts.Common.DTO.Message>()
                .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.code))
                .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.reason))
                .ForMember(dest => dest.Origin, opt => opt.UseValue<string>("au.gov.medicareaustralia.hiservice"))
                .ForMember(dest => dest.Level, opt => opt.MapFrom(src => src.severity == SeverityType.E ? MessageLevel.Error
                                                                       : src.severity == SeverityType.Error ? MessageLevel.Error
                                                                       : src.severity == SeverityType.Info ? MessageLevel.Information
                                                                       : src.severity == SeverityType.W ? MessageLevel.Warning
                                                                       : MessageLevel.Undefined));

        }
    }
}
