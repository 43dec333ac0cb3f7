/*
 * Search criteria for individual and organisation lookups: name patterns, an identifier, an
 * address, an occupation or classification, and an optional proximity radius. Every member is
 * nullable, so unset criteria are simply null; neither class validates or combines them.
 */
namespace HIPS.P2P.Common.Model
{
   public class NepsIndividualCriteria
   {
      public string FirstNamePattern { get; set; }
      public string LastNamePattern { get; set; }
      public ProviderIndividualIdentifier Identifier { get; set; }
      public ProviderLocationAddress Address { get; set; }
      public ReferenceItem Occupation { get; set; }
      public int? ProximityRadius { get; set; }
   }

   public class NepsOrganisationCriteria
   {
      public string NamePattern { get; set; }
      public ProviderOrganisationIdentifier Identifier { get; set; }
      public ProviderLocationAddress Address { get; set; }
      public ReferenceItem Classification { get; set; }
      public int? ProximityRadius { get; set; }
   }
}
