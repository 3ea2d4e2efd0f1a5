namespace Melnotro.SupplyChain.Views
{
    /// <summary>
    /// Defines how create a list with supplier links.
    /// Each item in the list has its component part number, manufacture's part number, inventory level, etc.
    /// </summary>
    public enum RankMode
    {
        /// <summary>
        /// Rank based on attention level of supplier links.
        /// </summary>
        System,

        /// <summary>
        /// Rank in accordance with priorities from the user.
        /// </summary>
        User
    }
}
