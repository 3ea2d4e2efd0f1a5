/*
 * Three risk grades, Low, Medium and High; Low is the default.
 */
namespace Melnotro.SupplyChain.Views
{
    public enum RiskLevel
    {
        Low,
        Medium,
        High,
    }
}
