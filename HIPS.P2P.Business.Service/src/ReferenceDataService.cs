using HIPS.P2P.Common.Exception;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Repository;
using HIPS.P2P.Data.DataAccess.Utility;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace HIPS.P2P.Business.Service
{
    public class ReferenceDataService : BusinessServiceBase
    {
        #region Constructors

        public ReferenceDataService(UserBase userContext)
            : base(userContext)
        {
        }

        #endregion

        #region Public methods

        /// <summary>
        /// A null referenceSetUri considers every listed set. A null profileVersion means each set
        /// is refreshed to its own current profile version.
        /// </summary>
        public void Update(string referenceSetUri, bool forceRefresh, bool activeOnly, string profileVersion)
        {
            var setList = List(activeOnly);

            // If we are not forcing a refresh, only consider reference
            // sets that are due for update based on their
            // update frequency and the last-updated date of the set.

            var profileVersionToUpdate = profileVersion;

            // If we are targetting a specific set, only consider that set.

            if (referenceSetUri != null)
            {
                setList = (from i in setList
                            where i.Uri == referenceSetUri
                            select i).ToList();
                // The URI must match exactly one set; zero matches or duplicate matches both
                // throw.
                if (setList.Count != 1)
                {
                    throw new InvalidReferenceDataException(
                        string.Format("Reference set {0} was not found.", referenceSetUri));
                }
            }

            foreach (var set in setList)
            {
                if (!forceRefresh)
                {
                    // A set is skipped until UpdateFrequency days have passed since
                    // DateLastUpdated. For example, a set last updated on the 1st with a frequency
                    // of 7 is skipped until the 8th.
                    if (set.DateLastUpdated.AddDays(set.UpdateFrequency) > DateTime.Now)
                    {
                        continue;
                    }
                }

                string profileName = set.ReferenceProfile.Name;

                // If the optional profileVersion parameter is passed then
                // update to the specified version rather than the 
                // latest version of the specified set

                if (profileVersion == null)
                {
                    // profileVersionToUpdate is reassigned per set only when no version was given,
                    // so an explicit version is applied to every set in the list.
                    profileVersionToUpdate = set.ReferenceProfile.Version;
                }

                string setName = set.Name;

                // ERM 11.5.5 revised Update method to also match an existing
                // reference set by profile name, version and set name
                // in order to exclude reference sets that have expired.

                var result = RetrieveSpecificVersion(profileName, profileVersionToUpdate, setName);

                if (result.Status != Common.ActivityStatus.OK)
                {
                    // The following is a special case. ERM 11.5.5 indicated
                    // that the days of entire Standards releases was gone. Therefore,
                    // when we retrieve a specific version of a set, if that version
                    // is not yet available, we don't want this to be a showstopper.

                    if (result.Messages.FirstOrDefault(a => a.Code == NOT_FOUND_ERROR_CODE) != null)
                    {
                        string notFoundMessage = string.Format(
                            "Reference profile {0}, version {1}, set {2} is not yet available.",
                            profileName, profileVersionToUpdate, setName);
                        Log.Info(notFoundMessage);
                    }
                    else
                    {
                        throw new NepsServiceException(result.Messages);
                    }
                }
            }
        }

        public List<ReferenceSet> List(bool activeOnly)
        {
            using (var referenceSetRepository = new ReferenceSetRepository(UserContext, true))
            {
                // Filter for ACTIVE sets, unless we want all sets
                if (activeOnly)
                {
                    return referenceSetRepository.List(i => i.Status == "ACTIVE", i => i.ReferenceProfile);
                }
                else
                {
                    return referenceSetRepository.List(null, i => i.ReferenceProfile);
                }
            }
        }

        public List<ReferenceItem> Search(Common.ReferenceSet referenceSet, string codePattern, string displayNamePattern, bool activeOnly)
        {
            return SearchImplementation(referenceSet, null, codePattern, displayNamePattern, activeOnly);
        }

        public List<ReferenceItem> Search(string referenceSetUri, string codePattern, string displayNamePattern, bool activeOnly)
        {
            return SearchImplementation(null, referenceSetUri, codePattern, displayNamePattern, activeOnly);
        }

        #endregion

        #region Internal methods

        internal void UpdateSets(IEnumerable<Common.ReferenceSet> setEnums)
        {
            // A null or empty input returns without opening a repository.
            if (setEnums == null || setEnums.Count() == 0)
            {
                return;
            }

            using (var referenceSetRepository = new ReferenceSetRepository(UserContext, true))
            {
                foreach (var setEnum in setEnums)
                {
                    // Look up name of reference set we need to make an update for.
                    var oldSet = referenceSetRepository.Get(a => a.ReferenceSetId == (int)setEnum);

                    // Look up current version of reference set
                    var currentSet = referenceSetRepository.Get(a => a.Name == oldSet.Name && a.Status == "ACTIVE");

                    // Get latest reference set version.
                    Update(currentSet.Uri, true, true, null);
                }
            }
        }

        internal void RetrieveSetForMissingItem(string itemUri)
        {
            // Split the item URI into components with ":" and ";" as dividers.

            var components = itemUri.Split(':', ';');
            // A valid URI has exactly seven parts, for example
            // "urn:x-nhsd.au:item:Profile:Version:Set;code" has the parts urn, x-nhsd.au, item,
            // Profile, Version, Set and code.
            if (components.Length != 7 ||
                components[0] != "urn" ||
                components[1] != "x-nhsd.au" ||
                components[2] != "item")
            {
                throw new InvalidReferenceDataException("Reference item URI does not have the expected format.");
            }

            var profileName = components[3];
            var profileVersion = components[4];
            var setName = components[5];

            // The returned result is ignored, so a failed retrieval here raises no error.
            RetrieveSpecificVersion(profileName, profileVersion, setName);
        }

        #endregion

        #region Private Methods

        private ActivityResult<ReferenceSet> RetrieveSpecificVersion(string profileName, string profileVersion, string setName)
        {
            // Invoke the neps get service.
            ActivityResult<ReferenceSet> result = null;
            using (var cs = new Resource.Neps.Service.ReferenceDataService(UserContext, OrganisationContext))
            {
                try
                {
                    result = cs.GetReferenceData(profileName, profileVersion, setName);
                }
                finally
                {
                    var resourceAuditService = new ResourceAuditService(UserContext);
                    // The audit runs in the finally block, so it happens even when the call
                    // throws.
                    resourceAuditService.AuditGetReferenceData(cs);
                }
            }

            // Attempt to save it into the database only if it has some content.
            ReferenceSet updatedSet = result.Result;
            // No set in the result means nothing is stored, and the caller gets the failure status
            // and messages unchanged.
            if (updatedSet == null)
            {
                return result;
            }

            using (var referenceSetRepository = new ReferenceSetRepository(UserContext, true))
            {
                // Check to see if the whole set isn't already in the local db, in which case only add new items.
                var existingSet = referenceSetRepository.Get(
                    a => a.Uri == updatedSet.Uri,
                    a => a.ReferenceProfile,
                    a => a.ReferenceItems);
                if (existingSet != null)
                {
                    // Dictionary for fast lookup for the check below.
                    var existingItems = existingSet.ReferenceItems.ToDictionary(k => k.Uri);

                    // Loop through the updated set to see if any items don't exist yet.
                    // We can't use the Except operator because entity framework can only do equals on primitive types.
                    foreach (var updatedItem in updatedSet.ReferenceItems)
                    {
                        if (!existingItems.ContainsKey(updatedItem.Uri))
                        {
                            // Only new item URIs are added. Existing items are never updated or
                            // removed.
                            existingSet.ReferenceItems.Add(updatedItem);
                        }
                    }

                    existingSet.DateLastUpdated = DateTime.Now;
                    referenceSetRepository.Modify(existingSet);
                }
                else
                {
                    // New set. Match it to an existing profile if possible.
                    using (var referenceProfileRepository = new ReferenceProfileRepository(UserContext, true))
                    {
                        var profile = referenceProfileRepository.Get(a => a.Uri == updatedSet.ReferenceProfile.Uri);
                        if (profile != null)
                        {
                            updatedSet.ReferenceProfileId = profile.ReferenceProfileId;
                            // Setting the navigation property to null alongside the id stops the
                            // profile from being inserted again as a new row.
                            updatedSet.ReferenceProfile = null;
                        }
                    }

                    updatedSet.DateLastUpdated = DateTime.Now;
                    referenceSetRepository.Add(updatedSet);
                }

                // Determine the most recent set of all those downloaded for this profile.                    
                var profileSetList = referenceSetRepository.List(i => i.Name == updatedSet.Name, a => a.ReferenceProfile);

                var latestSet =
                    (from a in profileSetList orderby VersionSortKey(a.ReferenceProfile.Version) select a).Last();

                // Mark that set as ACTIVE.
                if (latestSet.Status != "ACTIVE")
                {
                    latestSet.Status = "ACTIVE";
                    referenceSetRepository.Modify(latestSet);
                }

                // Mark all other versions as inactive.
                foreach (var profileSet in profileSetList)
                {
                    // Reference comparison is used here, which relies on latestSet being taken
                    // from this same list.
                    if (profileSet != latestSet)
                    {
                        if (profileSet.Status != "INACTIVE")
                        {
                            profileSet.Status = "INACTIVE";
                            referenceSetRepository.Modify(profileSet);
                        }
                    }
                }
            }

            return result;
        }

        private string VersionSortKey(string version)
        {
            // Eight-character versions are read as ddmmyyyy and reordered so that string order
            // matches date order. For example, "15032014" becomes "20140315". Any other version
            // sorts as it stands.
            if (version.Length == 8)
            {
                // ddmmyyyy => yyyymmdd
                return version.Substring(4, 4) + version.Substring(2, 2) + version.Substring(0, 2);
            }
            else
            {
                return version;
            }
        }

        private enum StringOperation
        {
            None,
            Contains,
            StartsWith,
            EndsWith,
            Equals
        }

        /// <summary>
        /// Every filter added is combined with the others, so an empty list matches every item.
        /// </summary>
        private List<ReferenceItem> SearchImplementation(Common.ReferenceSet? referenceSet, string referenceSetUri, string codePattern, string displayNamePattern, bool activeOnly)
        {
            // Start from the zeroth tautology
            var filters = new List<Expression<Func<ReferenceItem, bool>>>();
            if (activeOnly)
            {
                filters.Add(i => i.Status == "ACTIVE");
            }

            if (referenceSet != null)
            {
                filters.Add(i => i.ReferenceSetId == (int)referenceSet);
            }

            if (referenceSetUri != null)
            {
                filters.Add(i => i.ReferenceSet.Uri == referenceSetUri);
            }

            // Add a filter for the codePattern, if specified
            StringOperation op = RemoveWildcards(ref codePattern);
            switch (op)
            {
                case StringOperation.Equals:
                    filters.Add(i => i.Code == codePattern);
                    break;
                case StringOperation.Contains:
                    filters.Add(i => i.Code.Contains(codePattern));
                    break;
                case StringOperation.StartsWith:
                    filters.Add(i => i.Code.StartsWith(codePattern));
                    break;
                case StringOperation.EndsWith:
                    filters.Add(i => i.Code.EndsWith(codePattern));
                    break;
            }

            // Add a filter for the displayNamePattern, if specified
            op = RemoveWildcards(ref displayNamePattern);
            switch (op)
            {
                case StringOperation.Equals:
                    filters.Add(i => i.DisplayName == displayNamePattern);
                    break;
                case StringOperation.Contains:
                    filters.Add(i => i.DisplayName.Contains(displayNamePattern));
                    break;
                case StringOperation.StartsWith:
                    filters.Add(i => i.DisplayName.StartsWith(displayNamePattern));
                    break;
                case StringOperation.EndsWith:
                    filters.Add(i => i.DisplayName.EndsWith(displayNamePattern));
                    break;
            }

            using (var referenceItemRepository = new ReferenceItemRepository(UserContext, true))
            {
                return referenceItemRepository.List(filters.All());
            }
        }

        private const string WILDCARD = "*";
        private const string NOT_FOUND_ERROR_CODE = "BUS00400";

        /// <summary>
        /// "*", null or empty means no filter. "*ab*" gives Contains, "*ab" gives EndsWith, "ab*"
        /// gives StartsWith, and "ab" gives Equals. An asterisk anywhere else throws.
        /// </summary>
        private StringOperation RemoveWildcards(ref string pattern)
        {
            if (String.IsNullOrEmpty(pattern) || pattern == WILDCARD)
            {
                pattern = null;
                return StringOperation.None;
            }

            bool leading = pattern.StartsWith(WILDCARD);
            bool trailing = pattern.EndsWith(WILDCARD);

            // Strip out the wildcards
            if (leading)
            {
                // A pattern of "**" becomes empty after both strips and then matches as Contains
                // with an empty string.
                pattern = pattern.Substring(WILDCARD.Length);
            }

            if (trailing)
            {
                pattern = pattern.Substring(0,
                    pattern.Length - WILDCARD.Length);
            }

            if (pattern.Contains(WILDCARD))
            {
                throw new ArgumentException(
                    "Wildcards not allowed in middle of search pattern", "pattern");
            }

            if (leading && trailing)
            {
                return StringOperation.Contains;
            }
            else if (leading && !trailing)
            {
                return StringOperation.EndsWith;
            }
            else if (!leading && trailing)
            {
                return StringOperation.StartsWith;
            }
            else
            {
                return StringOperation.Equals;
            }
        }

        #endregion
    }
}
