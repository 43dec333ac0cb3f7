/*
 * Converts data-store address records into the vendor CDA address model, going through the
 * intermediate CDA schema address. Text fields in the store, such as the address type description
 * and the state code, become intermediate enums, and those enums are then translated into the
 * vendor's own enums. When the vendor address is built, the country name decides whether the
 * Australian or the international sub-address is filled, and each sub-address has its own map. The
 * last map chains the first two, so a store address can be turned into a vendor address with a
 * single map call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using HIPS.CommonSchemas.Cda;
using Torvirix.VendorLibrary.Common;
using Torvirix.VendorLibrary.CDA.SCSModel.Common;

namespace HIPS.CommonBusinessLogic.Mapping.Profiles
{
    /// <summary>
    /// A <see cref="Profile"/> for mapping <see cref="HIPS.CommonSchemas.Cda.Address"/> data.
    /// </summary>
    internal class AddressProfile : Profile
    {
        /// <summary>
        /// Configures the profile.
        /// </summary>
        protected override void Configure()
        {
            // Maps a store address onto the intermediate schema address. Members that are not
            // configured here are left to AutoMapper's matching by name.
            CreateMap<PcehrDataStore.Schemas.Schemas.Address, CommonSchemas.Cda.Address>()
                .ForMember(
                    dest => dest.AddressPurpose,
                    opt =>
                    {
                        opt.ResolveUsing(src =>
                        {
                            // Matching is exact and case-sensitive, so "home" or a null
                            // description falls through to the default case. Both "Home" and
                            // "Residential" give Residential.
                            switch (src.AddressTypeDescription)
                            {
                                case "Home":
                                    return AddressPurpose.Residential;
                                case "Business":
                                    return AddressPurpose.Business;
                                case "Temporary":
                                    return AddressPurpose.Temporary;
                                case "Mailing":
                                    return AddressPurpose.Mailing;
                                case "Financial":
                                    return AddressPurpose.Financial;
                                case "Residential":
                                    return AddressPurpose.Residential;
                                default:
                                    // Any unrecognised description becomes Financial. The vendor
                                    // map below turns Financial into the vendor Default, so a
                                    // description such as "Other" ends up as Default in the CDA
                                    // address.
                                    return AddressPurpose.Financial;
                            }
                        });
                    })
                .ForMember(
                    dest => dest.AustralianState,
                    opt =>
                    {
                        opt.ResolveUsing(src =>
                        {
                            // Only these eight upper-case codes are recognised. A code such as
                            // "Qld", a null code or an overseas region code yields
                            // AustralianState.Default.
                            switch (src.AustralianStateCode)
                            {
                                case "ACT":
                                    return AustralianState.Australian_Capital_Territory;
                                case "NSW":
                                    return AustralianState.New_South_Wales;
                                case "NT":
                                    return AustralianState.Northern_Territory;
                                case "QLD":
                                    return AustralianState.Queensland;
                                case "SA":
                                    return AustralianState.South_Australia;
                                case "TAS":
                                    return AustralianState.Tasmania;
                                case "VIC":
                                    return AustralianState.Victoria;
                                case "WA":
                                    return AustralianState.Western_Australia;
                                default:
                                    return AustralianState.Default;
                            }
                        });
                    })
                .ForMember(
                    dest => dest.Postcode,
                    opt => { opt.MapFrom(src => src.PostCode); });

            // The destination is an interface, so AutoMapper cannot create it itself and
            // ConstructUsing takes the instance from the vendor CreateAddress factory. Exactly one
            // of AustralianAddress and InternationalAddress receives the source. A null
            // CountryName, or "Australia" in any letter case, selects the Australian sub-address,
            // and any other name selects the international one. This comparison does not trim the
            // name, whereas the country lookup further down does.
            CreateMap<CommonSchemas.Cda.Address, Torvirix.VendorLibrary.CDA.IAddress>()
                    .ConstructUsing(ctx => Torvirix.VendorLibrary.CDA.Common.BaseCDAModel.CreateAddress())
                .ForMember(
                    dest => dest.AddressPurpose,
                    opt =>
                    {
                        opt.ResolveUsing(src =>
                        {
                            // Financial and any unlisted purpose both become the vendor Default.
                            // Only Business, Mailing, Residential and Temporary keep a specific
                            // vendor purpose.
                            switch (src.AddressPurpose)
                            {
                                case AddressPurpose.Business:
                                    return Torvirix.VendorLibrary.CDA.Common.Enums.AddressPurpose.Business;
                                case AddressPurpose.Mailing:
                                    return Torvirix.VendorLibrary.CDA.Common.Enums.AddressPurpose.Mailing;
                                case AddressPurpose.Residential:
                                    return Torvirix.VendorLibrary.CDA.Common.Enums.AddressPurpose.Residential;
                                case AddressPurpose.Temporary:
                                    return Torvirix.VendorLibrary.CDA.Common.Enums.AddressPurpose.Temporary;
                                case AddressPurpose.Financial:
                                    return Torvirix.VendorLibrary.CDA.Common.Enums.AddressPurpose.Default;
                                default:
                                    return Torvirix.VendorLibrary.CDA.Common.Enums.AddressPurpose.Default;
                            }
                        });
                    })
                .ForMember(
                    dest => dest.AustralianAddress,
                    opt => opt.MapFrom(
                                src =>
                                src.CountryName == null || string.Equals(src.CountryName, "Australia",
                                StringComparison.CurrentCultureIgnoreCase) ? src : null))
                .ForMember(
                    dest => dest.InternationalAddress,
                    opt => opt.MapFrom(
                                    src =>
                                    src.CountryName != null && !string.Equals(src.CountryName, "Australia",
                                    StringComparison.CurrentCultureIgnoreCase) ? src : null));

            // Fills the Australian sub-address: PlaceName becomes SuburbTownLocality. For the
            // unstructured lines, AddressLine1 comes before AddressLine2 and null or empty lines
            // are dropped. For example, "Unit 2" followed by null gives one line, while a line of
            // only spaces is kept.
            CreateMap<CommonSchemas.Cda.Address, AustralianAddress>()
                .ForMember(
                    dest => dest.SuburbTownLocality,
                    opt => opt.MapFrom(src => src.PlaceName))
                .ForMember(
                    dest => dest.PostCode,
                    opt => opt.MapFrom(src => src.Postcode))
                .ForMember(
                    dest => dest.State,
                    opt =>
                    {
                        opt.ResolveUsing(src =>
                        {
                            // An intermediate Default state, for example one produced by an
                            // unrecognised store code, stays Default in the vendor enum.
                            switch (src.AustralianState)
                            {
                                case AustralianState.Australian_Capital_Territory:
                                    return Torvirix.VendorLibrary.CDA.Common.Enums.AustralianState.Australian_Capital_Territory;
                                case AustralianState.New_South_Wales:
                                    return Torvirix.VendorLibrary.CDA.Common.Enums.AustralianState.New_South_Wales;
                                case AustralianState.Northern_Territory:
                                    return Torvirix.VendorLibrary.CDA.Common.Enums.AustralianState.Northern_Territory;
                                case AustralianState.Queensland:
                                    return Torvirix.VendorLibrary.CDA.Common.Enums.AustralianState.Queensland;
                                case AustralianState.South_Australia:
                                    return Torvirix.VendorLibrary.CDA.Common.Enums.AustralianState.South_Australia;
                                case AustralianState.Tasmania:
                                    return Torvirix.VendorLibrary.CDA.Common.Enums.AustralianState.Tasmania;
                                case AustralianState.Victoria:
                                    return Torvirix.VendorLibrary.CDA.Common.Enums.AustralianState.Victoria;
                                case AustralianState.Western_Australia:
                                    return Torvirix.VendorLibrary.CDA.Common.Enums.AustralianState.Western_Australia;
                                default:
                                    return Torvirix.VendorLibrary.CDA.Common.Enums.AustralianState.Default;
                            }
                        });
                    })
                .ForMember(
                    dest => dest.UnstructuredAddressLines,
                    opt => opt.MapFrom(src => (new List<string> { src.AddressLine1, src.AddressLine2 }).Where(a => !string.IsNullOrEmpty(a))));

            // Fills the international sub-address. InternationalStateCode goes into StateProvince,
            // and the address lines follow the same rule as the Australian map: AddressLine1
            // before AddressLine2, with null or empty lines dropped. The IAddress map hands the
            // source here only when CountryName is non-null and not Australia.
            CreateMap<CommonSchemas.Cda.Address, InternationalAddress>()
                .ForMember(
                    dest => dest.Country,
                    opt =>
                    {
                        opt.ResolveUsing(src =>
                        {
                            // Walks every vendor Country value and compares its Name attribute,
                            // read through GetAttributeValue, with the trimmed CountryName. The
                            // comparison ignores case under the current culture, and the first
                            // value that matches is returned.
                            foreach (Torvirix.VendorLibrary.CDA.Common.Enums.Country country in Enum.GetValues(typeof(Torvirix.VendorLibrary.CDA.Common.Enums.Country)))
                            {
                                if (string.Equals(country.GetAttributeValue((Torvirix.VendorLibrary.CDA.Common.NameAttribute m) => m.Name), src.CountryName.Trim(), StringComparison.CurrentCultureIgnoreCase))
                                    return country;
                            }
                            // Reached when no Name attribute matches, for example for a misspelt
                            // country name, so the country is left as Default.
                            return Torvirix.VendorLibrary.CDA.Common.Enums.Country.Default;
                        });
                    })
                .ForMember(
                    dest => dest.PostCode,
                    opt => opt.MapFrom(src => src.Postcode))
                .ForMember(
                    dest => dest.StateProvince,
                    opt => opt.MapFrom(src => src.InternationalStateCode))
                .ForMember(
                    dest => dest.AddressLine,
                    opt => opt.MapFrom(src => (new List<string> { src.AddressLine1, src.AddressLine2 }).Where(a => !string.IsNullOrEmpty(a))));

            // ConvertUsing replaces member-by-member mapping for this pair. The store address is
            // first mapped to the intermediate address, and that result is then mapped to the
            // vendor interface, so both maps above apply in that order.
            CreateMap<HIPS.PcehrDataStore.Schemas.Schemas.Address, Torvirix.VendorLibrary.CDA.IAddress>().ConvertUsing(src => ObjectMapper.Map<Torvirix.VendorLibrary.CDA.IAddress>(ObjectMapper.Map<CommonSchemas.Cda.Address>(src)));
        }
    }
}
