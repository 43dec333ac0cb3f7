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
	public class ElsCertRefType : object, System.ComponentModel.INotifyPropertyChanged {
		
		private string useQualifierField;
		
		private QualifiedCertRefType qualifiedCertRefField;
		
		[XmlElementAttribute(DataType="anyURI", Order=0)]
		public string useQualifier {
			get {
				return this.useQualifierField;
			}
			set {
				this.useQualifierField = value;
				this.RaisePropertyChanged("useQualifier");
			}
		}
		
		[XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/qcr/xsd/QualifiedCertRef/2010", Order=1)]
		public QualifiedCertRefType qualifiedCertRef {
			get {
				return this.qualifiedCertRefField;
			}
			set {
				this.qualifiedCertRefField = value;
				this.RaisePropertyChanged("qualifiedCertRef");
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
