namespace HIPS.CommonBusinessLogic.Cda
{
    /// <summary>
    /// What a healthcare identifier of one kind (IHI, HPI-I or HPI-O) in a CDA document is checked
    /// against.
    /// </summary>
    internal class HiValidationParameters
    {
        /// <summary>
        /// Gets or sets the six digits every identifier of the kind starts with, such as 800361.
        /// </summary>
        public string FirstSixDigits { get; set; }

        /// <summary>
        /// Gets or sets the name of the kind in messages, such as HPI-I.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the kind of identifier.
        /// </summary>
        public HiType Type { get; set; }
    }
}
