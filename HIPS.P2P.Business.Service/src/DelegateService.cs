/*
 * Manages delegate records through a DelegateRepository opened per call under the caller's
 * UserContext. It lists delegates, switches their active flag, renumbers their priority order, and
 * attaches or detaches an intermediary. Each mutating method first looks the delegate up by
 * QualifiedIdentifier and throws ItemNotFoundException when it is absent, so nothing changes for
 * an unknown identifier. Changes are marked with Modify and committed with one Save before the
 * repository is disposed. Mediate also opens an IntermediaryRepository to turn an endpoint URI
 * into an IntermediaryId.
 */
using System.Collections.Generic;
using System.Linq;
using HIPS.P2P.Common.Exception;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Repository;

namespace HIPS.P2P.Business.Service
{
    public class DelegateService : BusinessServiceBase
    {
        // Constructors
        public DelegateService(UserBase userContext)
            : base(userContext)
        {
        }

        public List<Delegate> List()
        {
            using (var repository = new DelegateRepository(UserContext, true))
            {
                // Passes a null first argument and a selector for each delegate's Intermediary.
                // The list is returned from inside the using block, so it is produced before the
                // repository is disposed.
                return repository.List(null, i => i.Intermediary);
            }
        }

        public void Activate(string qualifiedIdentifier, bool isActive)
        {
            using (var repository = new DelegateRepository(UserContext, true))
            {
                var item = repository.Get(i => i.QualifiedIdentifier == qualifiedIdentifier);
                if (item == null)
                {
                    throw new ItemNotFoundException(string.Format(
                        "Unable to activate Delegate with Qualified Identifier '{0}'. Item could not be found.",
                        qualifiedIdentifier));
                }

                item.IsActive = isActive;
                repository.Modify(item);
                // Save is reached only after the lookup succeeded, so a missing delegate leaves
                // nothing saved.
                repository.Save();
            }
        }

        /// <summary>
        /// Moves one delegate in the ordering and rewrites the PriorityNumber of every delegate as
        /// 0 to n-1 in the new order; a null relative identifier moves it to the front.
        /// </summary>
        public void Prioritise(string qualifiedIdentifier, string relativeToDelegateQualifiedIdentifier)
        {
            using(var repository = new DelegateRepository(UserContext, true))
            {
                // Loads all delegates, because renumbering needs every entry and not only the one
                // being moved.
                List<Delegate> delegates = repository.List();

                // Verify the delegate to prioritise exists
                if (!delegates.Exists(i => i.QualifiedIdentifier == qualifiedIdentifier))
                {
                    throw new ItemNotFoundException(string.Format(
                        "Unable to prioritise delegate with Qualified Identifier '{0}'. Item could not be found.",
                        qualifiedIdentifier));
                }

                int? relativePriority;
                if(relativeToDelegateQualifiedIdentifier == null)
                {
                    // The list is non-empty here because the delegate to move was found. One below
                    // the smallest number, the moved delegate's own included, gives it the lowest
                    // sort key: a minimum of 0 gives relativePriority -1 and key -1, against
                    // others' keys 0, 2, 4.
                    relativePriority = delegates.Min(a => a.PriorityNumber) - 1;
                } else
                {
                    Delegate relativeToDel = delegates.SingleOrDefault(i => i.QualifiedIdentifier == relativeToDelegateQualifiedIdentifier);
                    if (relativeToDel == null)
                    {
                        throw new ItemNotFoundException(string.Format(
                            "Unable to prioritise above delegate with Qualified Identifier '{0}'. Item could not be found.",
                            relativeToDelegateQualifiedIdentifier));
                    }
                    // SingleOrDefault throws if two delegates share this identifier, so the target
                    // must be unique.
                    relativePriority = relativeToDel.PriorityNumber;
                }

                // Save a lot of processing by only modifying items which are not equal
                delegates.OrderBy(del => del.QualifiedIdentifier == qualifiedIdentifier ? 
                    relativePriority.Value * 2 + 1 : 
                    del.PriorityNumber * 2
                ).Select((del, index) => new { Delegate = del, NewPriorityNumber = index }).Where(a => a.Delegate.PriorityNumber != a.NewPriorityNumber).ToList().ForEach(a =>
                {
                    // Other delegates sort on twice their number and the moved one on twice the
                    // target's number plus one, so it lands right after the target without tying
                    // with it. For example, A=0, B=1, C=2 with A moved relative to C gives keys 5,
                    // 2, 4, order B, C, A and new numbers B=0, C=1, A=2. Only entries whose number
                    // changed reach Modify.
                    a.Delegate.PriorityNumber = a.NewPriorityNumber;
                    repository.Modify(a.Delegate);
                });
                // One Save commits all renumbered entries together.
                repository.Save();
            }
        }

        public void Mediate(string qualifiedIdentifier, string intermediaryServiceEndpointUri)
        {
            using (var repository = new DelegateRepository(UserContext, true))
            {
                var item = repository.Get(i => i.QualifiedIdentifier == qualifiedIdentifier);
                if (item == null)
                {
                    throw new ItemNotFoundException(string.Format(
                        "Unable to mediate delegate with Qualified Identifier '{0}'. Item could not be found.",
                        qualifiedIdentifier));
                }
                // A null URI detaches the delegate from any intermediary; otherwise the URI must
                // match an existing intermediary.
                if (intermediaryServiceEndpointUri == null)
                {
                    item.IntermediaryId = null;
                }
                else
                {
                    // A separate repository resolves the URI. Only its IntermediaryId is copied
                    // onto the delegate, and the outer repository saves that change.
                    using (var intermediaryRepository = new IntermediaryRepository(UserContext, true))
                    {
                        var intermediary = intermediaryRepository.Get(i => i.ServiceEndpointUri == intermediaryServiceEndpointUri);
                        if (intermediary == null)
                        {
                            throw new ItemNotFoundException(string.Format(
                                "Unable to mediate delegate using intermediary with Service Endpoint URI '{0}'. Item could not be found.",
                                intermediaryServiceEndpointUri));
                        }
                        item.IntermediaryId = intermediary.IntermediaryId;
                    }
                }
                repository.Modify(item);
                repository.Save();
            }
        }
    }
}
