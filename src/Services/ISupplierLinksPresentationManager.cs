/*
 * Contract for turning SupplierPart records into SupplierLinkPresentation lists under the given
 * PresentationOptions, and for deriving a SummaryStatus either from a finished list or together
 * with the list through an out parameter.
 */
using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.SupplyChain.Views.Dto.SupplierParts;

namespace Melnotro.SupplyChain.Views.Services
{
    public interface ISupplierLinksPresentationManager
    {
        IList<SupplierLinkPresentation> GetPresentation(
            IEnumerable<SupplierPart> source, 
            PresentationOptions options);

        IList<SupplierLinkPresentation> GetPresentationAndSummary(
            IEnumerable<SupplierPart> source,
            PresentationOptions options,
            out SummaryStatus summaryStatus);

        SummaryStatus GetSummaryStatus(
            IEnumerable<SupplierLinkPresentation> source,
            PresentationOptions options);
    }
}
