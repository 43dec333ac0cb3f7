/*
 * Runs HPI-I searches against the running host through the version 1 and version 2 proxies, each
 * call opening a new proxy through V1 or V2. Version 2 reports failures as a FaultException
 * carrying a ServiceOperationFault or InvalidRequestFault, whose Detail.Type holds the
 * HipsResponseIndicator name; version 1 instead returns a HipsResponse whose Status carries the
 * outcome. The batch tests submit queries, keep the returned batch identifier and pass it to
 * retrieve, and version 2 refuses a second retrieve of the same batch. Version 2 calls carry
 * Facility, built from the hospital code and code system, while version 1 calls carry the HPIO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using HIPS.Client.Proxy;
using HIPS.CommonSchemas;
using HIPS.HpiiSchemas;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Common.Fault;
using HIPS.ServiceContracts.Hpii.DTO;
using HIPS.ServiceContracts.Hpii.Message;
using HIPS.SMD.Tests;
using torvirix.mcaR50.ProviderSearchForProviderIndividual;
using Xunit;
using HospitalIdentifier = HIPS.ServiceContracts.Common.DTO.HospitalIdentifier;

namespace HIPS.AppServer.Tests
{
    /// <summary>
    /// The HPI-I search job through the HPI-I service's proxies (versions 1 and 2) against the running host: a provider
    /// individual of the HI Service stand-in (stubs/Torvirix/Data/providers.xml) found by demographics, by HPI-I or
    /// registration ID, and in a batch submitted and then retrieved; searches the HI Service refuses or cannot match.
    /// </summary>
    [Collection("Backend")]
    public class HpiiJobTests
    {
        /// <summary>
        /// Hpio identifies the organisation in version 1 requests; the HPI-I is the provider the
        /// searches expect to find.
        /// </summary>
        private const string Hpio = "8003621111111111", RajsHpii = "8003612000000267";
        /// <summary>
        /// The date of birth sent in the demographic searches for that provider.
        /// </summary>
        private static readonly DateTime RajsBirth = new DateTime(1965, 8, 15);
        private static readonly HospitalIdentifier Facility = new HospitalIdentifier { HospitalCode = Patients.Hospital, HospitalCodeSystem = Patients.CodeSystem };

        [Fact]
        public void FindsAProviderByDemographicsAndByHpiiButNotWithAnotherFamilyName()
        {
            // The demographic query sends name, birth date, sex and a structured address with
            // state and postcode; a match returns the HPI-I, registration ID and Active status.
            var byDemographics = V2(p => p.HpiiDemographicSearch(new HpiiDemographicSearchRequest
            {
                User = Patients.V2User, Facility = Facility,
                Query = new DemographicQuery { FamilyName = "Patel", GivenNames = "Raj", DateOfBirth = RajsBirth, Sex = Sex.Male, AustralianAddress = new StructuredAustralianAddress { State = AustralianState.VIC, Postcode = "3000" } }
            }));
            Assert.Equal(ResponseStatus.Success, byDemographics.Status);
            Assert.Equal(RajsHpii, byDemographics.Data.HpiiNumber);
            Assert.Equal("MED0000000002", byDemographics.Data.RegistrationId);
            Assert.Equal(HpiiStatus.Active, byDemographics.Data.HpiiStatus);

            // The identifier search sends the HPI-I together with names, and the result echoes the
            // provider's names and state.
            var byHpii = V2(p => p.HpiiIdentifierSearch(new HpiiIdentifierSearchRequest { User = Patients.V2User, Facility = Facility, Query = new IdentifierQuery { HpiiNumber = RajsHpii, FamilyName = "Patel", GivenNames = "Raj" } }));
            Assert.Equal(ResponseStatus.Success, byHpii.Status);
            Assert.Equal("Patel", byHpii.Data.FamilyName);
            Assert.Equal("Raj", byHpii.Data.GivenNames);
            Assert.Equal(AustralianState.VIC, byHpii.Data.AustralianState);

            // The HI Service matches no one: its message comes back in the fault.
            var noMatch = Assert.Throws<FaultException<ServiceOperationFault>>(() => V2(p => p.HpiiIdentifierSearch(new HpiiIdentifierSearchRequest { User = Patients.V2User, Facility = Facility, Query = new IdentifierQuery { HpiiNumber = RajsHpii, FamilyName = "Smith" } })));
            // Detail.Type is compared with the indicator's ToString, so the fault carries the enum
            // name, here HiExternalServiceBusinessError.
            Assert.Equal(HipsResponseIndicator.HiExternalServiceBusinessError.ToString(), noMatch.Detail.Type);
            Assert.Contains("No provider individual was found", noMatch.Detail.Message);
        }

        [Fact]
        public void ValidatesAnHpiiByRegistrationIdInVersion1AndWarnsOfAResolvedOne()
        {
            // In version 1, a registration ID with a family name, and no HPI-I, is enough for
            // validation, and the provider's HPI-I is returned.
            HpiiQueryResponse byRegistration = V1(p => p.HpiiValidation(new HpiiIdentifierQuery { HpioNumber = Hpio, RegistrationId = "NMW0000000003", FamilyName = "Wilson" }, Patients.User));
            Assert.Equal(HipsResponseIndicator.Success, byRegistration.HipsResponse.Status);
            Assert.Equal("8003612000000341", byRegistration.HpiiNumber);

            HpiiQueryResponse resolved = V1(p => p.HpiiValidation(new HpiiIdentifierQuery { HpioNumber = Hpio, HpiiNumber = "8003612000000598", FamilyName = "Martin" }, Patients.User));
            // A resolved HPI-I comes back with the HiWarningSevereError status while the response
            // still holds the number that was searched for.
            Assert.Equal(HipsResponseIndicator.HiWarningSevereError, resolved.HipsResponse.Status);
            Assert.Equal("8003612000000598", resolved.HpiiNumber);

            // Version 1 uses its own types, SexType and StateType, and puts a suburb in the
            // address, where version 2 uses Sex, AustralianState and a postcode.
            HpiiQueryResponse demographic = V1(p => p.HpiiDemographicSearch(new HpiiDemographicQuery
            {
                HpioNumber = Hpio, FamilyName = "Lee", DateofBirth = new DateTime(1958, 10, 10), Sex = SexType.M,
                AustralianAddress = new AustralianAddress { State = StateType.SA, Suburb = "Adelaide" }
            }, Patients.User));
            Assert.Equal(HipsResponseIndicator.Success, demographic.HipsResponse.Status);
            // A deactivated provider still counts as a successful search; the status is reported
            // in HpiiStatus.
            Assert.Equal(HIPS.HpiiSchemas.Enumerators.HpiiStatus.Deactivated, demographic.HpiiStatus);

            // Both identifiers at once: refused before the HI Service is asked.
            HpiiQueryResponse both = V1(p => p.HpiiValidation(new HpiiIdentifierQuery { HpioNumber = Hpio, RegistrationId = "NMW0000000003", HpiiNumber = "8003612000000341", FamilyName = "Wilson" }, Patients.User));
            // Version 1 returns this refusal as Fail in the response status; nothing is thrown.
            Assert.Equal(HipsResponseIndicator.Fail, both.HipsResponse.Status);
        }

        [Fact]
        public void SubmitsABatchOfSearchesAndRetrievesTheirResultsOnce()
        {
            // Each query carries a RequestIdentifier, the key by which its result is picked out
            // after retrieval; identifier and demographic queries share one batch.
            var submitted = V2(p => p.HpiiBatchSubmit(new HpiiBatchSubmitRequest
            {
                User = Patients.V2User, Facility = Facility,
                IdentifierQueries = new List<IdentifierQuery>
                {
                    new IdentifierQuery { RequestIdentifier = "raj", HpiiNumber = RajsHpii, FamilyName = "Patel" },
                    new IdentifierQuery { RequestIdentifier = "nobody", HpiiNumber = RajsHpii, FamilyName = "Nobody" },
                    new IdentifierQuery { RequestIdentifier = "david", RegistrationId = "MED0000000004", FamilyName = "Lee" }
                },
                DemographicQueries = new List<DemographicQuery>
                {
                    new DemographicQuery { RequestIdentifier = "mary", FamilyName = "Jones", GivenNames = "Mary Anne", DateOfBirth = new DateTime(1970, 4, 1), Sex = Sex.Female, AustralianAddress = new StructuredAustralianAddress { State = AustralianState.NSW } }
                }
            }));
            Assert.Equal(ResponseStatus.Success, submitted.Status);
            string batch = submitted.Data.BatchIdentifier;
            // Submission returns only an identifier; the results come from the separate retrieve
            // call.
            Assert.False(string.IsNullOrEmpty(batch));

            // Retrieve is called right after submission, and every result is expected to be there
            // already.
            var retrieved = V2(p => p.HpiiBatchRetrieve(new HpiiBatchRetrieveRequest { User = Patients.V2User, Facility = Facility, BatchIdentifier = batch }));
            Assert.Equal(ResponseStatus.Success, retrieved.Status);
            Assert.Equal(RajsHpii, retrieved.Data.Results.Single(r => r.RequestIdentifier == "raj").HpiiNumber);
            BatchSearchResult mary = retrieved.Data.Results.Single(r => r.RequestIdentifier == "mary");
            Assert.Equal("8003612000000184", mary.HpiiNumber);
            Assert.Equal("Mary Anne", mary.GivenNames);
            // A query that matches no one still yields a result, with a null HPI-I, and the batch
            // as a whole succeeds.
            Assert.Null(retrieved.Data.Results.Single(r => r.RequestIdentifier == "nobody").HpiiNumber);
            // The registration-ID query finds a deactivated provider, reported through HpiiStatus.
            Assert.Equal(HpiiStatus.Deactivated, retrieved.Data.Results.Single(r => r.RequestIdentifier == "david").HpiiStatus);

            // A batch is retrieved once.
            Assert.Throws<FaultException<ServiceOperationFault>>(() => V2(p => p.HpiiBatchRetrieve(new HpiiBatchRetrieveRequest { User = Patients.V2User, Facility = Facility, BatchIdentifier = batch })));
        }

        [Fact]
        public void SubmitsAndRetrievesABatchInVersion1ForAnHpio()
        {
            // Version 1 takes the HPIO on the batch and again on each query inside it.
            HpiiBatchAsyncSubmitResponse submitted = V1(p => p.HpiiBatchSubmit(new HpiiBatchAsyncSubmitRequest
            {
                HpioNumber = Hpio,
                HpiiIdentifierQueries = new List<HpiiIdentifierQuery> { new HpiiIdentifierQuery { HpioNumber = Hpio, RequestIdentifier = "raj", HpiiNumber = RajsHpii, FamilyName = "Patel" } }
            }, Patients.User));
            Assert.Equal(HipsResponseIndicator.Success, submitted.HipsResponse.Status);

            // The batch identifier from the submit response is the only link to the results.
            HpiiBatchAsyncRetrieveResponse retrieved = V1(p => p.HpiiBatchRetrieve(new HpiiBatchAsyncRetrieveRequest { HpioNumber = Hpio, BatchIdentifier = submitted.BatchIdentifier }, Patients.User));
            Assert.Equal(HipsResponseIndicator.Success, retrieved.HipsResponse.Status);
            Assert.Equal(RajsHpii, retrieved.HpiiBatchQueryResponses.Single().HpiiQueryResponse.HpiiNumber);

            // A batch without queries, and one for an organisation HIPS does not have, are refused.
            Assert.NotEqual(HipsResponseIndicator.Success, V1(p => p.HpiiBatchSubmit(new HpiiBatchAsyncSubmitRequest { HpioNumber = Hpio }, Patients.User)).HipsResponse.Status);
            // The unknown HPIO is reported as InvalidHospital in the response status, even though
            // the batch identifier is the one just returned.
            Assert.Equal(HipsResponseIndicator.InvalidHospital, V1(p => p.HpiiBatchRetrieve(new HpiiBatchAsyncRetrieveRequest { HpioNumber = "8003629999999999", BatchIdentifier = submitted.BatchIdentifier }, Patients.User)).HipsResponse.Status);
        }

        [Fact]
        public void RefusesSearchesThatLackWhatTheContractOrTheSearchRequires()
        {
            // No facility: the request is invalid.
            Assert.Throws<FaultException<InvalidRequestFault>>(() => V2(p => p.HpiiIdentifierSearch(new HpiiIdentifierSearchRequest { User = Patients.V2User, Query = new IdentifierQuery { HpiiNumber = RajsHpii, FamilyName = "Patel" } })));

            // No address: the search is refused before the HI Service is asked.
            var noAddress = Assert.Throws<FaultException<ServiceOperationFault>>(() => V2(p => p.HpiiDemographicSearch(new HpiiDemographicSearchRequest
            {
                User = Patients.V2User, Facility = Facility, Query = new DemographicQuery { FamilyName = "Patel", DateOfBirth = RajsBirth, Sex = Sex.Male }
            })));
            // The type is Fail, not the HiExternalServiceBusinessError of the no-match case above.
            Assert.Equal(HipsResponseIndicator.Fail.ToString(), noAddress.Detail.Type);

            // A facility HIPS does not have.
            var unknown = Assert.Throws<FaultException<ServiceOperationFault>>(() => V2(p => p.HpiiIdentifierSearch(new HpiiIdentifierSearchRequest
            {
                User = Patients.V2User, Facility = new HospitalIdentifier { HospitalCode = "XYZ", HospitalCodeSystem = Patients.CodeSystem }, Query = new IdentifierQuery { HpiiNumber = RajsHpii, FamilyName = "Patel" }
            })));
            // An unknown hospital code gives a ServiceOperationFault typed InvalidHospital,
            // whereas the missing facility above gave an InvalidRequestFault.
            Assert.Equal(HipsResponseIndicator.InvalidHospital.ToString(), unknown.Detail.Type);
        }

        /// <summary>
        /// Opens a new proxy on the Hpii endpoint for each call.
        /// </summary>
        private static T V1<T>(Func<HpiiProxy, T> call)
        {
            return Backend.Call(new HpiiProxy("Hpii"), call);
        }

        /// <summary>
        /// Opens a new proxy on the HpiiV2 endpoint for each call.
        /// </summary>
        private static T V2<T>(Func<HpiiV2Proxy, T> call)
        {
            return Backend.Call(new HpiiV2Proxy("HpiiV2"), call);
        }
    }
}
