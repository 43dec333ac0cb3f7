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
	public class OtherTransportMetadataEntryType : object, System.ComponentModel.INotifyPropertyChanged {
		
		private string metadataTypeField;
		
		private object metadataValueField;
		
		[XmlElementAttribute(DataType="anyURI", Order=0)]
		public string metadataType {
			get {
				return this.metadataTypeField;
			}
			set {
				this.metadataTypeField = value;
				this.RaisePropertyChanged("metadataType");
			}
		}
		
		[XmlElementAttribute(Order=1)]
		public object metadataValue {
			get {
				return this.metadataValueField;
			}
			set {
				this.metadataValueField = value;
				this.RaisePropertyChanged("metadataValue");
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
