namespace HIPS.CommonSchemas.Ems
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The namespace for messaging (EMS) schemas. Callers import it; it holds no type yet, so this
    /// class only documents it and makes it exist.
    /// </summary>
    [CompilerGenerated]
    internal class NamespaceDoc
    {
    }
}
