/*
 * Client message inspector that copies each outgoing request and incoming reply into the shared
 * audit list as indented XML text, then hands WCF an unread copy of each message.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.Xml;
using HIPS.P2P.Common.Model;
using System.Text;
using System.Linq;

namespace HIPS.P2P.Common.Resource
{
   public class MessageAuditingInspector : IClientMessageInspector
   {
      private readonly List<ResourceAudit> auditRecords;

      public MessageAuditingInspector(List<ResourceAudit> auditRecords)
      {
         this.auditRecords = auditRecords;
      }

      public object BeforeSendRequest(ref Message request, IClientChannel channel)
      {
         // A Message can be read only once, so it is buffered; int.MaxValue sets no size limit on
         // the copy.
         MessageBuffer buffer = request.CreateBufferedCopy(int.MaxValue);
         auditRecords.SetRequest(GetMessageString(buffer));
         // Replaces the consumed original; returning null means no correlation state.
         request = buffer.CreateMessage();
         return null;
      }

      public void AfterReceiveReply(ref Message reply, object correlationState)
      {
         MessageBuffer buffer = reply.CreateBufferedCopy(int.MaxValue);
         // we don't need the correlation state because we don't support asynch (see http://msdn.microsoft.com/en-au/library/system.servicemodel.dispatcher.iclientmessageinspector.afterreceivereply.aspx )
         // so just retrieve the last record (most deeply nested request/response pair)
         auditRecords.Last().SetResponse(GetMessageString(buffer));
         reply = buffer.CreateMessage();
      }

      private static string GetMessageString(MessageBuffer buffer)
      {
         var message = buffer.CreateMessage();
         var sb = new StringBuilder();

         // The audited text is re-indented and has no XML declaration, so it is not byte-for-byte
         // what went over the wire.
         var xmlSettings = new XmlWriterSettings() { Indent = true, OmitXmlDeclaration = true };

         using(var xw = XmlWriter.Create(sb, xmlSettings))
         {
            message.WriteMessage(xw);
         }

         return sb.ToString();
      }
   }
}
