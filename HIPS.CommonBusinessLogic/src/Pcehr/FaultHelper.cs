using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using HIPS.CommonSchemas;
using HIPS.PcehrSchemas;
using Torvirix.VendorLibrary.PCEHR.DocumentRepository;

namespace HIPS.CommonBusinessLogic.Pcehr
{
    public class FaultHelper
    {
        private static Regex NpdrErrorCodeRegex = new Regex(@"MEDVIEW_REPOSITORY_\d+");

        /// <summary>
        /// Each set below is looked up by the exact code text captured by the regexes. A new code
        /// must match one of those patterns or it will never be classified.
        /// </summary>
        private static HashSet<string> PCEHR_COMPLETED_WITH_WARNINGS_CODES = new HashSet<string> {
      /*
               * 1 - Successful - the doc has been successfully submitted to the PCEHR
               *   CDA Error Warning Codes
               */
      "PCEHR_ERROR_3007"};

        /// <summary>
        /// The first code is listed twice; HashSet ignores the repeat.
        /// </summary>
        private static HashSet<string> PCEHR_PERMANENT_FAILURE_CODES = new HashSet<string> {
      /*
               * 3 - Permanent Failure - a hard error has occured. This document will never upload successfully until these problems are fixed. The CDA
               *   document will have to be regenerated.
               *   CDA Error Codes
               */
      "PCEHR_ERROR_3002",
      "PCEHR_ERROR_2501",
      "PCEHR_ERROR_3001",
      "PCEHR_ERROR_3002",
      "PCEHR_ERROR_3003",
      "PCEHR_ERROR_3004",
      "PCEHR_ERROR_3005",
      "PCEHR_ERROR_3006",
      "PCEHR_ERROR_3008",
      "PCEHR_ERROR_3501",
      "PCEHR_ERROR_3502",
      "PCEHR_ERROR_3503",
      /*
               *   Registry Error Codes
               */
      "PCEHR_ERROR_0001",
      "PCEHR_ERROR_0002",
      "PCEHR_ERROR_0003",
      "PCEHR_ERROR_0004",
      "PCEHR_ERROR_0006",
      "PCEHR_ERROR_0007",
      "PCEHR_ERROR_0008",
      "PCEHR_ERROR_0009",
      "PCEHR_ERROR_0010",
      "PCEHR_ERROR_0501",
      "PCEHR_ERROR_0502",
      "PCEHR_ERROR_0503",
      "PCEHR_ERROR_0504",
      "PCEHR_ERROR_0505",
      "PCEHR_ERROR_0506",
      "PCEHR_ERROR_0509",
      "PCEHR_ERROR_0510",
      "PCEHR_ERROR_0511",
      "PCEHR_ERROR_0512",
      "PCEHR_ERROR_0513",
      "PCEHR_ERROR_0514",
      "PCEHR_ERROR_0519",
      "PCEHR_ERROR_0520",
      "PCEHR_ERROR_0521",
      "PCEHR_ERROR_0522",
      "PCEHR_ERROR_0523",
      "PCEHR_ERROR_0524",
      "PCEHR_ERROR_0525",
      "PCEHR_ERROR_0526",
      /*
               *   NPDR ERROR CODES
               */
      "MEDVIEW_REPOSITORY_003",
      "MEDVIEW_REPOSITORY_004",
      "MEDVIEW_REPOSITORY_006",
      "MEDVIEW_REPOSITORY_007",
      "MEDVIEW_REPOSITORY_008",
      "MEDVIEW_REPOSITORY_010",
      "MEDVIEW_REPOSITORY_011",
      "MEDVIEW_REPOSITORY_012",
      "MEDVIEW_REPOSITORY_014",
      "MEDVIEW_REPOSITORY_015",
      "MEDVIEW_REPOSITORY_016" };

        private static HashSet<string> PCEHR_SUCCESS_MESSAGES = new HashSet<string> {
      /*
               * 0 - Success - the docs have been uploaded/registered without error OR the document has previously (successfully) uploaded
               *
               */
      "PCEHR_SUCCESS",
      "urn:oasis:names:tc:ebxml-regrep:ResponseStatusType:Success" };

        private static HashSet<string> PCEHR_TRANSIENT_FAILURE_CODES = new HashSet<string> {
      /*
               * 2 - Transient Failure - a soft error has occured that may be re-intentable at a later point.
               *   Registry Error Codes
               *   PCEHR_ERROR_0005 - Error encountered writing to registry database
               *   PCEHR_ERROR_0011 - Too many documents in a submission
               *   CDA Error Codes
               */
      "PCEHR_ERROR_0005",
      "PCEHR_ERROR_0011",
      "PCEHR_ERROR_0012",
      "PCEHR_ERROR_0013",
      "PCEHR_ERROR_0014",
      "PCEHR_ERROR_0507",
      "PCEHR_ERROR_0515",
      "PCEHR_ERROR_0516",
      "PCEHR_ERROR_0517",
      "PCEHR_ERROR_0518" };

        private static Regex PcehrErrorCodeRegex = new Regex(@"PCEHR_ERROR_\d+");

        /// <summary>
        /// Classifies the registry error list returned by the PCEHR
        /// </summary>
        /// <param name="errorList">Registry Error List</param>
        /// <returns>Fault Action type</returns>
        internal static FaultAction Classify(RegistryErrorList errorList)
        {
            var action = FaultAction.Unknown;

            // A missing error list means the service reported no errors, so this counts as
            // success.
            if (errorList == null)
            {
                action = FaultAction.Success;
            }
            else
            {
                // When the highest severity is only a warning, the codes are not looked at at all.
                // Any codes in the list are classified only for higher severities.
                if (errorList.highestSeverity == PcehrResponseStrings.ErrorSeverityTypeWarning)
                {
                    action = FaultAction.CompletedWithWarning;
                }
                else
                {
                    // Only each error's codeContext text is classified. The code is found inside
                    // that text by a regex, so surrounding words do not matter.
                    action = ClassifyMessages((from error in errorList.RegistryError select error.codeContext).ToArray());
                }
            }

            return action;
        }

