/*
 * Carries one change to a provider individual as a data contract. ChangeId and ChangeType tag the
 * change, IndividualId names the individual, and the other members carry the individual's details.
 * The constructor gives Identifiers and Contacts empty lists so callers can add to them straight
 * away, while Aliases and Services start as null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// A domain entity that represents a change that is serialized and transported over a MEP fro maintenance
    /// to a HIPS provider.
    /// </summary>
    [DataContract(Namespace="http://torvirix.hips.p2p/2014/03")]
    [KnownType(typeof(PersistedDTOBase))]
    public class 
        IndividualChange: PersistedDTOBase
    {

        /// <summary>
        /// DataContractSerializer does not run constructors when it deserializes, so on a received
        /// instance these lists hold only what the message carried, and Contacts stays null if the
        /// message omits it.
        /// </summary>
        public IndividualChange()
        {
            this.Identifiers = new List<ProviderIndividualIdentifier>();
            this.Contacts = new List<ElectronicContact>();
        }
        /// <summary>
        /// int
        /// </summary>
        [DataMember(IsRequired=true)]
        public int
            ChangeId
        {
            get;
            set;
        }

        /// <summary>
        /// Required members such as ChangeType, ChangeId, IndividualId and Identifiers must appear
        /// in the message, or deserialization fails.
        /// </summary>
        [DataMember(IsRequired = true)]
        public ChangeType ChangeType
        {
            get;
            set;
        }

        [DataMember(IsRequired= true)]
        public string
            IndividualId
        {
            get;
            set;
        }

        [DataMember(IsRequired = true)]
        public List<ProviderIndividualIdentifier>
            Identifiers
        {
            get;
            set;
        }

        [DataMember(IsRequired = false)]
        public IndividualName
            Name
        {
            get;
            set;
        }

        [DataMember(IsRequired = false)]
        public Sex
            Sex
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so an unknown date of birth is sent as nil rather than as a default date.
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime? DateOfBirth
        {
            get;
            set;
        }

        [DataMember(IsRequired = false)]
        public List<IndividualNameAlias>
            Aliases
        {
            get;
            set;
        }

        /// <summary>
        /// This list holds IndividualOccupation entries even though the member is named Services.
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<IndividualOccupation>
            Services
        {
            get;
            set;
        }

        [DataMember(IsRequired = false)]
        public List<ElectronicContact>
            Contacts
        {
            get;
            set;
        }
        
    }
}
