namespace HIPS.CommonSchemas.GenericMessages
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The namespace for generic request and response messages. Callers import it; it holds no type
    /// yet, so this class only documents it and makes it exist.
    /// </summary>
    [CompilerGenerated]
    internal class NamespaceDoc
    {
    }
}
