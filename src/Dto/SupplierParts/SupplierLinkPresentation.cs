/*
 * A settable bag of data for one SupplierPart: its converted price breaks, an overall status, the
 * best price break, and the best order total as both a status and a nullable amount.
 */
using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.SupplyChain.Views.Dto.SupplierParts
{
    public class SupplierLinkPresentation
    {
        public SupplierPart Source { get; set; }
        public IList<PriceBreak> ConvertedPriceBreaks { get; set; }
        public SupplierLinkAttentionedValue OverallStatus { get; set; }
        public PriceBreak BestPriceBreak { get; set; }
        public AttentionedValue BestOrderTotalPriceStatus { get; set; }
        public decimal? BestOrderTotalPriceValue { get; set; }
    }
}
