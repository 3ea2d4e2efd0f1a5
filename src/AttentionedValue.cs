/*
 * An immutable display value with its attention level and an optional tooltip, all fixed by the
 * constructor.
 */
namespace Melnotro.SupplyChain.Views
{
    public class AttentionedValue
    {
        public AttentionedValue(string value, AttentionLevel attentionLevel, string toolTip = null)
        {
            Value = value;
            AttentionLevel = attentionLevel;
            ToolTip = toolTip;
        }

        public string Value { get; }
        public AttentionLevel AttentionLevel { get; }
        public string ToolTip { get; }
    }
}
