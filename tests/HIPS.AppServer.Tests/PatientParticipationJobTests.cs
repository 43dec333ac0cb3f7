/*
 * Admits patients through the HL7 loader and asks the PCEHR service about them. Version 1, through
 * PCEHRProxy, answers whether a record is advertised and refreshes participation, reporting
 * failure in the response. Version 2, through PcehrV2Proxy, answers local advertisement together
 * with whether access needs a code, and refreshes participation with a fault for an unknown
 * patient or facility. Which patient has an advertised record and which needs a code follows from
 * the data behind Patients.Ingrid, Patients.Peter and Patients.Aroha, so the tests rely on each
 * keeping that role.
 */
using System;
using System.ServiceModel;
using HIPS.Client.Proxy;
using HIPS.CommonSchemas;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Common.Fault;
using HIPS.ServiceContracts.Pcehr.Message;
using HIPS.SMD.Tests;
using Xunit;
using ForceRefreshOption = HIPS.ServiceContracts.Common.ForceRefreshOption;
using HospitalIdentifier = HIPS.ServiceContracts.Common.DTO.HospitalIdentifier;

namespace HIPS.AppServer.Tests
{
    /// <summary>
    /// The PCEHR participation job through the PCEHR service's proxies (versions 1 and 2) against the running host, for
    /// patients loaded through the HL7 database loader: whether the PCEHR stand-in (stubs/Torvirix/Data/pcehr.xml)
    /// advertises the patient's record and whether access needs a code, and the patient's participation status as the
    /// hospital knows it, refreshed from the PCEHR when asked.
    /// </summary>
    [Collection("Backend")]
    public class PatientParticipationJobTests
    {
        [Fact]
        public void TellsWhetherAPatientsPcehrIsAdvertisedButNotForAnotherDateOfBirth()
        {
            string mrn = Patients.Admit(Patients.Ingrid);

            // The date of birth is sent along with the MRN, and it must match the admitted
            // patient's for the check to succeed.
            HIPS.PcehrSchemas.DoesPcehrExistResponse advertised = Backend.Call(new PCEHRProxy("PCEHR"), p => p.IsPcehrAdvertised(Patients.Mrn(mrn), Patients.Ingrid.DateOfBirth, Patients.User));
            Assert.Equal(HipsResponseIndicator.Success, advertised.HipsResponse.Status);
            Assert.True(advertised.PcehrExists);

            // A date of birth one day off fails validation, giving ValidationFailed and a null
            // PcehrExists, so no answer is given rather than false.
            HIPS.PcehrSchemas.DoesPcehrExistResponse mismatch = Backend.Call(new PCEHRProxy("PCEHR"), p => p.IsPcehrAdvertised(Patients.Mrn(mrn), Patients.Ingrid.DateOfBirth.AddDays(1), Patients.User));
            Assert.Equal(HipsResponseIndicator.ValidationFailed, mismatch.HipsResponse.Status);
            Assert.Null(mismatch.PcehrExists);
        }

        [Fact]
        public void TellsALocalPatientWhetherAccessToTheAdvertisedPcehrNeedsACode()
        {
            // Patients.Ingrid's record can be opened without a code, while Patients.Peter's below
            // needs one.
            IsPcehrAdvertisedLocalResponse withoutCode = AdvertisedLocal(Patients.Admit(Patients.Ingrid));
            Assert.Equal(ResponseStatus.Success, withoutCode.Status);
            Assert.True(withoutCode.Data.PcehrExists);
            Assert.Equal(AccessCodeRequired.WithoutCode, withoutCode.Data.AccessCodeRequired);

            IsPcehrAdvertisedLocalResponse withCode = AdvertisedLocal(Patients.Admit(Patients.Peter));
            Assert.True(withCode.Data.PcehrExists);
            Assert.Equal(AccessCodeRequired.WithCode, withCode.Data.AccessCodeRequired);

            // An MRN that was never admitted raises ItemNotFoundFault rather than answering that
            // no record exists.
            Assert.Throws<FaultException<ItemNotFoundFault>>(() => AdvertisedLocal(Patients.Unique("M")));
        }

