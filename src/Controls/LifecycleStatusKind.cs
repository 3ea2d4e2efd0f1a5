/*
 * Two ways a lifecycle status can be drawn: a label or a bar.
 */
namespace Melnotro.SupplyChain.Views.Controls
{
    public enum LifecycleStatusKind
    {
        Label,
        Bar,
    }
}
