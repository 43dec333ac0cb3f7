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
	public class RouteRecordEntryType : object, System.ComponentModel.INotifyPropertyChanged {
		
		private bool sendIntermediateResponsesField;
		
		private InteractionType interactionField;
		
		[XmlElementAttribute(Order=0)]
		public bool sendIntermediateResponses {
			get {
				return this.sendIntermediateResponsesField;
			}
			set {
				this.sendIntermediateResponsesField = value;
				this.RaisePropertyChanged("sendIntermediateResponses");
			}
		}

		[XmlElementAttribute(Order=1)]
		public InteractionType interaction {
			get {
				return this.interactionField;
			}
			set {
				this.interactionField = value;
				this.RaisePropertyChanged("interaction");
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
