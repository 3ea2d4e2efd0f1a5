/*
 * Checks the order BestPriceAndQuantityComparer gives supplier links for an order quantity of 100:
 * by the attention level of the best order total first, then by price, with links lacking a value
 * placed after those that have one.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.SupplyChain.Views.Dto.SupplierParts;
using Melnotro.SupplyChain.Views.Services;
using Xunit;

namespace Melnotro.SupplyChain.Views.Tests
{
    public class BestPriceAndQuantityComparerTests
    {
        /// <summary>
        /// Builds a link whose status text is the total written as a string, or null when there is
        /// no total, beside the same total as a number.
        /// </summary>
        private static SupplierLinkPresentation Link(string name, AttentionLevel level, int breakQuantity, decimal breakPrice, decimal? total)
        {
            return new SupplierLinkPresentation
            {
                Source = new SupplierPart { SupplierName = name },
                BestPriceBreak = new PriceBreak { Quantity = breakQuantity, Price = breakPrice },
                BestOrderTotalPriceStatus = new AttentionedValue(total?.ToString(), level),
                BestOrderTotalPriceValue = total,
            };
        }

        [Fact]
        public void SortsLinksByAttentionLevelThenByOrderTotal()
        {
            // The expected order puts Good before Neutral and Critical ahead of Attention; "good
            // without total" has a break of 100 at 0.5, yet must come after "good" at 100, so its
            // null total outweighs that cheaper break.
            var links = new List<SupplierLinkPresentation>
            {
                new SupplierLinkPresentation { Source = new SupplierPart { SupplierName = "no best break" } },
                Link("attention", AttentionLevel.Attention, 100, 0.01m, 1m),
                Link("good without total", AttentionLevel.Good, 100, 0.5m, null),
                Link("critical", AttentionLevel.Critical, 100, 0.01m, 1m),
                Link("good", AttentionLevel.Good, 100, 1m, 100m),
                Link("neutral", AttentionLevel.Neutral, 100, 0.1m, 10m),
                // Its break is below the order quantity: it counts as 0.9 * 100 = 90, not 150.
                Link("good below quantity", AttentionLevel.Good, 10, 0.9m, 150m),
            };

            links.Sort(new BestPriceAndQuantityComparer(new PresentationOptions { OrderQuantity = 100 }));

            Assert.Equal(
                new[] { "good below quantity", "good", "good without total", "neutral", "critical", "attention", "no best break" },
                links.Select(link => link.Source.SupplierName));
        }
    }
}
