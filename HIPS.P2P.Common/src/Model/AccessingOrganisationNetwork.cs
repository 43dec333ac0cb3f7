/*
 * Entity for a network of accessing organisations, named by a seed HPIO and seed name, that owns
 * the organisations and the HPII and HPIO records tied to it. All three collections start as empty
 * lists, so a new instance exposes no null collection until a caller assigns one.
 */
using System.Collections.Generic;

namespace HIPS.P2P.Common.Model
{
   public class AccessingOrganisationNetwork : ModelBase
   {
      public AccessingOrganisationNetwork()
      {
         AccessingOrganisations = new List<AccessingOrganisation>();
         ProviderIndividualHpiis = new List<ProviderIndividualHpii>();
         ProviderOrganisationHpios = new List<ProviderOrganisationHpio>();
      }

      public int AccessingOrganisationNetworkId { get; set; }

      public string SeedHpio { get; set; }
      public string SeedName { get; set; }

      public virtual ICollection<AccessingOrganisation> AccessingOrganisations { get; set; }
      public virtual ICollection<ProviderIndividualHpii> ProviderIndividualHpiis { get; set; }
      public virtual ICollection<ProviderOrganisationHpio> ProviderOrganisationHpios { get; set; }
   }
}
