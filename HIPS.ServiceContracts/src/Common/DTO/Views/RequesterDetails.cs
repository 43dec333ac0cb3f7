/*
 * Gives a flat view of a test request: its id, request time as DateTime, and the requesting
 * organisation plus the person's title, family and given names as single strings, under an
 * explicit contract namespace.
 */
using System;
using System.Runtime.Serialization;

namespace HIPS.ServiceContracts.Common.DTO.Views
{
    [DataContract(Namespace = "http://torvirix.hips/2014/03")]
    public class RequesterDetails
    {
        [DataMember]
        public string TestID { get; set; }

        [DataMember]
        public DateTime RequestedOn { get; set; }

        [DataMember]
        public string OrganisationName { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public string FamilyName { get; set; }

        [DataMember]
        public string GivenName { get; set; }
    }
}
