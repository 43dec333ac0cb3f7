/*
 * Extends SmdMessageConfigSection for the transportResponse element with a retry forwarding
 * period, given in seconds.
 */
namespace HIPS.SMD.Service.Implementation.Configuration 
{
    using System.Configuration;
    using HIPS.SMD.Service.Implementation.Utility;
    using STC = HIPS.SMD.Service.Contract.Types;
    using STU = HIPS.SMD.Service.Implementation.Utility;

    /// <summary>
    /// Offers a C# object representation of the &lt;transportResponse&gt; section in the configuration
    /// </summary>
    public class TransportResponseConfigSection : SmdMessageConfigSection 
    {
        /// <summary>
        /// Gets or sets the response retry forwarding period setting in seconds (zero is no retry)
        /// </summary>
        [ConfigurationProperty("responseRetryForwardingPeriod", DefaultValue = 0, IsRequired = false)]
        [IntegerValidator(MinValue = 0, MaxValue = int.MaxValue)]
        public int ResponseRetryForwardingPeriod 
        {
            get 
            {
                // The period defaults to 0, which the property summary defines as no retry. The
                // IntegerValidator rejects negative values when the configuration is read.
                return (int)this["responseRetryForwardingPeriod"]; 
            }

            set { this["responseRetryForwardingPeriod"] = value; }
        }
    }
}
