/*
 * Kinds of provider entity; the members take the implicit values 0 to 4.
 */
namespace HIPS.P2P.Common
{
    public enum ProviderEntityType
    {
        None,

        Individual,

        Organisation,

        Link,

        Location
    }
}
