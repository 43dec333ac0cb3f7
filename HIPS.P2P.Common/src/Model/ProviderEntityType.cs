/*
 * Names a kind of provider entity and lists the identifier types that apply to it.
 */
using System.Collections.Generic;

namespace HIPS.P2P.Common.Model
{
    public class ProviderEntityType : ModelBase
    {
        /// <summary>
        /// Starts empty, so an entity type with no identifier types has a list, not null.
        /// </summary>
        public ProviderEntityType()
        {
            ProviderIdentifierTypes = new List<ProviderIdentifierType>();
        }

        public int ProviderEntityTypeId { get; set; }
        public string Description { get; set; }
        public virtual ICollection<ProviderIdentifierType> ProviderIdentifierTypes { get; set; }
    }
}
