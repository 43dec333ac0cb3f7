/*
 * Holds the names of the two endpoint configurations used to invoke the SMD and TRD services, read
 * from the serviceInvokerEndpoint element. When the section loads it is rejected if either name is
 * empty.
 */
namespace HIPS.SMD.Service.Implementation.Configuration
{
    using System;
    using System.Configuration;
    using HIPS.SMD.Service.Implementation.Utility;
    using STC = HIPS.SMD.Service.Contract.Types;
    using STU = HIPS.SMD.Service.Implementation.Utility;

    /// <summary>
    /// Offers a C# object representation of the &lt;serviceInvokerEndpoint&gt; section in the configuration
    /// </summary>
    public class ServiceInvokerEndpointConfigSection : SmdConfigSectionBase 
    {
        /// <summary>
        /// Gets or sets the SMD invoker endpoint config name setting
        /// </summary>
        [ConfigurationProperty("smdInvokerEndpointConfigName", IsRequired = true)]
        public string SmdInvokerEndpointConfigName
        {
            get
            {
                return this["smdInvokerEndpointConfigName"].ToString();
            }

            set { this["smdInvokerEndpointConfigName"] = value; }
        }

        /// <summary>
        /// Gets or sets the TRD invoker endpoint config name setting
        /// </summary>
        [ConfigurationProperty("trdInvokerEndpointConfigName", IsRequired = true)]
        public string TrdInvokerEndpointConfigName
        {
            get
            {
                return this["trdInvokerEndpointConfigName"].ToString();
            }

            set { this["trdInvokerEndpointConfigName"] = value; }
        }

        /// <summary>
        /// Applies validation to the section
        /// </summary>
        /// <exception cref="System.ArgumentException">
        /// Thrown when fails validation
        /// </exception>
        public override void ValidateConfiguration()
        {
            // Only presence is checked here, unlike the directory checks in the base class; the
            // name is not resolved against any endpoint configuration. The attribute name is
            // passed into message E_0046, so the fault says which setting is missing.
            if (string.IsNullOrEmpty(this.SmdInvokerEndpointConfigName))
            {
                throw FaultUtility.MakeStandardFault(STC.StandardErrorCodeType.ConfigurationFault, MessageUtility.GetMessage("E_0046", "smdInvokerEndpointConfigName"));
            }

            // This runs after the SMD check, so when both names are empty only the SMD name is
            // reported.
            if (string.IsNullOrEmpty(this.TrdInvokerEndpointConfigName))
            {
                throw FaultUtility.MakeStandardFault(STC.StandardErrorCodeType.ConfigurationFault, MessageUtility.GetMessage("E_0046", "trdInvokerEndpointConfigName"));
            }
    }
}
}
