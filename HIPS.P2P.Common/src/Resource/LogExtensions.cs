/*
 * Writes log4net entries tagged with the current user and SOAP message. Every public logging
 * method first calls SetContext, which stores user and message details in ThreadContext
 * properties, then logs: exceptions and validation results at Error, activity messages at the
 * level their own Level maps to.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using log4net;
using log4net.Util;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using System.ServiceModel;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;

namespace HIPS.P2P.Common.Resource
{
   public static class LogExtensions
   {
      private const string SOAP_ACTION = "soap_action";
      private const string SOAP_MESSAGE_ID = "soap_message_id";
      private const string ACCESSING_HPIO = "accessing_hpio";
      private const string USER_ID = "user_id";
      private const string USER_NAME = "user_name";

      /// <summary>
      /// Falls back to the exception's own Message when no message is given; the exception is
      /// passed to log4net as well.
      /// </summary>
      public static void Exception(this ILog log, UserBase user, System.Exception ex, string message = null)
      {
         SetContext(user);

         if(message == null)
         {
            message = ex.Message;
         }

         log.Error(message, ex);
      }

      public static void ActivityMessage(this ILog log, UserBase user, ActivityMessage activityMessage)
      {
         SetContext(user);

         // Example: origin torvirix.hips, code 12 and description Bad input give torvirix.hips.12:
         // Bad input.
         string message = string.Format(
               "{0}.{1}: {2}",
               activityMessage.Origin,
               activityMessage.Code,
               activityMessage.Description);

         // Error, Information and Warning map to log4net's Error, Info and Warn; any other level
         // is written at Debug.
         if(activityMessage.Level == ActivityMessageLevel.Error)
         {
            log.Error(message);
         }
         else if(activityMessage.Level == ActivityMessageLevel.Information)
         {
            log.Info(message);
         }
         else if(activityMessage.Level == ActivityMessageLevel.Warning)
         {
            log.Warn(message);
         }
         else
         {
            log.Debug(message);
         }
      }

      public static void ValidationResult(this ILog log, UserBase user, Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult result)
      {
         SetContext(user);

         // Formats the target's type name (its full name with namespace), the key and the message;
         // validation results are always logged as errors.
         string message = string.Format(
            "{0}.{1}: {2}",
            result.Target.GetType(),
            result.Key,
            result.Message);

         log.Error(message);
      }

      /// <summary>
      /// ThreadContext properties stay on the thread until overwritten, so the values set here also
      /// tag later log lines on the same thread.
      /// </summary>
      public static void SetContext(this UserBase user)
      {
         var context = ThreadContext.Properties;
         // Outside a WCF operation the SOAP action and message ID are left as they were, possibly
         // from an earlier call on this thread.
         if(OperationContext.Current != null)
         {
            context[SOAP_ACTION] = OperationContext.Current.IncomingMessageHeaders.Action;
            context[SOAP_MESSAGE_ID] = OperationContext.Current.IncomingMessageHeaders.MessageId;
         }

         // The first matching user type wins: provider users get USER_ID HPII/<HpiI>, local users
         // <Domain>/<Login>, responsible users their Identifier.
         var providerUser = user as ProviderUser;
         if(providerUser != null)
         {
            context[ACCESSING_HPIO] = providerUser.AccessingHpio;
            context[USER_ID] = string.Format("HPII/{0}", providerUser.HpiI);
            context[USER_NAME] = string.Format("{0} {1}", providerUser.GivenNames, providerUser.FamilyName);
         }
         else
         {
            var localUser = user as LocalUser;
            if(localUser != null)
            {
               context[ACCESSING_HPIO] = localUser.AccessingHpio;
               context[USER_ID] = string.Format("{0}/{1}", localUser.Domain, localUser.Login);
               context[USER_NAME] = string.Format("{0} {1}", localUser.GivenNames, localUser.FamilyName);
            }
            else
            {
               var responsibleUserBase = user as ResponsibleUser;
               if(responsibleUserBase != null)
               {
                  context[ACCESSING_HPIO] = responsibleUserBase.AccessingHpio;
                  context[USER_ID] = responsibleUserBase.Identifier;
                  context[USER_NAME] = responsibleUserBase.Name;
               }
               else
               {
                  context[ACCESSING_HPIO] = "unknown";
                  context[USER_ID] = "unknown";
                  context[USER_NAME] = "unknown";
               }
            }
         }
      }
   }
}
