/*
 * Exercises the local provider register of the HPI-I service against the running host. Each test
 * goes through the helpers at the bottom, which build a version 2 request for the fixed Hospital
 * as Patients.V2User and send it through Call, which hands a new HpiiV2Proxy to Backend.Call. The
 * first test takes one provider through add, edit with an HPI-I, identifier add and replace, and
 * deactivation, reading the stored record back through Find after each step. The second checks the
 * faults raised for a rejected HPI-I, an unknown provider or hospital, and an incomplete request.
 * Both tests use KatesHpii, so the first must release it at the end.
 */
using System;
using System.Linq;
using System.ServiceModel;
using HIPS.Client.Proxy;
using HIPS.CommonSchemas;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Common.Fault;
using HIPS.ServiceContracts.Hpii.DTO;
using HIPS.ServiceContracts.Hpii.Message;
using HIPS.SMD.Tests;
using Xunit;
using HospitalIdentifier = HIPS.ServiceContracts.Common.DTO.HospitalIdentifier;

namespace HIPS.AppServer.Tests
{
    /// <summary>
    /// The local provider register job through the HPI-I service's proxy (version 2) against the running host: a
    /// hospital's providers listed, added and edited with an HPI-I the HI Service stand-in validates
    /// (stubs/Torvirix/Data/providers.xml), the identifiers the hospital's systems know a provider by added and
    /// replaced, and a provider deactivated.
    /// </summary>
    [Collection("Backend")]
    public class HpiiLocalProviderJobTests
    {
        /// <summary>
        /// The one HPI-I both tests send. The first test sends it with the family and given names
        /// it added the provider under and expects it to validate, and the second sends it with
        /// another family name and expects a fault.
        /// </summary>
        private const string KatesHpii = "8003612000000341";
        /// <summary>
        /// Every request in this class names this hospital, built from the same code and code
        /// system as the Patients helpers, so the providers added here are the ones Providers
        /// lists.
        /// </summary>
        private static readonly HospitalIdentifier Hospital = new HospitalIdentifier { HospitalCode = Patients.Hospital, HospitalCodeSystem = Patients.CodeSystem };

        [Fact]
        public void AddsEditsIdentifiesAndDeactivatesALocalProviderButNotASecondHolderOfItsHpii()
        {
            // Two fresh provider codes: code goes through every step, and other is used only to
            // try a second holder of the same HPI-I and must never show up in the list.
            string code = Patients.Unique("P"), other = Patients.Unique("P");
            // The finally block runs even when an assertion fails partway through, so KatesHpii is
            // taken off code whichever step stopped the test.
            try
            {
                // The first add has no HPI-I, so the provider is stored active with a null Hpii.
                Assert.Equal(ResponseStatus.Success, AddEdit(code, null, "Wilson", "Kate").Status);
                LocalProvider added = Find(code);
                Assert.Equal("Wilson", added.FamilyName);
                Assert.Null(added.Hpii);
                Assert.True(added.Active);

                // The edit gives the HPI-I, which the HI Service validates.
                Assert.Equal(ResponseStatus.Success, AddEdit(code, KatesHpii, "Wilson", "Kate", "Dr").Status);
                // The same code with an HPI-I and a title edits the existing record rather than
                // adding one, which Single in Find would otherwise reject.
                LocalProvider edited = Find(code);
                Assert.Equal(KatesHpii, edited.Hpii);
                Assert.Equal(HpiiStatus.Active, edited.HpiiStatus);
                Assert.Equal("Dr", edited.Title);

                // Another provider with the same HPI-I is not added.
                AddEditLocalProviderResponse second = AddEdit(other, KatesHpii, "Wilson", "Kate");
                // The duplicate is refused as a Fail response carrying exactly one warning
                // message, not as a fault, and nothing is stored under the other code.
                Assert.Equal(ResponseStatus.Fail, second.Status);
                Assert.Equal(MessageLevel.Warning, second.Messages.Single().Level);
                Assert.Null(Providers().SingleOrDefault(p => p.LocalProviderCode == other));

                // Two calls without Replace, each giving only one of the identifiers, end up in a
                // single LocalProviderIdentifier that holds both, as the Single below requires.
                Assert.Equal(ResponseStatus.Success, Identify(code, "PAS1", null, false).Status);
                Assert.Equal(ResponseStatus.Success, Identify(code, null, "CIS1", false).Status);
                LocalProviderIdentifier identifiers = Find(code).LocalProviderIdentifiers.Single();
                Assert.Equal("PAS1", identifiers.PasProviderIdentifier);
                Assert.Equal("CIS1", identifiers.CisProviderIdentifier);
                // Changing the PAS identifier without Replace raises a ServiceOperationFault,
                // while the same change with Replace is accepted and overwrites it.
                Assert.Throws<FaultException<ServiceOperationFault>>(() => Identify(code, "PAS2", null, false));
                Assert.Equal(ResponseStatus.Success, Identify(code, "PAS2", "CIS2", true).Status);
                Assert.Equal("PAS2", Find(code).LocalProviderIdentifiers.Single().PasProviderIdentifier);

                // A deactivation dated yesterday keeps the provider in the list but marks it
                // inactive.
                Assert.Equal(ResponseStatus.Success, Deactivate(code, DateTime.Today.AddDays(-1)).Status);
                Assert.False(Find(code).Active);
            }
            finally
            {
                // The HPI-I is freed for the next run of the tests on the same data store.
                AddEdit(code, null, "Wilson", "Kate");
            }
        }

