// Stands in for the maker's Melnotro.Edp.SupplyChain.Contracts assembly (the host's supply-chain contracts).
namespace Melnotro.Edp.SupplyChain.Contracts.PartProviders
{
    public enum PartProviderType
    {
        Local,
        MelnotroParts,
    }
}
