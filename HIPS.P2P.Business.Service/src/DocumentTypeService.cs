/*
 * Returns every document type with its payload schemes loaded, read through a repository opened
 * under the caller's user context and disposed once the list is built.
 */
#region Using Directives

using System.Collections.Generic;

using HIPS.P2P.Common;
using HIPS.P2P.Common.Extensions;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Data.DataAccess.Repository;
using HIPS.P2P.Common.Model.UserIdentity;

#endregion

namespace HIPS.P2P.Business.Service
{
    public class DocumentTypeService : BusinessServiceBase
    {
        public DocumentTypeService(UserBase userContext)
            : base(userContext) {
        }

        #region Public Methods

        public List<DocumentType> List()
        {
            using (var repo = new DocumentTypeRepository(this.UserContext))
            {
                // No filter is passed, so the list is not narrowed here; the include loads each
                // type's PayloadSchemes with it.
                return repo.List(null, i => i.PayloadSchemes);
            }
        }

        #endregion

    }
}
