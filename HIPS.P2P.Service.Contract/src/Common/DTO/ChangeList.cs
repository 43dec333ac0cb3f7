using System.Collections.Generic;
using System.Runtime.Serialization;

namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// This is the DTO associated with the list of change an individual is recorded.
    /// This DTO is serialized to be sent over a HIPS Maintenance Service.
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03")]
    [KnownType(typeof(PersistedDTOBase))]
    public class ChangeList:PersistedDTOBase
    {

        /// <summary>
        /// Each of the four lists is optional and has no initialiser. Iterate only after a null
        /// check, since an absent group and an empty group both occur.
        /// </summary>
        [DataMember(IsRequired=false)]
        public List<IndividualChange> IndividualChanges
        {
            get;
            set;
        }

        [DataMember(IsRequired = false)]
        public List<OrganisationChange> OrganisationChanges
        {
            get;
            set;
        }

        [DataMember(IsRequired = false)]
        public List<LocationChange> LocationChanges
        {
            get;
            set;
        }

        [DataMember(IsRequired = false)]
        public List<LinkChange> LinkChanges
        {
            get;
            set;
        }

    }
}
