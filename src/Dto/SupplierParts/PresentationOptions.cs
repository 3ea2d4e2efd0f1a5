/*
 * A mutable options holder carrying one order quantity.
 */
namespace Melnotro.SupplyChain.Views.Dto.SupplierParts
{
    public class PresentationOptions
    {
        public int OrderQuantity { get; set; }
    }
}
