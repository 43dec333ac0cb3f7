/*
 * Defines AutoMapper maps that turn the contract's interaction-record lookup response into an
 * ActivityResult holding a list of InteractionRecord, with the service messages and a status from
 * LookupProfile.MapStatus. Each record's string fields feed the string-to-type maps at the end of
 * Configure, so the maps depend on each other. The certificate is resolved by
 * MapCertificateReference, which may query a directory over the network during mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Model;
using C = HIPS.P2P.Resource.Neps.Contract;
using Delegate = HIPS.P2P.Common.Model.Delegate;

namespace HIPS.P2P.Resource.Neps.Mapping.Profiles
{
    internal class GetInteractionRecordsProfile : Profile
    {
        /// <summary>
        /// Returns the runtime class name, so a subclass would report its own name.
        /// </summary>
        public override string ProfileName
        {
            get { return this.GetType().Name; }
        }
        protected override void Configure()
        {
            base.CreateMap<C.serviceMessages, ActivityResult<List<InteractionRecord>>>()
                .ForMember(dest => dest.Messages, opt =>  opt.MapFrom<C.ServiceMessageType[]>(src => src.serviceMessage))
                .ForMember(dest => dest.Status, opt => opt.MapFrom<ActivityStatus>(src => LookupProfile.MapStatus(src)));

            // Result comes from elsRecords, and each element goes through the
            // interactionTypeExtended map below.
            base.CreateMap<C.Lookup.GetInteractionRecordsforProviderOrganisationResponse, ActivityResult<List<InteractionRecord>>>()
                .ForMember(dest => dest.Messages, opt => opt.MapFrom<C.ServiceMessageType[]>(src => src.serviceMessages.serviceMessage))
                .ForMember(dest => dest.Result, opt => opt.MapFrom<C.Lookup.interactionTypeExtended[]>(src => src.elsRecords))
                .ForMember(dest => dest.Status, opt => opt.MapFrom<ActivityStatus>(src => LookupProfile.MapStatus(src.serviceMessages)));

            // Delegate and ServiceEndpointUri both read serviceEndpoint; the string-typed members
            // resolve through the string-to-type maps further down.
            base.CreateMap<C.Lookup.interactionTypeExtended, InteractionRecord>()
                .ForMember(dest => dest.Certificate, opt => opt.MapFrom<object>(src => MapCertificateReference(src.certRef)))
                .ForMember(dest => dest.Delegate, opt => opt.MapFrom<string>(src => src.serviceEndpoint))
                .ForMember(dest => dest.PayloadScheme, opt => opt.MapFrom<string>(src => src.payloadScheme))
                .ForMember(dest => dest.ProviderOrganisation, opt => opt.MapFrom<string>(src => src.target))
                .ForMember(dest => dest.ServiceEndpointUri, opt => opt.MapFrom<string>(src => src.serviceEndpoint))
                .ForMember(dest => dest.ServiceInterface, opt => opt.MapFrom<string>(src => src.serviceInterface));
            
            // Prefers the first payload or keyenc reference of PEM type, and otherwise falls back
            // to the first reference's value of any kind; an empty array gives null.
            base.CreateMap<C.Lookup.ElsCertRefType[], String>()
                .ConstructUsing(src => 
                    src.Where(certRef => (certRef.useQualifier == "http://ns.electronichealth.net.au/smd/qcr/use/payload/2010" || certRef.useQualifier == "http://ns.electronichealth.net.au/smd/qcr/use/payload/keyenc/2010") && certRef.qualifiedCertRef.type == "http://ns.electronichealth.net.au/qcr/type/pem/2010").Select(certRef => certRef.qualifiedCertRef.value).FirstOrDefault()
                    ?? src.Select(certRef => certRef.qualifiedCertRef.value).FirstOrDefault());

            base.CreateMap<string, Delegate>()
                .ForMember(dest => dest.QualifiedIdentifier, opt => opt.MapFrom<string>(src => src));

            base.CreateMap<string, PayloadScheme>()
                .ForMember(dest => dest.QualifiedIdentifier, opt => opt.MapFrom<string>(src => src));

            // Wraps the single target string in a one-element array, which the
            // string-to-ProviderOrganisationIdentifier map then converts.
            base.CreateMap<string, ProviderOrganisation>()
                .ForMember(dest => dest.ProviderOrganisationIdentifiers, opt => opt.MapFrom<string[]>(src => new[] { src }));

            base.CreateMap<string, ProviderOrganisationIdentifier>()
                .ForMember(dest => dest.Value, opt => opt.MapFrom<string>(src => src))
                .ForMember(dest => dest.ProviderIdentifierType, opt => opt.UseValue(new ProviderIdentifierType
                {
                    Code = "HPI-O",
                    Description = "HPI-O"
                }));

            base.CreateMap<string, ServiceInterface>()
                .ForMember(dest => dest.QualifiedIdentifier, opt => opt.MapFrom<string>(src => src));
        }

        /// <summary>
        /// Checks PEM, then HTTP, then LDAP references, each limited to the payload or keyenc use
        /// qualifiers, and returns the first match. Returns an empty string when none matches.
        /// </summary>
        private Object MapCertificateReference(C.Lookup.ElsCertRefType[] certificateReferences)
        {
            // Holds the partial result, so the catch block can append an error to whatever was
            // built before the failure.
            String certString = "";
            try
            {
                // A PEM reference's value is returned as it stands.
                C.Lookup.ElsCertRefType certref = certificateReferences.FirstOrDefault(certRef => (certRef.useQualifier == "http://ns.electronichealth.net.au/smd/qcr/use/payload/2010" || certRef.useQualifier == "http://ns.electronichealth.net.au/smd/qcr/use/payload/keyenc/2010") && certRef.qualifiedCertRef.type == "http://ns.electronichealth.net.au/qcr/type/pem/2010");

                if (certref != null)
                {
                    return certref.qualifiedCertRef.value;
                }
                
                // maybe we have HTTP
                C.Lookup.ElsCertRefType certref2 = certificateReferences.FirstOrDefault(certRef => (certRef.useQualifier == "http://ns.electronichealth.net.au/smd/qcr/use/payload/2010" || certRef.useQualifier == "http://ns.electronichealth.net.au/smd/qcr/use/payload/keyenc/2010") && certRef.qualifiedCertRef.type == "http://ns.electronichealth.net.au/qcr/type/http/2010");

                // An HTTP reference yields a label such as "HTTP [value]", not the certificate
                // itself.
                if (certref2 != null)
                {
                    String val = certref2.qualifiedCertRef.value;
                    certString = string.Format("HTTP [{0}]", val);
                    return certString;
                }

                //maybe we have LDAP
                C.Lookup.ElsCertRefType certref3 = certificateReferences.FirstOrDefault(certRef => (certRef.useQualifier == "http://ns.electronichealth.net.au/smd/qcr/use/payload/2010" || certRef.useQualifier == "http://ns.electronichealth.net.au/smd/qcr/use/payload/keyenc/2010") && certRef.qualifiedCertRef.type == "http://ns.electronichealth.net.au/qcr/type/ldap/2010");

                // An LDAP reference yields "LDAP [value]" unless the host check below lets the
                // certificate be fetched.
                if (certref3 != null)
                {
                    String val = certref3.qualifiedCertRef.value;
                    certString = string.Format("LDAP [{0}]", val);
                    // Throws UriFormatException on a value that is not an absolute URI; the catch
                    // then returns "LDAP [value] message".
                    Uri u = new Uri(val);
                    if (u.Scheme == "ldaps" && u.Host == "provider.healthlink.net")
                    {
                        // Rewrites the scheme into the ADSI path form that DirectoryEntry expects.
                        val = val.Replace("ldaps://", "LDAP://");
                        val = val.Substring(0, val.IndexOf("?"));
                        // Binds anonymously over SSL.
                        System.DirectoryServices.DirectorySearcher directorySearcher = new System.DirectoryServices.DirectorySearcher(new System.DirectoryServices.DirectoryEntry(val) {AuthenticationType = System.DirectoryServices.AuthenticationTypes.Anonymous | System.DirectoryServices.AuthenticationTypes.SecureSocketsLayer});
                        System.DirectoryServices.SearchResult findOne = directorySearcher.FindOne();
                        // If FindOne returns null, this throws NullReferenceException, which the
                        // catch handles.
                        System.DirectoryServices.ResultPropertyValueCollection property = findOne.Properties["signaturecertificate;binary"];
                        // Base64-encodes the first binary value between PEM markers with no line
                        // breaks.
                        certString = string.Format("-----BEGIN CERTIFICATE-----{0}-----END CERTIFICATE-----", Convert.ToBase64String(property[0] as byte[]));
                    }
                }

            }
            catch (System.Exception ex)
            {
                // With nothing built yet, the result is a leading space followed by the message. A
                // null input array also ends up here, from FirstOrDefault.
                certString = string.Format("{0} {1}", certString, ex.Message);
            }
            return certString;
        }
    }
}
