/*
 * Shuts a WCF communication object down; null is ignored and a failed or faulted close ends in
 * Abort.
 */
using System;
using System.ServiceModel;

namespace HIPS.P2P.Common.Resource
{
   public static class ICommunicationBaseExtensions
   {
      public static void DisposeSafely(this ICommunicationObject client)
      {
         if (client == null)
         {
            return;
         }

         try
         {
            // Close the socket
            if (client.State == CommunicationState.Faulted)
            {
               // Close on a faulted object throws, so it is aborted directly.
               client.Abort();
            }
            else
            {
               client.Close();
            }
         }
         catch (CommunicationException)
         {
            client.Abort();
         }
         catch (TimeoutException)
         {
            client.Abort();
         }
         catch (System.Exception)
         {
            client.Abort();
            // Other exceptions still abort the object but are passed on to the caller.
            throw;
         }
      }
   }
}
