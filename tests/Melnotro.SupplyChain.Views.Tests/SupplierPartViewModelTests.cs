/*
 * Checks a SupplierPartViewModel built from a supplier part, a manufacturer part and a provider
 * type: how its price break list shortens and expands, which part source name it shows, and when
 * its supplier address command can run.
 */
using System.Linq;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Melnotro.SupplyChain.Views.Dto.SupplierParts;
using Melnotro.SupplyChain.Views.ViewModels.SupplierParts;
using Xunit;

namespace Melnotro.SupplyChain.Views.Tests
{
    public class SupplierPartViewModelTests
    {
        /// <summary>
        /// Passes 3 as the last constructor argument; in the price break test that yields two
        /// breaks plus a Show more item.
        /// </summary>
        private static SupplierPartViewModel Create(SupplierPart source, ManufacturerPart part, PartProviderType providerType, params PriceBreak[] priceBreaks)
        {
            var data = new SupplierLinkPresentation { Source = source, ConvertedPriceBreaks = priceBreaks.ToList() };
            return new SupplierPartViewModel(data, part, providerType, 3);
        }

        [Fact]
        public void PriceBreakListIsShortenedAndExpandsOnShowMore()
        {
            var viewModel = Create(new SupplierPart { SupplierUrl = "https://supplier.example/part" }, new ManufacturerPart(), PartProviderType.Local,
                new PriceBreak { Quantity = 1, Price = 0.5m, Currency = "USD" },
                new PriceBreak { Quantity = 100, Price = 0.125m, Currency = "USD" },
                new PriceBreak { Quantity = 1000, Price = 0.1m, Currency = "USD" },
                new PriceBreak { Quantity = 5000, Price = 0.08m, Currency = "USD" });

            // Of the four breaks, only the first two appear, with a Show more item third; prices
            // keep at least two decimals, so 0.5 shows as $0.50 while 0.125 stays $0.125.
            Assert.Equal(new[] { "1 @ $0.50", "100 @ $0.125", "Show more" }, viewModel.PriceBreaks.Select(item => item.Title));

            ((PriceBreakCommandItemViewModel)viewModel.PriceBreaks.Last()).Command.Execute(null);

            // Running the Show more command puts in all four breaks, followed by a Show less item.
            Assert.Equal(
                new[] { "1 @ $0.50", "100 @ $0.125", "1000 @ $0.10", "5000 @ $0.08", "Show less" },
                viewModel.PriceBreaks.Select(item => item.Title));
        }

        [Fact]
        public void PartSourceNameAndSupplierAddressRules()
        {
            // A set PartSourceName is shown as given; without one, the name shown depends on the
            // provider type.
            Assert.Equal("My Library", Create(new SupplierPart(), new ManufacturerPart { PartSourceName = "My Library" }, PartProviderType.Local).PartSourceDisplayName);
            Assert.Equal("Part Catalog", Create(new SupplierPart(), new ManufacturerPart(), PartProviderType.Local).PartSourceDisplayName);
            Assert.Equal("Melnotro Parts", Create(new SupplierPart(), new ManufacturerPart(), PartProviderType.MelnotroParts).PartSourceDisplayName);

            // The supplier address command cannot run without a SupplierUrl and can run with one.
            Assert.False(Create(new SupplierPart(), new ManufacturerPart(), PartProviderType.Local).NavigateToSupplierPartCommand.CanExecute(null));
            Assert.True(Create(new SupplierPart { SupplierUrl = "https://supplier.example/part" }, new ManufacturerPart(), PartProviderType.Local).NavigateToSupplierPartCommand.CanExecute(null));
        }
    }
}
