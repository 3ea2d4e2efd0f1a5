// Stands in for the maker's Melnotro.Edp.SupplyChain.Contracts assembly (the host's supply-chain contracts).
namespace Melnotro.Edp.SupplyChain.Contracts
{
    public class SupplyChainEntry
    {
        public static SupplyChainEntry Instance { get; } = new SupplyChainEntry();

        /// <summary>
        /// Set by the host.
        /// </summary>
        public IPartExtraDataManager PartExtraDataManager { get; set; }
    }
}
