namespace HIPS.CommonSchemas.Hpii
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The namespace for HPI-I schemas. Callers import it; it holds no type yet, so this class only
    /// documents it and makes it exist.
    /// </summary>
    [CompilerGenerated]
    internal class NamespaceDoc
    {
    }
}
