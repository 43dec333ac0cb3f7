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
	[XmlTypeAttribute(Namespace="http://torvirix.hips.smd/smd/svc/SealedMessageRetrieval/2011")]
	public class RetrieveErrorType : object, System.ComponentModel.INotifyPropertyChanged {
		
		private RetrieveErrorCodeType errorCodeField;
		
		private string messageField;
		
		private string invocationIdField;
		
		[XmlElementAttribute(Order=0)]
		public RetrieveErrorCodeType errorCode {
			get {
				return this.errorCodeField;
			}
			set {
				this.errorCodeField = value;
				this.RaisePropertyChanged("errorCode");
			}
		}

		[XmlElementAttribute(Order=1)]
		public string message {
			get {
				return this.messageField;
			}
			set {
				this.messageField = value;
				this.RaisePropertyChanged("message");
			}
		}
		
		[XmlElementAttribute(DataType="anyURI", Order=2)]
		public string invocationId {
			get {
				return this.invocationIdField;
			}
			set {
				this.invocationIdField = value;
				this.RaisePropertyChanged("invocationId");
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
