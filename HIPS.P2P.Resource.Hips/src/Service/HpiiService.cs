/*
 * Looks up provider individual identifiers (HPI-I) through the HIPS HPII proxy on behalf of the
 * current user. Each method maps the user context to UserDetails and builds an identifier or
 * demographic query stamped with the user's AccessingHpio. It calls the proxy and converts the
 * response with EvaluateAndTransform, which decides the ActivityResult status. The first
 * FindByHpii overload retries with fewer given names when the full set does not succeed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using HIPS.CommonSchemas;
using HIPS.HpiiSchemas;
using HIPS.P2P.Common.Exception;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Resource.Hips.Mapping;
using HIPS.P2P.Resource.Hips.Utility;

using Torvirix.VendorLibrary.HI;

using HIPS.Client.Proxy;


namespace HIPS.P2P.Resource.Hips.Service
{
    public class HpiiService : ResourceAccessServiceBase<HpiiProxy>, IDisposable
    {
        public HpiiService(UserBase userContext) : base(userContext)
        {
            this.ClientProxy = new HpiiProxy("HpiiEndPoint");
        }

        public ActivityResult<ProviderIndividualHpii> FindByHpii(ProviderIndividualHpii hpii)
        {
            var userContext = ObjectMapper.Map<UserDetails>(base.UserContext);

            HpiiQueryResponse result = null;

            // Two queries are tried in order: the first with every space-separated given name, the
            // second with only the first one. For GivenNames "Anna Marie", the first sends
            // ["Anna","Marie"] and the second sends ["Anna"]. When GivenNames is null, both send
            // null, so the same query is repeated.
            var queries = new List<HpiiIdentifierQuery>();
            queries.Add(new HpiiIdentifierQuery
            {
                HpioNumber = base.UserContext.AccessingHpio, 
                HpiiNumber = hpii.Value,
                FamilyName = hpii.FamilyName,
                GivenName = hpii.GivenNames == null ? null : hpii.GivenNames.Split(' '),               
            });
            queries.Add(new HpiiIdentifierQuery
            {
                HpioNumber = base.UserContext.AccessingHpio, 
                HpiiNumber = hpii.Value,
                FamilyName = hpii.FamilyName,
                GivenName = hpii.GivenNames == null ? null : hpii.GivenNames.Split(' ').Take(1).ToArray(),
            });

            // The loop stops at the first Success; if neither query succeeds, result holds the
            // second response, which EvaluateAndTransform turns into an Error result.
            foreach(var query in queries)
            {
                result = base.ClientProxy.HpiiValidation(query, userContext);
                if (result.HipsResponse.Status == HIPS.CommonSchemas.HipsResponseIndicator.Success)
                    break;
            }

            return result.EvaluateAndTransform();
        }

        /// <summary>
        /// Sends exactly one query using the supplied names instead of those on hpii; only
        /// hpii.Value is read from it.
        /// </summary>
        public ActivityResult<ProviderIndividualHpii> FindByHpii(string familyName, string givenName, ProviderIndividualHpii hpii)
        {
            var userContext = ObjectMapper.Map<UserDetails>(base.UserContext);

            var query = new HpiiIdentifierQuery
            {
                HpioNumber = base.UserContext.AccessingHpio,                
                FamilyName = familyName,
                GivenName = new string[] { givenName },
                HpiiNumber = hpii.Value
            };

            return base.ClientProxy.HpiiValidation(query, userContext).EvaluateAndTransform();
        }

        /// <summary>
        /// Identifies the provider by registration number instead of HPI-I, sending a single given
        /// name.
        /// </summary>
        public ActivityResult<ProviderIndividualHpii> FindByRegistrationId(string familyName, string givenName, ProviderIndividualIdentifier registrationId)
        {
            var userContext = ObjectMapper.Map<UserDetails>(base.UserContext);

            var query = new HpiiIdentifierQuery
            {
                HpioNumber = base.UserContext.AccessingHpio,
                FamilyName = familyName,
                GivenName = new string[] { givenName },
                RegistrationId = registrationId.Value
            };

            return base.ClientProxy.HpiiValidation(query, userContext).EvaluateAndTransform();
        }

        public ActivityResult<ProviderIndividualHpii> FindByDemographics(
            ReferenceItem sex,
            string familyName, 
            string givenName,
            DateTime? dateOfBirth,
            ProviderLocationAddress address
            )
        {
            var userContext = ObjectMapper.Map<UserDetails>(base.UserContext);

            // Sex and state are parsed from reference codes by ResourceExtensions, and an
            // unrecognised code yields the enum's default value instead of failing. The suburb's
            // DisplayName becomes the suburb and its SubCode is sent as the postcode.
            var query = new HpiiDemographicQuery
            {
                HpioNumber = base.UserContext.AccessingHpio,
                Sex = sex.ToSexType(),
                FamilyName = familyName,
                GivenName = new string[] { givenName },
                DateofBirth = dateOfBirth,
                AustralianAddress = new AustralianAddress
                {
                    StreetName = address.StreetName,
                    Suburb = address.Suburb.DisplayName,
                    State = address.ToStateType(),
                    PostCode = address.Suburb.SubCode
                }
            };

            // Demographic searches go through a different proxy call but share the same response
            // evaluation as the identifier lookups.
            return base.ClientProxy.HpiiDemographicSearch(query, userContext).EvaluateAndTransform();
        }

        #region IDispose
        void IDisposable.Dispose()
        {
            base.Dispose();
        }
        #endregion
    }
}
