/*
 * Calls the Neps reference data operation for a profile name, version and data type, and returns
 * the outcome as an ActivityResult of ReferenceSet. The type string is resolved to the contract
 * enum first, and a bad value becomes an Error result before any call is made. The call goes
 * through RetryHelper with credentials mapped from the user context. Fault exceptions are mapped
 * into results, and a successful profile is stamped with the requested name and version.
 */
using HIPS.P2P.Common;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Resource.Neps.Contract.ReferenceData;
using HIPS.P2P.Resource.Neps.Mapping;
using HIPS.P2P.Resource.Neps.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Xml.Serialization;

namespace HIPS.P2P.Resource.Neps.Service
{
    public class ReferenceDataService : HIPS.P2P.Common.Resource.ResourceAccessServiceBase<GetReferenceDataPortTypeClient>, IDisposable
    {

        public ReferenceDataService(HIPS.P2P.Common.Model.UserIdentity.UserBase userContext, AccessingOrganisation organisationContext)
            : base(userContext)
        {
            // The string names a client endpoint configuration entry. The client certificate is
            // set from the organisation's serial straight after, before any call can run.
            this.ClientProxy = new GetReferenceDataPortTypeClient("NepsReferenceDataEndPoint");
            base.SetClientCertificate(organisationContext.NepsClientCertSerial);
        }

        public ActivityResult<Common.Model.ReferenceSet> GetReferenceData(string profileName, string profileVersion, string referenceDataType)
        {
            GetReferenceDataRequest request;

            try
            {
                request = new GetReferenceDataRequest()
                {
                    referenceDataType = new HIPS.P2P.Resource.Neps.Contract.ReferenceData.ReferenceDataType()
                    {
                        profileName = profileName,
                        profileVersion = profileVersion,
                        Value = this.GetReferenceDataEnum(referenceDataType)
                    }
                };
            }
            catch (ArgumentException ae)
            {
                // Only GetReferenceDataEnum throws here. Its message becomes the description, and
                // the exception type name, ArgumentException, becomes the code.
                return new ActivityResult<Common.Model.ReferenceSet>()
                {
                    Status = ActivityStatus.Error,
                    Messages = new List<ActivityMessage>() { new ActivityMessage { Description = ae.Message, Code = ae.GetType().Name } }
                };
            }

            // credentials is passed by ref inside the captured lambda, so each retry sends
            // whatever the previous attempt wrote back into it.
            NepsCredentials credentials = HIPS.P2P.Resource.Neps.Mapping.ObjectMapper.Map<HIPS.P2P.Resource.Neps.Contract.ReferenceData.NepsCredentials>(this.UserContext);

            try
            {
                var result = HIPS.P2P.Resource.Neps.Mapping.ObjectMapper.Map<HIPS.P2P.Common.Model.ActivityResult<Common.Model.ReferenceSet>>(
                    RetryHelper.InvokeWithRetry<GetReferenceDataResponse>(() => this.ClientProxy.GetReferenceData(ref credentials, request), this.AuditRecords)
                );

                // These lines need result.Result.ReferenceProfile to be non-null. The requested
                // name fills three fields, and the owner and status are fixed strings.
                result.Result.ReferenceProfile.Description = profileName;
                result.Result.ReferenceProfile.DisplayName = profileName;
                result.Result.ReferenceProfile.Name = profileName;
                result.Result.ReferenceProfile.Version = profileVersion;
                result.Result.ReferenceProfile.Owner = "HDA";
                result.Result.ReferenceProfile.Status = "ACTIVE";

                return result;
            }
            catch (FaultException<Contract.serviceMessages> fe)
            {
                // Faults carrying serviceMessages detail are mapped from that detail, and any
                // other FaultException is mapped whole. Timeouts and communication errors left
                // after RetryHelper's attempts propagate to the caller.
                return Mapping.ObjectMapper.Map<ActivityResult<Common.Model.ReferenceSet>>(fe.Detail);
            }
            catch (FaultException fe)
            {
                return Mapping.ObjectMapper.Map<ActivityResult<Common.Model.ReferenceSet>>(fe);
            }

        }

        private ReferenceDataTypeEnum GetReferenceDataEnum(string referenceDataType)
        {
            ReferenceDataTypeEnum result;

            // TryParse matches the C# member name case-sensitively. A numeric string also parses,
            // even to a value that has no member.
            if (Enum.TryParse<ReferenceDataTypeEnum>(referenceDataType, out result))
            {
                return result;
            }

            // Otherwise each member's XmlEnumAttribute name is compared. Members without that
            // attribute give null, so they can only match a null input.
            var matches = ((ReferenceDataTypeEnum[])typeof(ReferenceDataTypeEnum).GetEnumValues())
                .Where(v => v.GetAttributeValue((XmlEnumAttribute a) => a.Name) == referenceDataType);

            // Exactly one match is required. None or several fall through to the
            // ArgumentException.
            if (matches.Count() == 1)
            {
                return matches.First();
            }

            throw new ArgumentException("Unrecognised reference data type '" + referenceDataType + "'");

        }

        void IDisposable.Dispose()
        {
            base.Dispose();
        }

    }
}
