namespace HIPS.P2P.Common
{
    /// <summary>
    /// Represents biological sex.
    /// </summary>
    public enum Sex
    {
        /// <summary>
        /// The sex is unknown.
        /// </summary>
        None = 0,

        /// <summary>
        /// The individual is male.
        /// </summary>
        Male = 1,

        /// <summary>
        /// The individual is female.
        /// </summary>
        Female = 2,

        /// <summary>
        /// The individual is intersex or of indeterminate sex (as defined in 
        /// AS 5017-2006).
        /// </summary>
        IntersexOrIndeterminate = 3,

        /// <summary>
        /// The client did not state their sex or the sex was inadequately
        /// described (as defined in AS 5017-2006).
        /// </summary>
        NotStatedOrInadequatelyDescribed = 4
    }
}
