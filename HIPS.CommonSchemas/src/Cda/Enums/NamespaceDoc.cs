namespace HIPS.CommonSchemas.Cda.Enums
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The namespace for enumerations of CDA documents. The CDA mapping imports it; the
    /// enumerations it uses are in HIPS.CommonSchemas.Cda, so this class only documents it and
    /// makes it exist.
    /// </summary>
    [CompilerGenerated]
    internal class NamespaceDoc
    {
    }
}
