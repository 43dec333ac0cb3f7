/*
 * Lists, creates and deletes intermediary records, each matched by ServiceEndpointUri through an
 * IntermediaryRepository opened per call under the caller's UserContext. Create refuses a URI that
 * is already present with ItemAlreadyExistsException. Delete refuses an unknown URI, and also one
 * that still has delegates. Delegates therefore have to be detached first, for example through the
 * delegate service's Mediate with a null URI.
 */
using System.Collections.Generic;
using HIPS.P2P.Common.Exception;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Repository;

namespace HIPS.P2P.Business.Service
{
    public class IntermediaryService : BusinessServiceBase
    {
        // Constructors
        public IntermediaryService(UserBase userContext)
            : base(userContext)
        {
        }

        public List<Intermediary> List()
        {
            using (var repository = new IntermediaryRepository(UserContext, true))
            {
                return repository.List();
            }
        }

        public void Create(Intermediary newItem)
        {
            using (var repository = new IntermediaryRepository(UserContext, true))
            {
                // The duplicate check compares only ServiceEndpointUri; other fields of newItem
                // may repeat those of existing entries.
                var item = repository.Get(i => i.ServiceEndpointUri == newItem.ServiceEndpointUri);
                if (item != null)
                {
                    throw new ItemAlreadyExistsException(string.Format(
                        "Unable to create Intermediary with Service Endpoint URI '{0}'. Item already exists.",
                        newItem.ServiceEndpointUri));
                }
                repository.Add(newItem);
            }
        }

        public void Delete(string serviceEndpointUri)
        {
            using (var repository = new IntermediaryRepository(UserContext, true))
            {
                // The Delegates selector is passed so that the relationship check below can read
                // item.Delegates.
                var item = repository.Get(i => i.ServiceEndpointUri == serviceEndpointUri, i => i.Delegates);
                if (item == null)
                {
                    throw new ItemNotFoundException(string.Format(
                        "Unable to delete Intermediary with Service Endpoint URI '{0}'. Item could not be found.",
                        serviceEndpointUri));
                }
                // Blocks removal while any delegate still refers to this intermediary, throwing
                // ItemRelationshipException instead.
                if (item.Delegates.Count > 0)
                {
                    throw new ItemRelationshipException(string.Format(
                        "Unable to delete Intermediary with Service Endpoint URI '{0}'. Item is associated with one or more Delegates.",
                        serviceEndpointUri));
                }

                repository.Remove(item);
            }
        }
    }
}
