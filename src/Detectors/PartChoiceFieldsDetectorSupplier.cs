/*
 * Supplies one name pattern and one part-number pattern, so "Supplier 2" and "Supplier Part Number
 * 2" pair under the tag "2".
 */
namespace Melnotro.SupplyChain.Views.Detectors
{
    public class PartChoiceFieldsDetectorSupplier : PartChoiceFieldsDetectorBase
    {
        private static readonly string[] supplierPatterns = new[]
        {
            "Supplier {N}"
        };

        private static readonly string[] spnPatterns = new[]
        {
            "Supplier Part Number {N}"
        };

        protected override string[] NamePatterns => supplierPatterns;
        protected override string[] PartNumberPatterns => spnPatterns;
    }
}
