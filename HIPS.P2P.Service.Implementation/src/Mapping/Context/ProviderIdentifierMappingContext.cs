/*
 * Holds a collection of provider identifier types for use as mapping context; the constructor
 * stores the given collection, and the public setter can replace it.
 */
using System.Collections.Generic;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Service.Implementation.Mapping.Context
{
    public class ProviderIdentifierMappingContext
    {
        public ProviderIdentifierMappingContext(ICollection<ProviderIdentifierType> providerIdentifierTypes)
        {
            ProviderIdentifierTypes = providerIdentifierTypes;
        }

        public ICollection<ProviderIdentifierType> ProviderIdentifierTypes { get; set; }
    }
}
