/*
 * Checks that the manufacturer and supplier field detectors pair each name field with the part
 * number field ending in the same number, grouping the pairs by that number.
 */
using System.Linq;
using Melnotro.SupplyChain.Views.Detectors;
using Xunit;

namespace Melnotro.SupplyChain.Views.Tests
{
    public class PartChoiceFieldsDetectorTests
    {
        [Fact]
        public void ManufacturerDetectorPairsNameAndPartNumberFieldsByNumber()
        {
            // The trailing "Comment" carries no number and must form no group, since the keys
            // asserted next are exactly "1" and "2".
            var pairs = new PartChoiceFieldsDetectorManufacturer().Do(new[]
            {
                "Manufacturer 1", "Manufacturer Part Number 1", "Manufacturer 2", "Manufacturer Part Number 2", "Comment",
            });

            // The keys are sorted before the comparison, so the order in which Do returns its
            // groups is not checked.
            Assert.Equal(new[] { "1", "2" }, pairs.Select(group => group.Key).OrderBy(key => key));
            // Single requires exactly one name and part number pair under each number.
            Assert.Equal(("Manufacturer 1", "Manufacturer Part Number 1"), pairs["1"].Select(i => (i.Name, i.PartNumber)).Single());
            Assert.Equal(("Manufacturer 2", "Manufacturer Part Number 2"), pairs["2"].Select(i => (i.Name, i.PartNumber)).Single());
        }

        [Fact]
        public void SupplierDetectorPairsNameAndPartNumberFieldsByNumber()
        {
            var pairs = new PartChoiceFieldsDetectorSupplier().Do(new[]
            {
                "Supplier 1", "Supplier Part Number 1", "Supplier 2", "Supplier Part Number 2", "Comment",
            });

            Assert.Equal(new[] { "1", "2" }, pairs.Select(group => group.Key).OrderBy(key => key));
            Assert.Equal(("Supplier 1", "Supplier Part Number 1"), pairs["1"].Select(i => (i.Name, i.PartNumber)).Single());
            Assert.Equal(("Supplier 2", "Supplier Part Number 2"), pairs["2"].Select(i => (i.Name, i.PartNumber)).Single());
        }
    }
}
