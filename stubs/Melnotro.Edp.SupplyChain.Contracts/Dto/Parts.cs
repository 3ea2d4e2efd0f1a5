// Stands in for the maker's Melnotro.Edp.SupplyChain.Contracts assembly (the host's supply-chain contracts).
using System.Globalization;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto
{
    public class Parameter
    {
        public Parameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public string Value { get; }
    }

    public class SupplierPart
    {
        public string SupplierName { get; set; }
        public string SupplierPartNumber { get; set; }
        public string SupplierUrl { get; set; }
    }

    public class ManufacturerPart
    {
        public string PartSourceName { get; set; }
    }

    public class PriceBreak
    {
        public int Quantity { get; set; }
        public decimal Price { get; set; }

        /// <summary>
        /// ISO currency code.
        /// </summary>
        public string Currency { get; set; }
    }

    public struct MoneyValue
    {
        public decimal Amount { get; set; }
        public string Currency { get; set; }

        public string Format()
        {
            return Amount.ToString("0.00##", CultureInfo.InvariantCulture) + " " + Currency;
        }
    }

    public enum ManufacturerLifecycleStatusId
    {
        Unknown,
        New,
        Production,
        NotRecommended,
        EndOfLife,
        Obsolete,
    }
}
