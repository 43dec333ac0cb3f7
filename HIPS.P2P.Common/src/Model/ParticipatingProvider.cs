/*
 * Extends an individual with the provider's HPI-I and employer's HPI-O and name.
 */
namespace HIPS.P2P.Common.Model
{
    public class ParticipatingProvider : ParticipatingIndividual
    {
        public string Hpii { get; set; }
        public string EmployerHpio { get; set; }
        public string EmployerName { get; set; }
    }
}
