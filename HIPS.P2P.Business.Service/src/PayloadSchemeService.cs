/*
 * Lists payload schemes, and reads or changes the active flag of one scheme found by
 * QualifiedIdentifier. Each call works through a PayloadSchemeRepository opened under the caller's
 * UserContext. A lookup that finds nothing throws ItemNotFoundException, so Get returns a scheme
 * or throws, never null.
 */
using System.Collections.Generic;
using HIPS.P2P.Common.Exception;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Repository;

namespace HIPS.P2P.Business.Service
{
    public class PayloadSchemeService : BusinessServiceBase
    {
        // Constructors
        public PayloadSchemeService(UserBase userContext)
            : base(userContext)
        {
        }

        public List<PayloadScheme> List()
        {
            using (var repository = new PayloadSchemeRepository(UserContext, true))
            {
                // Alongside the null first argument, the two selectors name each scheme's
                // DocumentType and PayloadPackaging.
                return repository.List(null, i => i.DocumentType, i => i.PayloadPackaging);
            }
        }

        public void Activate(string qualifiedIdentifier, bool isActive)
        {
            using (var repository = new PayloadSchemeRepository(UserContext, true))
            {
                var item = repository.Get(i => i.QualifiedIdentifier == qualifiedIdentifier);
                if (item == null)
                {
                    throw new ItemNotFoundException(string.Format(
                        "Unable to activate Payload Scheme with Qualified Identifier '{0}'. Item could not be found.",
                        qualifiedIdentifier));
                }

                // The flag is set as given, so passing the current value still calls Modify.
                item.IsActive = isActive;
                repository.Modify(item);
            }
        }

        public PayloadScheme Get(string qualifiedIdentifier)
        {
            using (var repository = new PayloadSchemeRepository(UserContext, true))
            {
                // Unlike List, this lookup passes no selectors, so DocumentType and
                // PayloadPackaging are not requested for the returned item.
                var item = repository.Get(i => i.QualifiedIdentifier == qualifiedIdentifier);
                if (item == null)
                {
                    throw new ItemNotFoundException(string.Format(
                        "Unable to resolve Payload Scheme with Qualified Identifier '{0}'. Item could not be found.",
                        qualifiedIdentifier));
                }

                return item;
            }
        }
    }
}
