/*
 * Entity for one accessing organisation: its identifiers, certificate serial numbers and
 * authorised employee, plus links to its network and subscriptions. The constructor gives
 * Subscriptions an empty list so a new instance can be added to at once, and
 * AccessingOrganisationNetworkId holds the key behind AccessingOrganisationNetwork.
 */
using System.Collections.Generic;

namespace HIPS.P2P.Common.Model
{
   public class AccessingOrganisation : ModelBase
   {
      public AccessingOrganisation()
      {
         Subscriptions = new List<Subscription>();
      }

      public int AccessingOrganisationId { get; set; }
      public int AccessingOrganisationNetworkId { get; set; }

      public string HpiO { get; set; }
      public string Name { get; set; }
      public string SmdClientCertSerial { get; set; }
      public string NepsClientCertSerial { get; set; }
      public string SmdPayloadEncryptionCertSerial { get; set; }
      public string AuthorisedEmployeeName { get; set; }
      public string AuthorisedEmployeeUserId { get; set; }

      public virtual ICollection<Subscription> Subscriptions { get; set; }
      public virtual AccessingOrganisationNetwork AccessingOrganisationNetwork { get; set; }
   }
}