        [Fact]
        public void RefreshesTheParticipationStatusFromThePcehrWhenAsked()
        {
            string ingrid = Patients.Admit(Patients.Ingrid), aroha = Patients.Admit(Patients.Aroha);

            // The loader asked the PCEHR about each new patient: Ingrid's record is advertised, Aroha has none.
            Assert.Equal(ParticipationStatus.InformingMaterialsServed, Refresh(ingrid, ForceRefreshOption.Never).Data.ParticipationStatus);
            // Asking for a refresh only if the status was previously unknown still yields
            // NoPcehrFound, along with the validated IHI and the MRN.
            PatientParticipationStatus arohas = Refresh(aroha, ForceRefreshOption.PerformRefreshIfPreviouslyUnknown).Data;
            Assert.Equal(ParticipationStatus.NoPcehrFound, arohas.ParticipationStatus);
            Assert.Equal(Patients.Aroha.Ihi, arohas.ValidatedIhi.Ihi);
            Assert.Equal(aroha, arohas.Mrn);
            // Forcing a refresh asks the PCEHR again and gets back the same status that was
            // stored.
            Assert.Equal(ParticipationStatus.InformingMaterialsServed, Refresh(ingrid, ForceRefreshOption.Always).Data.ParticipationStatus);

            // Version 1 answers with the status, or with the failure in the response.
            var v1 = Backend.Call(new PCEHRProxy("PCEHR"), p => p.RefreshPatientParticipationStatus(Patients.User, Patients.Mrn(ingrid), null, HIPS.CommonSchemas.ForceRefreshOption.Always));
            Assert.Equal(HipsResponseIndicator.Success, v1.Response.Status);
            // The version 1 list uses the ParticipationStatus enum from
            // HIPS.Base.Schemas.Enumerators, not the one from the version 2 contract.
            Assert.Equal(HIPS.Base.Schemas.Enumerators.ParticipationStatus.InformingMaterialsServed, v1.PatientParticipationList[0].ParticipationStatus);
            var unknown = Backend.Call(new PCEHRProxy("PCEHR"), p => p.RefreshPatientParticipationStatus(Patients.User, Patients.Mrn(Patients.Unique("M")), null, HIPS.CommonSchemas.ForceRefreshOption.Always));
            // In version 1 an unknown MRN gives a non-success status and a null list, rather than
            // a fault.
            Assert.NotEqual(HipsResponseIndicator.Success, unknown.Response.Status);
            Assert.Null(unknown.PatientParticipationList);
        }

        [Fact]
        public void RefusesAnUnknownPatientOrDisclosureFacilityAndARequestWithoutAPatient()
        {
            string mrn = Patients.Admit(Patients.Ingrid);

            Assert.Throws<FaultException<ItemNotFoundFault>>(() => Refresh(Patients.Unique("M"), ForceRefreshOption.Always));
            // A known patient with an unknown disclosure facility also raises the not-found fault.
            Assert.Throws<FaultException<ItemNotFoundFault>>(() => Refresh(mrn, ForceRefreshOption.Always, new HospitalIdentifier { HospitalCode = "XYZ", HospitalCodeSystem = Patients.CodeSystem }));
            // A request with no PatientIdentifier fails the contract check.
            Assert.Throws<FaultException<InvalidRequestFault>>(() => Backend.Call(new PcehrV2Proxy("PcehrV2"), p => p.IsPcehrAdvertisedLocal(new IsPcehrAdvertisedLocalRequest { User = Patients.V2User })));
        }

        private static IsPcehrAdvertisedLocalResponse AdvertisedLocal(string mrn)
        {
            return Backend.Call(new PcehrV2Proxy("PcehrV2"), p => p.IsPcehrAdvertisedLocal(new IsPcehrAdvertisedLocalRequest { User = Patients.V2User, PatientIdentifier = Patients.V2Mrn(mrn) }));
        }

        /// <summary>
        /// The request is built outside the lambda, so the delegate only sends it.
        /// disclosureFacility is left null unless a test names one.
        /// </summary>
        private static RefreshPatientParticipationStatusResponse Refresh(string mrn, ForceRefreshOption option, HospitalIdentifier disclosureFacility = null)
        {
            var request = new RefreshPatientParticipationStatusRequest { User = Patients.V2User, PatientIdentifier = Patients.V2Mrn(mrn), ForceRefresh = option, DisclosureFacility = disclosureFacility };
            return Backend.Call(new PcehrV2Proxy("PcehrV2"), p => p.RefreshPatientParticipationStatus(request));
        }
    }
}
