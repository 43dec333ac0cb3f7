using System;
using System.Runtime.Serialization;


namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// 
    /// This models the FHIR based telecommunications structure that is used to define the
    /// contacts that a provider has contact with.
    /// 
    /// </summary>
    /// 
    /// <see href="http://hl7.org/implement/standards/fhir/datatypes.html#ContactPoint">ContactPoint</see>
    [DataContract(Namespace="http://torvirix.hips.p2p/2014/03")]
    [KnownType(typeof(PersistedDTOBase))]
    public class 
        ElectronicContact:PersistedDTOBase
    {

        /// <summary>
        /// This is the pointer to the uri used to specify the commmunication channel type.
        /// 
        ///    Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string 
            ContactTypeUri
        {
            // The type and purpose of a contact are each a uri/code/display triple, in the same
            // shape as Address.ContactPurpose*. None of the triples is cross-validated.
            get;
            set;
        }

        /// <summary>
        /// This is the code used to specify the commmunication channel type.
        /// 
        ///    Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string 
            ContactTypeCode
        {
            get;
            set;
        }


        /// <summary>
        /// 
        /// The displayname used that relates to the code used to specify the communication channel type
        /// 
        ///    Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string 
            ContactTypeDisplayName
        {
            get;
            set;
        }


        /// <summary>
        /// This is the pointer to the uri used to specify the commmunication channel usage.
        /// 
        ///    Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string 
            ContactPurposeUri
        {
            get;
            set;
        }

        /// <summary>
        /// This is the code used to specify the commmunication channel usage.
        /// 
        ///    Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string 
            ContactPurposeCode
        {
            get;
            set;
        }


        /// <summary>
        /// 
        /// The displayname used that relates to the code used to specify the communication channel usage.
        /// 
        ///    Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string 
            ContactPurposeDisplayName
        {
            get;
            set;
        }



        /// <summary>
        /// This is the alphanuemric value of the contact point.
        /// 
        ///    Type: string
        /// </summary>
        [DataMember(IsRequired=false)]
        public string 
            Value
        {
            get;
            set;
        }

        /// <summary>
        /// The preference a provider has for the ElectronicContact
        /// 
        ///    Type: long
        /// </summary>
        [DataMember(IsRequired=false)]
        public long 
            Preference
        {
            // Preference is a non-nullable long, so an omitted value reads as 0. Absence cannot be
            // told apart from an explicit preference of 0.
            get;
            set;
        }

    }//ElectronicContact

}
