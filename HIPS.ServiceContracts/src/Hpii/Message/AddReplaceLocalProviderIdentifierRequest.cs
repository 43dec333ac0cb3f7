/*
 * Defines a request carrying one local provider identifier plus a Replace flag, and a response
 * that adds nothing to its base.
 */
using System.ServiceModel;
using HIPS.ServiceContracts.Common;
using HIPS.ServiceContracts.Common.Message;
using HIPS.ServiceContracts.Hpii.DTO;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.ServiceContracts.Hpii.Message
{
    public class AddReplaceLocalProviderIdentifierRequest : RequestBase
    {
        /// <summary>
        /// ValidateActualType applies the rules of the object's runtime subtype, not just those of
        /// the declared type.
        /// </summary>
        [MessageBodyMember(Order = 2)]
        [NotNullValidator]
        [ObjectValidator(ValidateActualType = true)]
        public LocalProviderIdentifier LocalProviderIdentifier { get; set; }

        /// <summary>
        /// Representing the yes/no of the add or replace function
        /// </summary>
        [MessageBodyMember(Order = 3)]
        public bool Replace { get; set; }
    }

    public class AddReplaceLocalProviderIdentifierResponse : ResponseBase
    {
    }

}
