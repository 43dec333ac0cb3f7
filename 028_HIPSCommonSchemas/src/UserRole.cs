namespace HIPS.CommonSchemas
{
    /// <summary>
    /// The capacity in which a user acts towards the national services.
    /// </summary>
    public enum UserRole
    {
        /// <summary>
        /// An authorised employee acting for the organisation, identified by a user id and name.
        /// </summary>
        AuthorisedEmployee
    }
}
