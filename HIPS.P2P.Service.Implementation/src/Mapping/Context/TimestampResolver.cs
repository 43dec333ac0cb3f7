/*
 * Resolves a timestamp during mapping: the source's DateModified when the source is a ModelBase,
 * otherwise null, and always null when the mapping options hold the omit key; one resolver
 * instance is shared through a static property.
 */
using AutoMapper;
using HIPS.P2P.Common.Model;

namespace HIPS.P2P.Service.Implementation.Mapping.Context
{
    public class TimestampResolver : IValueResolver
    {
        public const string OMIT_TIMESTAMPS_KEY = "OMIT_TIMESTAMPS";
        private static TimestampResolver sharedInstance;

        public static TimestampResolver Resolver
        {
            get 
            {
                if (sharedInstance == null)
                {
                    sharedInstance = new TimestampResolver();
                }
                return sharedInstance;
            }
        }

        public ResolutionResult Resolve(ResolutionResult source)
        {
            ResolutionResult result = new ResolutionResult(source.Context);

            // Checked first, so the key's presence alone, whatever value is stored under it,
            // suppresses the timestamp even for ModelBase sources.
            if (source.Context.Options.Items.ContainsKey(OMIT_TIMESTAMPS_KEY))
            {
                result = result.New(null);
            }
            else if(source.Value is ModelBase)
            {
                ModelBase model = source.Value as ModelBase;
                result = result.New(model.DateModified);
            }
            else
            {
                // Also covers a null source value, since null is not a ModelBase.
                result = result.New(null);
            }

            return result;
        }
    }
}
