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
        AuthorisedEmployee,

        /// <summary>
        /// A local user of the organisation's systems, identified by a domain and login.
        /// </summary>
        Local,

        /// <summary>
        /// A healthcare provider acting for himself or herself, identified by an HPI-I.
        /// </summary>
        Provider,

        /// <summary>
        /// HIPS itself, for work it does on its own account, such as background clean-ups.
        /// </summary>
        System
    }
}
