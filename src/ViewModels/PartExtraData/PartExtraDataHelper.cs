using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.SupplyChain.Contracts;

namespace Melnotro.SupplyChain.Views.ViewModels.PartExtraData
{
    public static class PartExtraDataHelper
    {
        /// <summary>
        /// Sorts the extra parameters based on the order of the supported extra data item types.
        /// If that order is not available, it will sort the parameters by external data provider icon url and then by name.
        /// </summary>
        public static List<ParameterBaseViewModel> GetSortedExtraParameters(IReadOnlyCollection<ParameterBaseViewModel> parameters)
        {
            if (parameters == null || parameters.Count == 0)
            {
                return [];
            }

            // A null manager yields an empty id list, which selects the icon-url fallback
            // ordering.
            var orderedExtraDataIds = SupplyChainEntry.Instance.PartExtraDataManager?.GetExtraDataIds(
                SupplyChainEntry.Instance.PartExtraDataManager?.GetSupportedExtraDataItemTypes()) ?? [];
            if (orderedExtraDataIds.Count == 0)
            {
                // Both orderings keep only external parameters. Non-external ones are dropped from
                // the result.
                return parameters
                    .Where(parameter => parameter.IsExternal)
                    .OrderBy(parameter => parameter.ExternalDataProviderIconUrl?.ToString())
                    .ThenBy(parameter => parameter.Name)
                    .ToList();
            }

            return parameters
                .Where(parameter => parameter.IsExternal)
                .Select(parameter => new
                {
                    OrderIndex = orderedExtraDataIds.IndexOf(parameter.ExternalParameterId),
                    Parameter = parameter
                })
                .OrderBy(x => x.OrderIndex == -1 ? 1 : 0)
                .ThenBy(x => x.OrderIndex)
                .ThenBy(x => x.Parameter.Name)
                .Select(x => x.Parameter)
                .ToList();
        }
    }
}
