using System;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;

namespace HIPS.SMD.Service.Contract.Types.Error
{
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://torvirix.hips.smd/smd/svc/ErrorMessageRetrieval/2011")]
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
	
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://torvirix.hips.smd/smd/svc/ErrorMessageRetrieval/2011")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[Serializable]
	public class retrieveResponse {
		
		private int totalNumberAvailableField;
		
		private ErrorMessageType[] errorMessageField;
		
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public int totalNumberAvailable {
			get {
				return this.totalNumberAvailableField;
			}
			set {
				this.totalNumberAvailableField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("errorMessage", Order=1)]
		public ErrorMessageType[] errorMessage {
			get {
				return this.errorMessageField;
			}
			set {
				this.errorMessageField = value;
			}
		}
	}
	
	[MessageContract(IsWrapped=false)]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
	public class retrieveRequest {
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://torvirix.hips.smd/smd/svc/ErrorMessageRetrieval/2011", Order=0)]
		public HIPS.SMD.Service.Contract.Types.Error.retrieve retrieve;
		
		public retrieveRequest() {
		}
		
		public retrieveRequest(HIPS.SMD.Service.Contract.Types.Error.retrieve retrieve) {
			this.retrieve = retrieve;
		}
	}
	
	[MessageContract(IsWrapped=false)]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
	public class retrieveResponse1 {
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://torvirix.hips.smd/smd/svc/ErrorMessageRetrieval/2011", Order=0)]
		public HIPS.SMD.Service.Contract.Types.Error.retrieveResponse retrieveResponse;
		
		public retrieveResponse1() {
		}
		
		public retrieveResponse1(HIPS.SMD.Service.Contract.Types.Error.retrieveResponse retrieveResponse) {
			this.retrieveResponse = retrieveResponse;
		}
	}
	
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://torvirix.hips.smd/smd/svc/ErrorMessageRetrieval/2011")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[Serializable]
	public class RetrieveErrorType {
		
		private RetrieveErrorCodeType errorCodeField;
		
		private string messageField;
		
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
	}
	
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://torvirix.hips.smd/smd/xsd/ErrorMessage/2011")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[Serializable]
	public class ClientCertificateType {
		
		private string subjectField;
		
		private string issuerNameField;
		
		private string subjectKeyIdentifierField;
		
		private string serialNumberField;
		
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public string subject {
			get {
				return this.subjectField;
			}
			set {
				this.subjectField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=1)]
		public string issuerName {
			get {
				return this.issuerNameField;
			}
			set {
				this.issuerNameField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=2)]
		public string subjectKeyIdentifier {
			get {
				return this.subjectKeyIdentifierField;
			}
			set {
				this.subjectKeyIdentifierField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=3)]
		public string serialNumber {
			get {
				return this.serialNumberField;
			}
			set {
				this.serialNumberField = value;
			}
		}
	}
	
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://torvirix.hips.smd/smd/xsd/ErrorMessage/2011")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[Serializable]
	public class TransportResponseMetadataType {
		
		private System.Nullable<System.DateTime> transportResponseTimeField;
		
		private string responseIdField;
		
		private string sourceOrganisationField;
		
		private string serviceCategoryField;
		
		private string invocationIdField;
		
		private string receiverOrganisationField;
		
		private string senderOrganisationField;
		
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public System.Nullable<System.DateTime> transportResponseTime {
			get {
				return this.transportResponseTimeField;
			}
			set {
				this.transportResponseTimeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=1)]
		public string responseId {
			get {
				return this.responseIdField;
			}
			set {
				this.responseIdField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=2)]
		public string sourceOrganisation {
			get {
				return this.sourceOrganisationField;
			}
			set {
				this.sourceOrganisationField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=3)]
		public string serviceCategory {
			get {
				return this.serviceCategoryField;
			}
			set {
				this.serviceCategoryField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=4)]
		public string invocationId {
			get {
				return this.invocationIdField;
			}
			set {
				this.invocationIdField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=5)]
		public string receiverOrganisation {
			get {
				return this.receiverOrganisationField;
			}
			set {
				this.receiverOrganisationField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=6)]
		public string senderOrganisation {
			get {
				return this.senderOrganisationField;
			}
			set {
				this.senderOrganisationField = value;
			}
		}
	}
	
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://torvirix.hips.smd/smd/xsd/ErrorMessage/2011")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[Serializable]
	public class SealedMessageMetadataType {
		
		private System.Nullable<System.DateTime> creationTimeField;
		
		private System.Nullable<System.DateTime> expiryTimeField;
		
		private bool expiryTimeFieldSpecified;
		
		private string invocationIdField;
		
		private string receiverIndividualField;
		
		private string receiverOrganisationField;
		
		private string senderIndividualField;
		
		private string senderOrganisationField;
		
		private string serviceCategoryField;
		
		private string serviceInterfaceField;
		
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public System.Nullable<System.DateTime> creationTime {
			get {
				return this.creationTimeField;
			}
			set {
				this.creationTimeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=1)]
		public System.Nullable<System.DateTime> expiryTime {
			get {
				return this.expiryTimeField;
			}
			set {
				this.expiryTimeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool expiryTimeSpecified {
			get {
				return this.expiryTimeFieldSpecified;
			}
			set {
				this.expiryTimeFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=2)]
		public string invocationId {
			get {
				return this.invocationIdField;
			}
			set {
				this.invocationIdField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=3)]
		public string receiverIndividual {
			get {
				return this.receiverIndividualField;
			}
			set {
				this.receiverIndividualField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=4)]
		public string receiverOrganisation {
			get {
				return this.receiverOrganisationField;
			}
			set {
				this.receiverOrganisationField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=5)]
		public string senderIndividual {
			get {
				return this.senderIndividualField;
			}
			set {
				this.senderIndividualField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=6)]
		public string senderOrganisation {
			get {
				return this.senderOrganisationField;
			}
			set {
				this.senderOrganisationField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=7)]
		public string serviceCategory {
			get {
				return this.serviceCategoryField;
			}
			set {
				this.serviceCategoryField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=8)]
		public string serviceInterface {
			get {
				return this.serviceInterfaceField;
			}
			set {
				this.serviceInterfaceField = value;
			}
		}
	}
	
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://torvirix.hips.smd/smd/xsd/ErrorMessage/2011")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[Serializable]
	public class ErrorMessageType {
		
		private System.DateTime errorTimeField;
		
		private string errorMessageField;
		
		private string endpointIpAddressField;
		
		private SealedMessageMetadataType sealedMessageMetadataField;
		
		private TransportResponseMetadataType transportResponseMetadataField;
		
		private ClientCertificateType clientCertificateDetailsField;
		
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public System.DateTime errorTime {
			get {
				return this.errorTimeField;
			}
			set {
				this.errorTimeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=1)]
		public string errorMessage {
			get {
				return this.errorMessageField;
			}
			set {
				this.errorMessageField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=2)]
		public string endpointIpAddress {
			get {
				return this.endpointIpAddressField;
			}
			set {
				this.endpointIpAddressField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=3)]
		public SealedMessageMetadataType sealedMessageMetadata {
			get {
				return this.sealedMessageMetadataField;
			}
			set {
				this.sealedMessageMetadataField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=4)]
		public TransportResponseMetadataType transportResponseMetadata {
			get {
				return this.transportResponseMetadataField;
			}
			set {
				this.transportResponseMetadataField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=5)]
		public ClientCertificateType clientCertificateDetails {
			get {
				return this.clientCertificateDetailsField;
			}
			set {
				this.clientCertificateDetailsField = value;
			}
		}
	}
}
