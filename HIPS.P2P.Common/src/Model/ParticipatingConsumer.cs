/*
 * Extends an individual with the consumer's date of birth, IHI and sex.
 */
using System;

namespace HIPS.P2P.Common.Model
{
    public class ParticipatingConsumer : ParticipatingIndividual
    {
        public DateTime? DateOfBirth { get; set; }
        public string Ihi { get; set; }
        public Sex Sex { get; set; }
    }
}
