namespace HIPS.CommonSchemas.Extensions
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The namespace for extension methods of the common schemas. Callers import it; it holds no
    /// type yet, so this class only documents it and makes it exist.
    /// </summary>
    [CompilerGenerated]
    internal class NamespaceDoc
    {
    }
}
