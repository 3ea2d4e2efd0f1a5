/*
 * Ways an Spn count can appear: None, Text or Link.
 */
namespace Melnotro.SupplyChain.Views
{
    public enum SpnCountAppearanceKind
    {
        None,
        Text,
        Link,
    }
}
