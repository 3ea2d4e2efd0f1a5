/*
 * Holds a value, a SupplierLinkAttentionLevel and an optional tooltip, all set once by the
 * constructor; the tooltip is null when omitted.
 */
namespace Melnotro.SupplyChain.Views.Dto.SupplierParts
{
    public class SupplierLinkAttentionedValue
    {
        public SupplierLinkAttentionedValue(string value, SupplierLinkAttentionLevel attentionLevel, string toolTip = null)
        {
            Value = value;
            AttentionLevel = attentionLevel;
            ToolTip = toolTip;
        }

        public string Value { get; }
        public SupplierLinkAttentionLevel AttentionLevel { get; }
        public string ToolTip { get; }
    }
}
