/*
 * Supplies the subscription system identifier for a mapped request by wrapping it in a subRefUri.
 * The identifier is the SubscriptionSystemIdentifier of the Subscription stored under the
 * "context" mapping item.
 */
using AutoMapper;

using HIPS.P2P.Common.Model;
using HIPS.P2P.Resource.Neps.Contract.Subscription;

namespace HIPS.P2P.Resource.Neps.Mapping
{
    internal class SubscriptionContextResolver : IValueResolver
    {
        public ResolutionResult Resolve(ResolutionResult source)
        {
            var subscription = source.Context.Options.Items["context"] as Subscription;
            var subRefUri = new subRefUri { Value = subscription.SubscriptionSystemIdentifier };

            return new ResolutionResult(source.Context.CreateValueContext(subRefUri));
        }
    }

}
