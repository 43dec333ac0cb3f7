/*
 * Lets a custom binding in configuration include NepsEncodingBindingElement. Each created element
 * starts with MessageVersion.Default.
 */
using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;

namespace HIPS.P2P.Resource.Neps.Utility
{
    public class NepsEncodingBindingElementExtension : BindingElementExtensionElement
    {
        public override Type BindingElementType
        {
            get { return typeof(NepsEncodingBindingElement); }
        }

        protected override BindingElement CreateBindingElement()
        {
            return new NepsEncodingBindingElement();
        }
    }
}
