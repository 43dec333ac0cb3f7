using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;


namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// The domain entity that represents a health personnel that the 
    /// Health Care Provider Directory has registered as a unique identifier.
    /// 
    /// NOTE: If the Health Care Provider Directory every introduces a new type of identifier class
    /// aside from the HPI-I this class will need to be refactored so that the generic implementation
    /// is extracted out.
    /// </summary>
    [DataContract(Namespace="http://torvirix.hips.p2p/2014/03")]
    public class ValidatedHpii
    {


        /// <summary>
        /// Like ValidatedHpio, this is not a PersistedDTOBase. The constructor initialises
        /// Identifiers only for instances built in code.
        /// </summary>
        public ValidatedHpii() 
        {
            this.Identifiers = new List<ProviderIndividualIdentifier>();
        }
        

        [DataMember(IsRequired=true)]
        public  List<ProviderIndividualIdentifier> 
            Identifiers
        {
            get;
            set;
        }


        /// <summary>
        /// CurrentName and RegisteredName are separate so that a name change can be shown against
        /// the registered record. Either may be null.
        /// </summary>
        [DataMember(IsRequired=false)]
        public IndividualName 
            CurrentName
        {
            get;
            set;
        }

        [DataMember(IsRequired=false)]
        public IndividualName 
            RegisteredName
        {
            get;
            set;
        }

        [DataMember(IsRequired=false)]
        public string
            RegisteredAhpra
        {
            get;
            set;
        }

        [DataMember(IsRequired=false)]
        public Nullable<DateTime> 
            DateLastValidated
        {
            get;
            set;
        }

        [DataMember(IsRequired = false)]
        public string Value
        {
            get;
            set;
        }
    }

}
