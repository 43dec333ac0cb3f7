using System;
using System.ServiceModel;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Xml;

namespace HIPS.SMD.Service.Contract.Types.Smr
{
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://torvirix.hips.smd/smd/svc/SealedMessageRetrieval/2011")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[Serializable]
	public class retrieve {
		
		private int limitField;
		
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public int limit {
			get {
				return this.limitField;
			}
			set {
				this.limitField = value;
			}
		}
	}
	
	[MessageContract(IsWrapped=false)]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
	public class retrieveRequest {
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://torvirix.hips.smd/smd/svc/SealedMessageRetrieval/2011", Order=0)]
		public HIPS.SMD.Service.Contract.Types.Smr.retrieve retrieve;
		
		public retrieveRequest() {
		}
		
		public retrieveRequest(HIPS.SMD.Service.Contract.Types.Smr.retrieve retrieve) {
			this.retrieve = retrieve;
		}
	}
	
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://torvirix.hips.smd/smd/svc/SealedMessageRetrieval/2011")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[Serializable]
	public class retrieveResponse {
		
		private int totalNumberAvailableField;
		
		private SealedMessageType[] messageField;
		
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public int totalNumberAvailable {
			get {
				return this.totalNumberAvailableField;
			}
			set {
				this.totalNumberAvailableField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("message", Order=1)]
		public SealedMessageType[] message {
			get {
				return this.messageField;
			}
			set {
				this.messageField = value;
			}
		}
	}
	
	[MessageContract(IsWrapped=false)]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
	public class retrieveResponse1 {
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://torvirix.hips.smd/smd/svc/SealedMessageRetrieval/2011", Order=0)]
		public HIPS.SMD.Service.Contract.Types.Smr.retrieveResponse retrieveResponse;
		
		public retrieveResponse1() {
		}
		
		public retrieveResponse1(HIPS.SMD.Service.Contract.Types.Smr.retrieveResponse retrieveResponse) {
			this.retrieveResponse = retrieveResponse;
		}
	}
	
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://torvirix.hips.smd/smd/svc/SealedMessageRetrieval/2011")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[Serializable]
	public class RetrieveErrorType {
		
		private RetrieveErrorCodeType errorCodeField;
		
		private string messageField;
		
		private string invocationIdField;
		
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public RetrieveErrorCodeType errorCode {
			get {
				return this.errorCodeField;
			}
			set {
				this.errorCodeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=1)]
		public string message {
			get {
				return this.messageField;
			}
			set {
				this.messageField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=2)]
		public string invocationId {
			get {
				return this.invocationIdField;
			}
			set {
				this.invocationIdField = value;
			}
		}
	}
	
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/smd/xsd/SealedMessage/2010")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[Serializable]
	public class SealedMessageType {
		
		private Smd.MessageMetadataType metadataField;
		
		private System.Xml.XmlElement anyField;
		
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public Smd.MessageMetadataType metadata {
			get {
				return this.metadataField;
			}
			set {
				this.metadataField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAnyElementAttribute(Order=1)]
		public System.Xml.XmlElement Any {
			get {
				return this.anyField;
			}
			set {
				this.anyField = value;
			}
		}
	}
}
