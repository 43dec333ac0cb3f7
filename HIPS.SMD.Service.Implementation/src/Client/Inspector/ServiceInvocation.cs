/*
 * Holds the request and reply XML text, their message IDs and whether the reply was a fault, as
 * the client inspector fills them in during a call.
 */
namespace HIPS.SMD.Service.Implementation.Client.Inspector
{
	public class ServiceInvocation
	{
		private string request ;
		private string response ;
		/// <summary>
		/// Stays false until a reply arrives; the ID fields stay null when a message has no
		/// MessageId header.
		/// </summary>
		private bool isResponseFault ;

		private string requestMessageId ;
		private string responseMessageId ;

		public string Request
		{
			get { return this.request; }
			set { this.request = value; }
		}

		public string Response
		{
			get { return this.response; }
			set { this.response = value; }
		}

		public string RequestMessageId
		{
			get { return this.requestMessageId; }
			set { this.requestMessageId = value; }
		}

		public string ResponseMessageId
		{
			get { return this.responseMessageId; }
			set { this.responseMessageId = value; }
		}

		public bool IsResponseFault
		{
			get { return this.isResponseFault; }
			set { this.isResponseFault = value; }
		}
	}
}
