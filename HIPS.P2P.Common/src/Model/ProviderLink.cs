/*
 * Models a link between one individual provider and one provider location, with an optional end
 * time. The link carries its own identifiers and change records, both started as empty lists.
 */
namespace HIPS.P2P.Common.Model
{
    using System;
    using System.Collections.Generic;

    public partial class ProviderLink : ModelBase
    {
        /// <summary>
        /// Starting both collections empty lets callers add identifiers or changes without a null
        /// check.
        /// </summary>
        public ProviderLink()
        {
            this.Changes = new List<Change>();
            this.ProviderLinkIdentifiers = new List<ProviderLinkIdentifier>();
        }

        public int ProviderLinkId { get; set; }
        public int ProviderLocationId { get; set; }
        public int ProviderIndividualId { get; set; }
        /// <summary>
        /// A null value means no end time is recorded for this link; this class does not compare it
        /// with the current time.
        /// </summary>
        public Nullable<System.DateTime> LinkActiveEnd { get; set; }

        public virtual ProviderIndividual ProviderIndividual { get; set; }

        public virtual ICollection<Change> Changes { get; set; }

        public virtual ProviderLocation ProviderLocation { get; set; }

        public virtual ICollection<ProviderLinkIdentifier> ProviderLinkIdentifiers { get; set; }
    }
}
