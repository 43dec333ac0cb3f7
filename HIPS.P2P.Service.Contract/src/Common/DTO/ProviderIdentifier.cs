using System;
using System.Linq;
using System.Runtime.Serialization;

using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;


namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// This DTO is used to serialize over the wire a provider identifier.
    /// This DTO is based on the HL7 V3 II (Instance Identifier) DataType. Details
    /// can be found in the v3_AimsArchitecture 0.2.1 XSD Schema Files.
    /// This class enforces a broad definition of a NC_URI Base type the semantic meaning to
    /// this is derived from the "Identifier" QualifiedName that is defined that then references a
    /// "RIM Attribute".
    /// 
    /// When this class would be being implementated, all the errors would be realized made by 
    /// MessageContractAttributes, DataMemberAttributes, and Validate().
    /// 
    /// The domain for the HealthCare management of Providers.
    /// Provider - An entity that plays the role of providing healthcare.
    ///            E.g. State Hosptial
    ///     
    /// ProviderOrganisation - A specific instance of a Provider that is registered in the
    ///                        Health Care Provider Directory
    /// ProviderLocation/Practice - A branch of the Provider that is registered in the 
    ///                             Health Care Provider Directory
    /// ProviderIndividual/Practitioner - A specific individual that is registered in the
    ///                                   Health Care Provider Directory
    ///                                   E.g. Nurse
    /// ProviderOrganisationMember - A provider organisation may also have a HPI-I so if so this
    ///                               is another type of provider that can be registered in a 
    ///                               reference implementation.
    /// Type: NC_URI (National Community URI)
    /// </summary>
    [DataContract(Namespace="http://torvirix.hips.p2p/2014/03")]
    [KnownType(typeof(PersistedDTOBase))]
    public abstract class ProviderIdentifier : PersistedDTOBase
    {
        /// <summary>
        /// 
        /// Specification is ST (String/String[]) in the HL7 v3 II XSD in the AIMS documents.
        /// 
        /// Type: string
        /// </summary>
        [DataMember(IsRequired = true)]
        [NotNullValidator()]
        [StringLengthValidator(1, 128)]
        public string Value
        {
            // Validation requires a non-null Value of 1 to 128 characters inclusive, so an empty
            // string fails. Serialization alone does not enforce these limits.
            get;
            set;
        }

        /// <summary>
        /// This is used to specify the aggregated type that is being identified. The closest
        /// mapping to the semantic meaning this value has is in HL7 V3 II (Instance Identifier)
        /// single value for Identifier.
        /// 
        /// Type: ProviderIdentifierType
        /// </summary>
        [DataMember(IsRequired = true)]
        [NotNullValidator()]
        [ObjectValidator()]
        public ProviderIdentifierType Type
        {
            // ObjectValidator runs ProviderIdentifierType's own rules as part of validating this
            // identifier, so a Type whose Code breaks the 1 to 40 limit makes the whole identifier
            // invalid.
            get;
            set;
        }

        /// <summary>
        /// This is used to be the status of the ProviderIdentifier
        /// 
        /// Type: ProviderIdentifierStatus
        /// </summary>
        [DataMember(IsRequired = true)]
        public ProviderIdentifierStatus Status
        {
            // Status is required on the wire but carries no validator. A nil Status passes
            // validation even though Value and Type are checked.
            get;
            set;
        }

        /// <summary>
        /// The protected constructor keeps this abstract base from being used directly. Only the
        /// organisation, individual and link subclasses are sent.
        /// </summary>
        protected ProviderIdentifier()
        { }
   
    } // Class:Identifer

}
