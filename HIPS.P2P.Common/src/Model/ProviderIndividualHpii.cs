/*
 * Entity for an HPII value held for a provider individual within one accessing organisation
 * network, with family name, given names and AHPRA stored alongside it. DateLastValidated is null
 * when no validation time is stored, and ProviderIdentifierStatusId is optional.
 */
using System;

namespace HIPS.P2P.Common.Model
{
   public class ProviderIndividualHpii : ModelBase
   {
      public int ProviderIndividualId { get; set; }
      public int AccessingOrganisationNetworkId { get; set; }
      public int? ProviderIdentifierStatusId { get; set; }

      public string FamilyName { get; set; }

      public string GivenNames { get; set; }

      public string AHPRA { get; set; }

      public string Value { get; set; }
      public DateTime? DateLastValidated { get; set; }

      public virtual ProviderIdentifierStatus ProviderIdentifierStatus { get; set; }
      public virtual ProviderIndividual ProviderIndividual { get; set; }
      public virtual AccessingOrganisationNetwork AccessingOrganisationNetwork { get; set; }
   }
}
