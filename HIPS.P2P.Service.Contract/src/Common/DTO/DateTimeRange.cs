using System;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    ///  Defines the date range
    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03"),HasSelfValidation]
    public class DateTimeRange
    {
         /// <summary>
         /// Gets or sets start date time 
         /// </summary>
        [DataMember(IsRequired = true)]
        public DateTime? Start { get; set; }

        /// <summary>
        /// Gets or sets end date time 
        /// </summary>
        [DataMember(IsRequired = true)]
        public DateTime? End { get; set; }

        /// <summary>
        /// Validate object that validates the date time range
        /// </summary>
        /// <param name="results">
        /// The results.
        /// </param>
        [SelfValidation]
        protected void Validate(ValidationResults results)
        {
            // Either bound may be left open: a range with only a Start or only an End always
            // passes, and so does a range with neither.
            if(Start.HasValue==true)
            {
                if (End.HasValue == true)
                {
                    // Equal Start and End pass, so a single instant is a valid range. For example,
                    // a Start one second after the End adds one error against the key
                    // "DateTimeRange".
                    if (Start.Value > End.Value)
                    {
                        results.AddResult(new ValidationResult("If a value is provided for both Start and End, the value of Start must be prior to the value of End.", this, "DateTimeRange", string.Empty, null));
                    }
                }     
            }
        }
    }
}
