namespace HIPS.CommonSchemas.Cda
{
    /// <summary>
    /// What a name of a person in a CDA document is used for.
    /// </summary>
    public enum IndividualNameUsage
    {
        /// <summary>
        /// The person's legal name.
        /// </summary>
        Legal,

        /// <summary>
        /// The name the person usually uses or is known by.
        /// </summary>
        UsualOrKnownBy
    }
}
