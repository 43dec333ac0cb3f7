namespace HIPS.CommonSchemas.HpioAndHpii
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The namespace for schemas shared by HPI-O and HPI-I. Callers import it; it holds no type
    /// yet, so this class only documents it and makes it exist.
    /// </summary>
    [CompilerGenerated]
    internal class NamespaceDoc
    {
    }
}
