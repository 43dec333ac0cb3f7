namespace HIPS.Configuration.Attributes
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The namespace for attributes of the HIPS settings. The IHI business classes import it; it
    /// holds no attribute yet, so this class only documents it and makes it exist.
    /// </summary>
    [CompilerGenerated]
    internal class NamespaceDoc
    {
    }
}
