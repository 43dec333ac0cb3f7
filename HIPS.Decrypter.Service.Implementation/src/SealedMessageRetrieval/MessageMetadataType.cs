using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using HIPS.Decrypter.Service.Contract.Types;

namespace HIPS.Decrypter.Service.Implementation.SealedMessageRetrieval
{
	[GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/smd/xsd/SealedMessage/2010")]
	public class MessageMetadataType : object, System.ComponentModel.INotifyPropertyChanged {
		
		private System.DateTime creationTimeField;

		private System.DateTime expiryTimeField;
		
		private bool expiryTimeFieldSpecified;
		
		private string invocationIdField;
		
		private string receiverIndividualField;
		
		private string receiverOrganisationField;
		
		private string senderIndividualField;
		
		private string senderOrganisationField;
		
		private string serviceCategoryField;
		
		private string serviceInterfaceField;
		
		private RouteRecordEntryType[] routeRecordField;
		
		private OtherTransportMetadataEntryType[] otherTransportMetadataField;
		
		[XmlElementAttribute(Order=0)]
		public System.DateTime creationTime {
			get {
				return this.creationTimeField;
			}
			set {
				this.creationTimeField = value;
				this.RaisePropertyChanged("creationTime");
			}
		}

		[XmlElementAttribute(Order=1)]
		public System.DateTime expiryTime {
			get {
				return this.expiryTimeField;
			}
			set {
				this.expiryTimeField = value;
				this.RaisePropertyChanged("expiryTime");
			}
		}
		
		[XmlIgnoreAttribute()]
		public bool expiryTimeSpecified {
			get {
				return this.expiryTimeFieldSpecified;
			}
			set {
				this.expiryTimeFieldSpecified = value;
				this.RaisePropertyChanged("expiryTimeSpecified");
			}
		}
		
		[XmlElementAttribute(Order=2)]
		public string invocationId {
			get {
				return this.invocationIdField;
			}
			set {
				this.invocationIdField = value;
				this.RaisePropertyChanged("invocationId");
			}
		}
		
		[XmlElementAttribute(DataType="anyURI", Order=3)]
		public string receiverIndividual {
			get {
				return this.receiverIndividualField;
			}
			set {
				this.receiverIndividualField = value;
				this.RaisePropertyChanged("receiverIndividual");
			}
		}
		
		[XmlElementAttribute(DataType="anyURI", Order=4)]
		public string receiverOrganisation {
			get {
				return this.receiverOrganisationField;
			}
			set {
				this.receiverOrganisationField = value;
				this.RaisePropertyChanged("receiverOrganisation");
			}
		}
		
		[XmlElementAttribute(DataType="anyURI", Order=5)]
		public string senderIndividual {
			get {
				return this.senderIndividualField;
			}
			set {
				this.senderIndividualField = value;
				this.RaisePropertyChanged("senderIndividual");
			}
		}
		
		[XmlElementAttribute(DataType="anyURI", Order=6)]
		public string senderOrganisation {
			get {
				return this.senderOrganisationField;
			}
			set {
				this.senderOrganisationField = value;
				this.RaisePropertyChanged("senderOrganisation");
			}
		}
		
		[XmlElementAttribute(DataType="anyURI", Order=7)]
		public string serviceCategory {
			get {
				return this.serviceCategoryField;
			}
			set {
				this.serviceCategoryField = value;
				this.RaisePropertyChanged("serviceCategory");
			}
		}
		
		[XmlElementAttribute(DataType="anyURI", Order=8)]
		public string serviceInterface {
			get {
				return this.serviceInterfaceField;
			}
			set {
				this.serviceInterfaceField = value;
				this.RaisePropertyChanged("serviceInterface");
			}
		}
		
		[XmlElementAttribute("routeRecord", Order=9)]
		public RouteRecordEntryType[] routeRecord {
			get {
				return this.routeRecordField;
			}
			set {
				this.routeRecordField = value;
				this.RaisePropertyChanged("routeRecord");
			}
		}
		
		[XmlElementAttribute("otherTransportMetadata", Order=10)]
		public OtherTransportMetadataEntryType[] otherTransportMetadata {
			get {
				return this.otherTransportMetadataField;
			}
			set {
				this.otherTransportMetadataField = value;
				this.RaisePropertyChanged("otherTransportMetadata");
			}
		}
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		protected void RaisePropertyChanged(string propertyName) {
			System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null)) {
				propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
