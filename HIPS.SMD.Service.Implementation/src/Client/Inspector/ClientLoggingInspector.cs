/*
 * Records the serialized text, message IDs and fault status of each outgoing request and incoming
 * reply of a WCF client call into the ServiceInvocation given at construction. Both hooks buffer
 * the message, turn one copy into a string through ConvertMessageToString, then hand the channel a
 * fresh copy from the same buffer, since a Message can be read only once.
 */
using System;
using System.IO;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.Xml;

namespace HIPS.SMD.Service.Implementation.Client.Inspector
{
	public class ClientLoggingInspector : IClientMessageInspector
	{
		private ServiceInvocation invocation;

		public ClientLoggingInspector( ServiceInvocation invocation )
		{
			this.invocation = invocation ;
		}

		public void AfterReceiveReply( ref Message reply, object correlationState )
		{
			// Buffering consumes the original reply; int.MaxValue places no practical size limit
			// on the copy.
			MessageBuffer buffer = reply.CreateBufferedCopy( int.MaxValue ) ;

			Message response = buffer.CreateMessage() ;

			invocation.Response = ConvertMessageToString( response ) ;
			invocation.IsResponseFault = reply.IsFault;

			// The ID is set only when the reply carries a MessageId header; otherwise any earlier
			// value stays.
			if( reply != null && reply.Headers != null && reply.Headers.MessageId != null )
			{
				invocation.ResponseMessageId = reply.Headers.MessageId.ToString();
			}

			// Rewrite the message for further processing
			reply = buffer.CreateMessage() ;
		}

		public object BeforeSendRequest( ref Message request, System.ServiceModel.IClientChannel channel )
		{
			// Convert the request message to string
			MessageBuffer buffer = request.CreateBufferedCopy( int.MaxValue ) ;

			Message responseMessage = buffer.CreateMessage() ;

			invocation.Request = ConvertMessageToString( responseMessage ) ;

			if( request != null && request.Headers != null && request.Headers.MessageId != null )
			{
				invocation.RequestMessageId = request.Headers.MessageId.ToString();
			}

			// Rewrite the message for further processing
			request = buffer.CreateMessage() ;

			// No correlation state is kept, so AfterReceiveReply receives null.
			return null ;
		}

		private string ConvertMessageToString( Message msg )
	    {
			MemoryStream ms = new MemoryStream() ;

	        // Set up the writer
	        XmlWriterSettings ws = new XmlWriterSettings() ;
	        ws.Indent = false ;
	        // Yields one compact string without the XML declaration.
	        ws.OmitXmlDeclaration = true ;

	        // Write the message to the writer
	        XmlWriter writer = XmlWriter.Create( ms, ws ) ;
	        msg.WriteMessage( writer ) ;
	        writer.Close() ;

	        // Get the string
	        ms.Position = 0 ;
	        string rVal = new StreamReader( ms ).ReadToEnd() ;
	        return rVal ;
		}
	}
}
