// Stand-in for the NEPS national provider directory: the reference data port types (GetReferenceDataPortType, GetReferenceProfilePortType).
using System;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using HIPS.P2P.Resource.Neps.Contract;
using HIPS.P2P.Resource.Neps.Contract.ReferenceData;

namespace Neps
{
    /// <summary>
    /// Answers GetReferenceData with a reference set of a profile in the data file, and
    /// GetReferenceProfile with the list of profiles.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ReferenceDataPort : GetReferenceDataPortType, GetReferenceProfilePortType
    {
        private readonly ProviderDirectory directory;

        public ReferenceDataPort(ProviderDirectory directory)
        {
            this.directory = directory;
        }

        /// <summary>
        /// The set named by the request's reference data type (its enum member name) in the named
        /// profile and version; without a version, in the profile's highest version. A profile,
        /// version or set the directory does not hold faults with BUS00400.
        /// </summary>
        public GetReferenceDataResponse1 GetReferenceData(GetReferenceDataRequest1 request)
        {
            var credentials = Echo();
            var type = request.GetReferenceDataRequest == null ? null : request.GetReferenceDataRequest.referenceDataType;
            if (type == null || string.IsNullOrEmpty(type.profileName))
            {
                throw NepsMessages.Fault("BUS00100", "GetReferenceData needs a profile name and a reference data type.");
            }
            var profile = directory.Data.Profiles
                .Where(p => string.Equals(p.Name, type.profileName, StringComparison.OrdinalIgnoreCase))
                .Where(p => string.IsNullOrEmpty(type.profileVersion) || p.Version == type.profileVersion)
                .OrderByDescending(p => new Version(p.Version))
                .FirstOrDefault();
            var set = profile == null ? null : (profile.Sets ?? new SetEntry[0]).FirstOrDefault(s => s.Name == type.Value.ToString());
            if (set == null)
            {
                throw NepsMessages.Fault("BUS00400", string.Format("Reference profile {0}, version {1}, has no set {2}.", type.profileName, type.profileVersion, type.Value));
            }
            var data = new referenceData
            {
                referenceSet = new referenceSet
                {
                    setUri = profile.SetUri(set),
                    profileUri = profile.Uri,
                    setName = set.Name,
                    setDisplayName = set.DisplayName ?? set.Name,
                    setDescription = set.Description ?? set.Name,
                    setStatus = set.Status == "INACTIVE" ? StatusTypeEnum.INACTIVE : StatusTypeEnum.ACTIVE,
                    setCategory = set.Category
                },
                result = (set.Items ?? new ItemEntry[0]).Select(i => new result
                {
                    itemCode = i.Code,
                    itemUri = profile.ItemUri(set, i),
                    itemName = i.Name,
                    itemDisplayName = i.DisplayName ?? i.Name,
                    itemDescription = i.Description ?? i.Name,
                    itemStatus = i.Status ?? "ACTIVE",
                    profileUri = profile.Uri,
                    referenceSetName = set.Name
                }).ToArray()
            };
            return new GetReferenceDataResponse1 { nepsCredentials = credentials, GetReferenceDataResponse = new GetReferenceDataResponse { referenceData = data } };
        }

        public GetReferenceProfileResponse1 GetReferenceProfile(GetReferenceProfileRequest1 request)
        {
            var credentials = Echo();
            var profiles = directory.Data.Profiles.Select(p => new ReferenceProfileType
            {
                profileUri = p.Uri,
                profileName = p.Name,
                profileVersion = p.Version,
                profileDescription = p.Description,
                profileDisplayName = p.DisplayName ?? p.Name,
                profileOwner = p.Owner,
                profileStatus = p.Status == "INACTIVE" ? StatusTypeEnum.INACTIVE : StatusTypeEnum.ACTIVE
            }).ToArray();
            return new GetReferenceProfileResponse1 { nepsCredentials = credentials, GetReferenceProfileResponse = new GetReferenceProfileResponse { ReferenceProfiles = profiles } };
        }

        public Task<GetReferenceProfileResponse1> GetReferenceProfileAsync(GetReferenceProfileRequest1 request)
        {
            return Task.FromResult(GetReferenceProfile(request));
        }

        private static NepsCredentials Echo()
        {
            var credentials = NepsMessages.Credentials();
            return new NepsCredentials { UserId = credentials[0], HPIO = credentials[1] };
        }
    }
}
