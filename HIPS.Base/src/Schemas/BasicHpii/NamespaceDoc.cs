namespace HIPS.Base.Schemas.BasicHpii
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The namespace for basic HPI-I schemas. HPI-I searches import it; it holds no schema yet, so
    /// this class only documents it and makes it exist.
    /// </summary>
    [CompilerGenerated]
    internal class NamespaceDoc
    {
    }
}
