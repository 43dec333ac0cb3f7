/*
 * Declares the name and local-identifier fields shared by the consumer and provider classes that
 * derive from it.
 */
namespace HIPS.P2P.Common.Model
{
    public abstract class ParticipatingIndividual
    {
        public string Title { get; set; }
        public string FamilyName { get; set; }
        public string GivenNames { get; set; }
        public string Suffix { get; set; }
        public string LocalIdentifier { get; set; }
    }
}
