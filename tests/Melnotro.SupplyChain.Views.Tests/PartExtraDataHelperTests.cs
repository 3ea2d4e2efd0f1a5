/*
 * Checks how PartExtraDataHelper.GetSortedExtraParameters orders parameters: it drops those not
 * marked external; with a global extra-data manager, ids the manager knows come first in its order
 * and unknown ones follow by name; without a manager, they sort by provider icon address and then
 * by name.
 */
using System;
using System.Linq;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.SupplyChain.Views.ViewModels.PartExtraData;
using Xunit;

namespace Melnotro.SupplyChain.Views.Tests
{
    /// <summary>
    /// xUnit disposes the class after each test, so clearing the shared manager here keeps one
    /// test's manager from reaching the other test, which expects none.
    /// </summary>
    public class PartExtraDataHelperTests : IDisposable
    {
        public void Dispose()
        {
            SupplyChainEntry.Instance.PartExtraDataManager = null;
        }

        private static ParameterBaseViewModel External(string name, string id, string iconUrl = null)
        {
            return new ParameterBaseViewModel(name, "value")
            {
                IsExternal = true,
                ExternalParameterId = id,
                ExternalDataProviderIconUrl = iconUrl == null ? null : new Uri(iconUrl),
            };
        }

        [Fact]
        public void SortsExternalParametersInTheManagersOrderThenUnknownOnesByName()
        {
            // "package" is known to the manager but no parameter uses it, so the known ids keep
            // the manager's order across the gap: lifecycle, then rohs.
            SupplyChainEntry.Instance.PartExtraDataManager = new InMemoryPartExtraDataManager(
                new[] { new PartExtraDataProvider { Id = "provider" } },
                new[] { "lifecycle", "package", "rohs" }.Select(id => new PartExtraParameterMetadata { Id = id, ProviderId = "provider" }));

            var sorted = PartExtraDataHelper.GetSortedExtraParameters(new[]
            {
                External("Zeta", "unknown-z"),
                External("RoHS", "rohs"),
                new ParameterBaseViewModel("Comment", "not external"),
                External("Alpha", "unknown-a"),
                External("Lifecycle", "lifecycle"),
            });

            Assert.Equal(new[] { "Lifecycle", "RoHS", "Alpha", "Zeta" }, sorted.Select(parameter => parameter.Name));
        }

        [Fact]
        public void WithoutManagerSortsExternalParametersByProviderIconThenByName()
        {
            // Zeta comes first because its icon address ends in a.png; Alpha and Beta share b.png
            // and so fall back to name order.
            var sorted = PartExtraDataHelper.GetSortedExtraParameters(new[]
            {
                External("Beta", "b", "https://icons.example/b.png"),
                External("Zeta", "z", "https://icons.example/a.png"),
                new ParameterBaseViewModel("Comment", "not external"),
                External("Alpha", "a", "https://icons.example/b.png"),
            });

            Assert.Equal(new[] { "Zeta", "Alpha", "Beta" }, sorted.Select(parameter => parameter.Name));
        }
    }
}
