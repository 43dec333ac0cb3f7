using System.Collections.Generic;
using System.ServiceModel;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Common.Message;
using HIPS.ServiceContracts.Hpii.DTO;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Hpii.Message
{
    /// <summary>
    /// Provides a call that allows an external system to issue one or more HPI-I look-up queries
    /// </summary>
    [ServiceKnownType(typeof(RequestBase))]
    public class HpiiBatchSubmitRequest : RequestBase
    {
        /// <summary>
        /// Hospital Identifier
        /// </summary>
        [MessageBodyMember(Order = 2)]
        [ObjectValidator(ValidateActualType = true), NotNullValidator]
        public HospitalIdentifier Facility { get; set; }

        /// <summary>
        /// Demographic Queries
        /// </summary>
        [MessageBodyMember(Order = 3)]
        [ObjectCollectionValidator]
        public List<DemographicQuery> DemographicQueries { get; set; }

        /// <summary>
        /// Identifier Queries
        /// </summary>
        [MessageBodyMember(Order = 4)]
        [ObjectCollectionValidator]
        public List<IdentifierQuery> IdentifierQueries { get; set; }
    }
}
