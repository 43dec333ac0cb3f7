/*
 * Holds the response code that EvaluateAndTransform treats as an empty HPI-I lookup.
 */
namespace HIPS.P2P.Resource.Hips
{
    public class Constants
    {
        public class HpiiServiceStatusCode
        {
            public const string NO_RESULTS = "WSE0035";
        }
    }
}
