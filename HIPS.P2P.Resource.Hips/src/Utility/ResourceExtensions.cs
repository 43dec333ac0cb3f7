/*
 * Converts between P2P model values and HPI-I schema values. It parses sex and state codes into
 * search enums and turns HPI-I statuses into one-letter codes and descriptions. It also turns an
 * HpiiQueryResponse into an ActivityResult by checking the HIPS status, the empty-result code and
 * a service message code. For errors, it takes the code and text from the first service message.
 */
using System;
using System.Linq;

using HIPS.P2P.Common;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Resource.Hips.Mapping;

using torvirix.mcaR50.ProviderSearchForProviderIndividual;


namespace HIPS.P2P.Resource.Hips.Utility
{
    internal static class ResourceExtensions
    {
       internal static SexType ToSexType(this ReferenceItem item)
        {
            SexType result;
            // The TryParse outcome is not checked: an unmatched or null code leaves result at the
            // enum default of 0, so no exception is raised. The match is case-sensitive and also
            // accepts numeric strings.
            Enum.TryParse(item.Code, out result);

            return result;
        }

        internal static StateType? ToStateType(this ProviderLocationAddress item)
        {
            // Although the return type is nullable, result is always assigned, so this never
            // returns null; an unmatched state code gives the enum default.
            StateType result;  
            Enum.TryParse(item.State.Code, out result);

            return result;
        }

        /// <summary>
        /// Any status other than the three listed maps to an empty string, both here and in the
        /// description method below.
        /// </summary>
        internal static string ToProviderIdentifierStatusCode(this HpiiSchemas.Enumerators.HpiiStatus item)
        {
            switch (item)
            {
                case HpiiSchemas.Enumerators.HpiiStatus.Active:
                    return "A";
                case HpiiSchemas.Enumerators.HpiiStatus.Deactivated:
                    return "D";
                case HpiiSchemas.Enumerators.HpiiStatus.Retired:
                    return "R";
                default:
                    return string.Empty;
            }
        }

        internal static string ToProviderIdentifierStatusDescription(this HpiiSchemas.Enumerators.HpiiStatus item)
        {
            switch (item)
            {
                case HpiiSchemas.Enumerators.HpiiStatus.Active:
                    return "Active";
                case HpiiSchemas.Enumerators.HpiiStatus.Deactivated:
                    return "Deactivated";
                case HpiiSchemas.Enumerators.HpiiStatus.Retired:
                    return "Retired";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Success with the no-results code gives OK and leaves Result unset. Success otherwise
        /// maps the response, then downgrades it to Error with code UA-RESOLVED when a resolved
        /// service message is present. Any other HIPS status gives Error with exactly one message.
        /// </summary>
        internal static ActivityResult<ProviderIndividualHpii> EvaluateAndTransform(this HpiiSchemas.HpiiQueryResponse result)
        {
            var activityResult = new ActivityResult<ProviderIndividualHpii>();

            if (result.HipsResponse.Status == CommonSchemas.HipsResponseIndicator.Success)
            {             
                activityResult.Status = ActivityStatus.OK;

                if (result.HipsResponse.ResponseCode != Constants.HpiiServiceStatusCode.NO_RESULTS)
                {
                    activityResult.Result = ObjectMapper.Map<ProviderIndividualHpii>(result);

                    //HPI-I can be found, but it is withdrawn from public view because it is resolved.
                    if(result.IsResolved())
                    {
                        // Both the top-level id and the nested status object are overwritten so
                        // they agree, which requires the mapped ProviderIdentifierStatus to be
                        // non-null.
                        activityResult.Result.ProviderIdentifierStatusId = (int)Common.ProviderIdentifierStatus.UnresolvedAlert_Resolved;
                        activityResult.Result.ProviderIdentifierStatus.ProviderIdentifierStatusId = (int)Common.ProviderIdentifierStatus.UnresolvedAlert_Resolved;
                        activityResult.Result.ProviderIdentifierStatus.Code = "UA-RESOLVED";

                        activityResult.Status = ActivityStatus.Error;
                    }
                }
            }
            else
            {               
                activityResult.Status = ActivityStatus.Error;           
                // Code and text come from the first service message when there is one; otherwise
                // the code is empty and the text is the HIPS error message.
                activityResult.Messages.Add(new ActivityMessage()
                {
                    Code = result.GetCode(),
                    Description = result.GetMessage(),
                    Level = ActivityMessageLevel.Error,
                    Origin = "torvirix.hips"
                }); 
            }

            return activityResult;
        }

        internal static bool IsResolved(this HpiiSchemas.HpiiQueryResponse result)
        {
            //This is indicated by a service message with the resolved status code;
            if(result.ServiceMessagesType != null && result.ServiceMessagesType.serviceMessage != null)
            {
                // A match anywhere in the list counts, not only in the first message.
                return result.ServiceMessagesType.serviceMessage.Any(m => m.code == "WSE0134");
            }

            return false;
        }

        internal static string GetCode(this HpiiSchemas.HpiiQueryResponse result)
        {
            if (result.ServiceMessagesType != null && result.ServiceMessagesType.serviceMessage != null)
            {
                // Reads index 0, so a non-null serviceMessage array is expected to hold at least
                // one entry.
                return result.ServiceMessagesType.serviceMessage[0].code;
            }

            return string.Empty;
        }

        internal static string GetMessage(this HpiiSchemas.HpiiQueryResponse result)
        {
            if (result.ServiceMessagesType != null && result.ServiceMessagesType.serviceMessage != null)
            {
                return result.ServiceMessagesType.serviceMessage[0].reason;
            }

            // With no service messages, the text falls back to the HIPS error message, while
            // GetCode returns an empty string.
            return result.HipsResponse.HipsErrorMessage;
        }
    }
}
