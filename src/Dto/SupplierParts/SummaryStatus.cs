namespace Melnotro.SupplyChain.Views.Dto.SupplierParts
{
    public class SummaryStatus
    {
    }
}
