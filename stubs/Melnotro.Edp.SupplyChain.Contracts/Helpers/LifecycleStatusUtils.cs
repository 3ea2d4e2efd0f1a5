// Stands in for the maker's Melnotro.Edp.SupplyChain.Contracts assembly (the host's supply-chain contracts).
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.SupplyChain.Contracts.Helpers
{
    public static class LifecycleStatusUtils
    {
        public static string GetShortDisplayName(ManufacturerLifecycleStatusId id)
        {
            switch (id)
            {
                case ManufacturerLifecycleStatusId.New:
                    return "New";
                case ManufacturerLifecycleStatusId.Production:
                    return "Production";
                case ManufacturerLifecycleStatusId.NotRecommended:
                    return "NRND";
                case ManufacturerLifecycleStatusId.EndOfLife:
                    return "EOL";
                case ManufacturerLifecycleStatusId.Obsolete:
                    return "Obsolete";
                default:
                    return "Unknown";
            }
        }

        public static string GetDisplayName(ManufacturerLifecycleStatusId id)
        {
            switch (id)
            {
                case ManufacturerLifecycleStatusId.NotRecommended:
                    return "Not Recommended for New Designs";
                case ManufacturerLifecycleStatusId.EndOfLife:
                    return "End of Life";
                default:
                    return GetShortDisplayName(id);
            }
        }
    }
}
