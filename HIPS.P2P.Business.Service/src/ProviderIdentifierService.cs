/*
 * Looks up provider identifier types and uses them to build qualified URIs and to turn a qualified
 * URI back into an organisation HPIO. ListProviderIdentifierTypes loads the type list from the
 * repository and can cache it in MemoryCache.Default for five minutes. The other three methods all
 * call it with caching on, so they share one cached list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;
using System.Reflection;
using HIPS.P2P.Resource.Neps;
using log4net.ObjectRenderer;
using HIPS.P2P.Data.DataAccess.Repository;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Common.Extensions;

namespace HIPS.P2P.Business.Service
{
    public class ProviderIdentifierService : BusinessServiceBase
    {
        public ProviderIdentifierService(UserBase userContext)
            : base(userContext)
        { }

        #region Public Methods

        public List<ProviderIdentifierType> ListProviderIdentifierTypes(bool useCache = false)
        {
            // The key is the declaring type's full name plus the method name, so every instance of
            // this service reads and writes the same cache entry.
            String cacheKey = String.Format("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.FullName, MethodBase.GetCurrentMethod().Name);
            if (useCache && MemoryCache.Default.Contains(cacheKey))
                return MemoryCache.Default.Get(cacheKey) as List<ProviderIdentifierType>;

            List<ProviderIdentifierType> cachedItem;
            using (var repo = new ProviderIdentifierTypeRepository(this.UserContext, autoSave: true))
            {
                cachedItem = repo.List();
            }

            if (useCache)
            {
                // The expiry is absolute, so the list is reloaded five minutes after it was stored
                // however often it is read. When useCache is false, the cache is neither read nor
                // written.
                MemoryCache.Default.Set(cacheKey, cachedItem, new CacheItemPolicy
                {
                    AbsoluteExpiration = (DateTime.Now.AddMinutes(5))
                });
            }
            return cachedItem;
        }

        public ProviderOrganisationHpio GenerateOrganisationHpio(String qualifiedUri)
        {
            // Single throws if no type, or more than one type, has the code "HPIO".
            ProviderIdentifierType pit = ListProviderIdentifierTypes(true).Single(t => t.Code == "HPIO");
            // Value drops the qualifier and one more character. For a qualifier of length 10, the
            // value starts at index 11; a shorter URI makes Substring throw.
            ProviderOrganisationHpio hpio = new ProviderOrganisationHpio
            {
                Value = qualifiedUri.Substring(pit.UriQualifier.Length + 1),
                AccessingOrganisationNetwork = this.OrganisationContext.AccessingOrganisationNetwork,
                AccessingOrganisationNetworkId = this.OrganisationContext.AccessingOrganisationNetworkId,
            };

            return hpio;
        }

        public String GenerateQualifiedUri(ProviderIndividualIdentifier id)
        {
            if (id == null || id.ProviderIdentifierType == null || String.IsNullOrEmpty(id.ProviderIdentifierType.Code))
                return null;

            // This replaces the caller's type object with the cached type whose code matches. If
            // no type matches, SingleOrDefault sets it to null; if two match, it throws.
            if (id.ProviderIdentifierTypeId == 0)
                id.ProviderIdentifierType = ListProviderIdentifierTypes(useCache: true).SingleOrDefault(i => i.Code == id.ProviderIdentifierType.Code);

            return id.ToQualifiedUri();
        }

        public String GenerateQualifiedUri(ProviderOrganisationIdentifier id)
        {
            if (id == null || id.ProviderIdentifierType == null || String.IsNullOrEmpty(id.ProviderIdentifierType.Code))
                return null;

            // Same lookup as the individual overload, for organisation identifiers.
            if (id.ProviderIdentifierTypeId == 0)
                id.ProviderIdentifierType = ListProviderIdentifierTypes(useCache: true).SingleOrDefault(i => i.Code == id.ProviderIdentifierType.Code);

            return id.ToQualifiedUri();
        }

        #endregion
    }
}
