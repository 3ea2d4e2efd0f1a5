/*
 * Supplies the manufacturer name and part-number patterns to the base detector, where names and
 * part numbers with the same digit tag are paired in array order.
 */
namespace Melnotro.SupplyChain.Views.Detectors
{
    public class PartChoiceFieldsDetectorManufacturer : PartChoiceFieldsDetectorBase
    {
        /// <summary>
        /// Because matching is anchored, "Man" matches only the exact text "Man" in any case, and
        /// it gets the tag "".
        /// </summary>
        private static readonly string[] manufacturerPatterns = new[]
        {
            "Manufacturer {N}",
            "MFG {N}",
            "{N} Mfr {N}",
            "Mfr {N}",
            "Man"
        };

        /// <summary>
        /// "Manufacturer 1 PN" is caught here by "Manufacturer {N} PN"; the anchored name pattern
        /// "Manufacturer {N}" does not match it.
        /// </summary>
        private static readonly string[] mpnPatterns = new[]
        {
            "Manufacturer Part Number {A}",
            "Manufacturer_Part_Number",
            "Manufacturing_Part_Number_{N}",
            "Manufacturer PN {N}",
            "Manufacturer_PN {N}",
            "Manufacturer {N} PN",
            "Manufacturer {N} Part Number",
            "MPN {N}",
            "Mfr {N} PN",
            "Part Number {N}",
            "Part Num {N}",
            "Part No {N}",
            "Mfr Part Number",
            "Part_Number",
            "PN",
            "Number",
            "ManPartNo",
        };

        protected override string[] NamePatterns => manufacturerPatterns;
        protected override string[] PartNumberPatterns => mpnPatterns;
    }
}
