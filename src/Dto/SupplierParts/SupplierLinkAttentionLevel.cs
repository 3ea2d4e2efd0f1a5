/*
 * Attention grades for supplier links, from Unknown and Best down to Critical.
 */
namespace Melnotro.SupplyChain.Views.Dto.SupplierParts
{
    public enum SupplierLinkAttentionLevel
    {
        Unknown,
        Best,
        Good,
        Neutral,
        Attention,
        Critical,
    }
}
