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
	[XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/els/xsd/DataTypes/2010")]
	public class InteractionType : object, System.ComponentModel.INotifyPropertyChanged {
		
		private string targetField;
		
		private string serviceCategoryField;
		
		private string serviceInterfaceField;
		
		private string serviceEndpointField;
		
		private string serviceProviderField;
		
		private ElsCertRefType[] certRefField;
		
		[XmlElementAttribute(DataType="anyURI", Order=0)]
		public string target {
			get {
				return this.targetField;
			}
			set {
				this.targetField = value;
				this.RaisePropertyChanged("target");
			}
		}
		
		[XmlElementAttribute(DataType="anyURI", Order=1)]
		public string serviceCategory {
			get {
				return this.serviceCategoryField;
			}
			set {
				this.serviceCategoryField = value;
				this.RaisePropertyChanged("serviceCategory");
			}
		}
		
		[XmlElementAttribute(DataType="anyURI", Order=2)]
		public string serviceInterface {
			get {
				return this.serviceInterfaceField;
			}
			set {
				this.serviceInterfaceField = value;
				this.RaisePropertyChanged("serviceInterface");
			}
		}
		
		[XmlElementAttribute(DataType="anyURI", Order=3)]
		public string serviceEndpoint {
			get {
				return this.serviceEndpointField;
			}
			set {
				this.serviceEndpointField = value;
				this.RaisePropertyChanged("serviceEndpoint");
			}
		}
		
		[XmlElementAttribute(DataType="anyURI", Order=4)]
		public string serviceProvider {
			get {
				return this.serviceProviderField;
			}
			set {
				this.serviceProviderField = value;
				this.RaisePropertyChanged("serviceProvider");
			}
		}
		
		[XmlElementAttribute("certRef", Order=5)]
		public ElsCertRefType[] certRef {
			get {
				return this.certRefField;
			}
			set {
				this.certRefField = value;
				this.RaisePropertyChanged("certRef");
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
