// Stand-in for the Torvirix vendor library (HI service): the asynchronous batch search for provider
// individuals (HPI-I). The national HI service cannot be reached here, so each search of a
// submitted batch is answered by the stand-in's single search (ProviderSearchForProviderIndividualClient,
// from Data/providers.xml) when the batch is submitted, and the answers are kept, in this process,
// until the batch is retrieved.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using torvirix.mcaR50.ProviderSearchForProviderIndividual;

namespace Torvirix.VendorLibrary.HI
{
    /// <summary>
    /// Submits batches of provider individual searches to the HI service and retrieves their
    /// results.
    /// </summary>
    public class ProviderBatchAsyncSearchForProviderIndividualClient
    {
        /// <summary>
        /// The results of the batches submitted and not yet retrieved, by batch identifier.
        /// </summary>
        private static readonly ConcurrentDictionary<string, List<KeyValuePair<string, searchForProviderIndividualResponse>>> Batches =
            new ConcurrentDictionary<string, List<KeyValuePair<string, searchForProviderIndividualResponse>>>();

        /// <summary>
        /// Submits a batch of searches.
        /// </summary>
        /// <param name="searches">The searches, each with the identifier the caller gives it.</param>
        /// <returns>The identifier of the batch, to retrieve its results with.</returns>
        public string SubmitSearchForProviderIndividual(IList<KeyValuePair<string, searchForProviderIndividual>> searches)
        {
            if (searches == null || searches.Count == 0)
            {
                throw new ArgumentException("A batch needs at least one search.", "searches");
            }

            ProviderSearchForProviderIndividualClient search = new ProviderSearchForProviderIndividualClient();
            List<KeyValuePair<string, searchForProviderIndividualResponse>> results = searches
                .Select(s => new KeyValuePair<string, searchForProviderIndividualResponse>(s.Key, search.SearchForProviderIndividual(s.Value)))
                .ToList();
            string batchIdentifier = Guid.NewGuid().ToString();
            Batches[batchIdentifier] = results;
            return batchIdentifier;
        }

        /// <summary>
        /// Retrieves the results of a batch; a batch is retrieved once.
        /// </summary>
        /// <param name="batchIdentifier">The identifier of the batch.</param>
        /// <returns>The result of each search, with the identifier the caller gave it.</returns>
        /// <exception cref="ArgumentException">No batch has the identifier, or it was retrieved
        /// before.</exception>
        public IList<KeyValuePair<string, searchForProviderIndividualResponse>> RetrieveSearchForProviderIndividual(string batchIdentifier)
        {
            List<KeyValuePair<string, searchForProviderIndividualResponse>> results;
            if (batchIdentifier == null || !Batches.TryRemove(batchIdentifier, out results))
            {
                throw new ArgumentException("No batch of searches has the identifier " + batchIdentifier + ".", "batchIdentifier");
            }

            return results;
        }
    }
}
