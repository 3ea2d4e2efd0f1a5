/*
 * Display severity scale: Unknown is 0, then Neutral through Critical ascending.
 */
namespace Melnotro.SupplyChain.Views
{
    public enum AttentionLevel
    {
        Unknown = 0,
        Neutral = 1,
        Good = 2,
        Attention = 3,
        Critical = 4,
    }
}