        /// <summary>
        /// Classifies the messages.
        /// Ref: Mapping TORVIRIX v1.2.0 PCEHR error codes to HIPS fault actions (fullstop)
        /// </summary>
        /// <param name="messages">List of messages to classify</param>
        /// <returns>Fault Action type</returns>
        internal static FaultAction ClassifyMessages(params string[] messages)
        {
            // An empty list counts as success. A null array would throw here, because the length
            // is read before anything else.
            if (messages.Length == 0) return FaultAction.Success;

            // If no message matches any known code or text, the result stays Unknown, which
            // ConvertToHipsResponseIndicator maps to UnexpectedSystemError.
            var action = FaultAction.Unknown;
            foreach (var message in messages)
            {
                // Each message is classified on its own and then merged, so the overall result is
                // the most severe one seen, whatever the order. For example, warning then
                // permanent then transient gives PermanentFailure.
                switch (Classify(message))
                {
                    case FaultAction.Success:
                        // A success never lowers a result that is already a warning or a failure;
                        // it only replaces Unknown or an earlier Success.
                        if (action != FaultAction.PermanentFailure &&
                            action != FaultAction.TransientFailure &&
                            action != FaultAction.CompletedWithWarning)
                            action = FaultAction.Success;
                        break;
                    case FaultAction.CompletedWithWarning:
                        // A warning cannot override either failure. Here "continue" skips to the
                        // next message, so it acts like the break in the other cases.
                        if (action == FaultAction.PermanentFailure ||
                            action == FaultAction.TransientFailure)
                            continue;
                        action = FaultAction.CompletedWithWarning;
                        break;
                    case FaultAction.TransientFailure:
                        // A transient failure replaces success or warning but never a permanent
                        // failure.
                        if (action == FaultAction.PermanentFailure)
                            continue;
                        action = FaultAction.TransientFailure;
                        break;
                    // A permanent failure is the most severe result and always wins.
                    case FaultAction.PermanentFailure:
                        action = FaultAction.PermanentFailure;
                        break;
                }
            }

            return action;
        }

        /// <summary>
        /// Converts to hips response indicator.
        /// </summary>
        /// <param name="action">The HIPS fault action.</param>
        /// <returns>The HIPS response indicator that matches the fault action</returns>
        internal static HipsResponseIndicator ConvertToHipsResponseIndicator(FaultAction action)
        {
            // Unknown, and any value not listed here, is reported as an unexpected system error
            // rather than a success.
            switch (action)
            {
                case FaultAction.Success:
                    return HipsResponseIndicator.Success;

                case FaultAction.CompletedWithWarning:
                    return HipsResponseIndicator.WarningUserActionRequired;

                case FaultAction.TransientFailure:
                    return HipsResponseIndicator.SystemProblemRetryMayBeRequired;

                case FaultAction.PermanentFailure:
                    return HipsResponseIndicator.SystemProblemUserActionRequired;

                default:
                    return HipsResponseIndicator.UnexpectedSystemError;
            }
        }

        /// <summary>
        /// Classifies the specified message.
        /// Ref: Mapping TORVIRIX v1.2.0 PCEHR error codes to HIPS fault actions (fullstop)
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>fault action id</returns>
        private static FaultAction Classify(string message)
        {
            var action = FaultAction.Unknown;
            // Codes are matched anywhere within the message, not against the whole string. The
            // PCEHR_ERROR pattern is tried first and the NPDR pattern only if it does not match.
            var match = PcehrErrorCodeRegex.Match(message);
            if (!match.Success)
            {
                match = NpdrErrorCodeRegex.Match(message);
            }

            if (match.Success)
            {
                var code = match.Value;
                // These checks are not exclusive; a later set overrides an earlier one. A code
                // listed both as transient and as permanent therefore ends up permanent. A matched
                // code found in no set stays Unknown.
                if (PCEHR_COMPLETED_WITH_WARNINGS_CODES.Contains(code))
                {
                    action = FaultAction.CompletedWithWarning;
                }

                if (PCEHR_TRANSIENT_FAILURE_CODES.Contains(code))
                {
                    action = FaultAction.TransientFailure;
                }

                if (PCEHR_PERMANENT_FAILURE_CODES.Contains(code))
                {
                    action = FaultAction.PermanentFailure;
                }
            }
            else
            {
                // Free-text checks apply only when no code pattern matched, and they run in this
                // order. A message holding the duplicate-identifier text is treated as a warning
                // even if it also contains one of the other texts.
                if (message.Contains(PcehrResponseStrings.RegistryErrorCodeContextDuplicateIdentifier))
                {
                    action = FaultAction.CompletedWithWarning;
                }
                else if (message.Contains(PcehrResponseStrings.HttpRequestForbidden))
                {
                    action = FaultAction.PermanentFailure;
                }
                else if (message.Contains(PcehrResponseStrings.NoEndpointListening))
                {
                    action = FaultAction.TransientFailure;
                }
                else if (PCEHR_SUCCESS_MESSAGES.Contains(message))
                {
                    action = FaultAction.Success;
                }
            }

            return action;
        }
    }
}
