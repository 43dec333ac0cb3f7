namespace HIPS.CommonSchemas
{
    /// <summary>
    /// The codes of the code systems whose code lists HIPS reads; the name of each member is the
    /// code of its code system in the data store.
    /// </summary>
    public enum CodeSystemCode
    {
        /// <summary>
        /// The code system of the HI Service code lists (countries, states, sexes and address
        /// parts).
        /// </summary>
        Hi
    }
}
