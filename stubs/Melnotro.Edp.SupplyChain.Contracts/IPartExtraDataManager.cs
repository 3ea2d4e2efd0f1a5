// Stands in for the maker's Melnotro.Edp.SupplyChain.Contracts assembly (the host's supply-chain contracts).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

namespace Melnotro.Edp.SupplyChain.Contracts
{
    public interface IPartExtraDataManager
    {
        event EventHandler Initialized;

        bool HasPartExtraParametersCapability { get; }
        bool HasPaidPartInfoPermission { get; }
        bool IsPartExtraDataClientNotNull { get; }
        IReadOnlyList<PartExtraDataProvider> Providers { get; }

        Task InitializeAsync(bool force);

        List<string> GetExtraDataIds();
        List<string> GetExtraDataIds(PartExtraDataProvider provider);
        List<string> GetExtraDataIds(IEnumerable<PartExtraParameterMetadata> itemTypes);
        IList<PartExtraParameterMetadata> GetSupportedExtraDataItemTypes();

        Task<IList<PartExtraParameterValueResult>> QueryExtraParametersAsync(
            QueryPartExtraParametersRequest request,
            CancellationToken cancellationToken = default);
    }
}