        [Fact]
        public void RefusesAnHpiiTheHiServiceDoesNotKnowAndAProviderOfAnotherHospital()
        {
            string code = Patients.Unique("P");

            // The fault's Detail.Type carries the name of HiExternalServiceBusinessError, so the
            // refusal is reported as the HI Service's business error for this HPI-I under another
            // family name.
            var unknownHpii = Assert.Throws<FaultException<ServiceOperationFault>>(() => AddEdit(code, KatesHpii, "Smith", "Kate"));
            Assert.Equal(HipsResponseIndicator.HiExternalServiceBusinessError.ToString(), unknownHpii.Detail.Type);

            // A fresh code that no provider holds cannot be deactivated and raises a fault rather
            // than returning Fail.
            Assert.Throws<FaultException<ServiceOperationFault>>(() => Deactivate(Patients.Unique("P"), DateTime.Today));
            // Listing for the hospital code XYZ, which these tests use as unknown, faults instead
            // of returning an empty list.
            Assert.Throws<FaultException<ServiceOperationFault>>(() => Call(p => p.ListLocalProviders(new ListLocalProviderRequest { User = Patients.V2User, HospitalIdentifier = new HospitalIdentifier { HospitalCode = "XYZ", HospitalCodeSystem = Patients.CodeSystem } })));
            // A request that gives only the provider code, with no names, is refused with an
            // InvalidRequestFault.
            Assert.Throws<FaultException<InvalidRequestFault>>(() => Call(p => p.AddEditLocalProvider(new AddEditLocalProviderRequest { User = Patients.V2User, HospitalIdentifier = Hospital, LocalProviderCode = code })));
        }

        /// <summary>
        /// Add and edit share one operation keyed by LocalProviderCode, so a repeated code edits. A
        /// null hpii or title is passed through as is.
        /// </summary>
        private static AddEditLocalProviderResponse AddEdit(string code, string hpii, string familyName, string givenNames, string title = null)
        {
            return Call(p => p.AddEditLocalProvider(new AddEditLocalProviderRequest { User = Patients.V2User, HospitalIdentifier = Hospital, LocalProviderCode = code, Hpii = hpii, FamilyName = familyName, GivenNames = givenNames, Title = title }));
        }

        /// <summary>
        /// Sets the hospital through separate code fields rather than through Hospital. The replace
        /// argument decides whether an existing identifier may be overwritten.
        /// </summary>
        private static AddReplaceLocalProviderIdentifierResponse Identify(string code, string pas, string cis, bool replace)
        {
            var identifier = new LocalProviderIdentifier { LocalProviderCode = code, HospitalCode = Patients.Hospital, HospitalCodeSystem = Patients.CodeSystem, PasProviderIdentifier = pas, CisProviderIdentifier = cis };
            return Call(p => p.AddReplaceLocalProviderIdentifier(new AddReplaceLocalProviderIdentifierRequest { User = Patients.V2User, LocalProviderIdentifier = identifier, Replace = replace }));
        }

        /// <summary>
        /// The date argument becomes the DeactivatedDate of the request.
        /// </summary>
        private static DeactivateLocalProviderResponse Deactivate(string code, DateTime date)
        {
            return Call(p => p.DeactivateLocalProvider(new DeactivateLocalProviderRequest { User = Patients.V2User, HospitalIdentifier = Hospital, LocalProviderCode = code, DeactivatedDate = date }));
        }

        /// <summary>
        /// Asserts that the list call succeeded before returning Data, so a listing failure stops
        /// the test here rather than surfacing as a missing provider.
        /// </summary>
        private static System.Collections.Generic.List<LocalProvider> Providers()
        {
            ListLocalProviderResponse list = Call(p => p.ListLocalProviders(new ListLocalProviderRequest { User = Patients.V2User, HospitalIdentifier = Hospital }));
            Assert.Equal(ResponseStatus.Success, list.Status);
            return list.Data;
        }

        /// <summary>
        /// Single throws when the code is missing or listed twice, so a failed add or a duplicate
        /// shows up at this point.
        /// </summary>
        private static LocalProvider Find(string code)
        {
            return Providers().Single(p => p.LocalProviderCode == code);
        }

        /// <summary>
        /// Each call builds a new proxy from the HpiiV2 endpoint configuration and lets
        /// Backend.Call run the delegate against it.
        /// </summary>
        private static T Call<T>(Func<HpiiV2Proxy, T> call)
        {
            return Backend.Call(new HpiiV2Proxy("HpiiV2"), call);
        }
    }
}
