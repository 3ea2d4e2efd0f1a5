/*
 * Orders supplier link presentations so that links with a best price break and a better
 * total-price status come first, and ties go to the lower order total. Compare first ranks each
 * item by a weight taken from its attention level. Only when both weights are equal does it fall
 * back to CompareByPrice, which can recompute a total from the unit price when the best break's
 * quantity is below the configured order quantity.
 */
using System.Collections.Generic;
using Melnotro.SupplyChain.Views.Dto.SupplierParts;

namespace Melnotro.SupplyChain.Views.Services
{
    public class BestPriceAndQuantityComparer : IComparer<SupplierLinkPresentation>
    {
        private readonly PresentationOptions options;

        public BestPriceAndQuantityComparer(PresentationOptions options)
        {
            this.options = options;
        }

        /// <summary>
        /// Weights run Good 1, Neutral 2, any other level 3, Attention 4. A missing best price
        /// break gets int.MaxValue, so such items always sort last.
        /// </summary>
        private int GetWeight(SupplierLinkPresentation item)
        {
            // Calculate the weights. 
            if (item.BestPriceBreak == null)
            {
                return int.MaxValue; 
            }
            if (item.BestOrderTotalPriceStatus.AttentionLevel == AttentionLevel.Good)
            {
                return 1;
            }
            if (item.BestOrderTotalPriceStatus.AttentionLevel == AttentionLevel.Neutral) 
            {
                return 2;
            }
            if (item.BestOrderTotalPriceStatus.AttentionLevel == AttentionLevel.Attention) 
            {
                return 4;
            }
            return 3; 
        }

        public int Compare(SupplierLinkPresentation x, SupplierLinkPresentation y)
        {
            var xWeight = GetWeight(x);
            var yWeight = GetWeight(y);

            if (xWeight != yWeight) 
            {
                // A lower weight sorts first, so a Good item (1) comes before an Attention item
                // (4).
                return xWeight.CompareTo(yWeight);
            }
            
            return CompareByPrice(x, y);
        }
        
        private int CompareByPrice(SupplierLinkPresentation x, SupplierLinkPresentation y) 
        {
            var xPrice = x.BestOrderTotalPriceValue;
            var yPrice = y.BestOrderTotalPriceValue;

            // Nullable Equals also holds when both totals are null, so two items with no total
            // compare as equal here.
            if (xPrice.Equals(yPrice))
            {
                return 0;
            }
            
            // If a break's quantity is below options.OrderQuantity, that side's total becomes unit
            // price times order quantity. For example, price 0.5 with order quantity 100 gives 50.
            if (xPrice.HasValue && yPrice.HasValue)
            {
                // Check the quantity first.
                if (x.BestPriceBreak?.Quantity < options.OrderQuantity)
                {
                    // Calculate the price.
                    xPrice = (x.BestPriceBreak?.Price ?? 0) * options.OrderQuantity;
                }

                if (y.BestPriceBreak?.Quantity < options.OrderQuantity) 
                {
                    yPrice = (y.BestPriceBreak?.Price ?? 0) * options.OrderQuantity;
                }

                return xPrice.Value.CompareTo(yPrice);
            }

            // From here on exactly one total is null, and the side that has a total sorts first.
            if (xPrice.HasValue) 
            {
                return -1;  
            }

            return 1;
        }
    }
}
