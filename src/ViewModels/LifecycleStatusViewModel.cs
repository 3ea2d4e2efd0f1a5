/*
 * Immutable display data for a manufacturer lifecycle status: a short name, an attention level and
 * a full name, either given directly or derived from a status id through the lifecycle helpers.
 */
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Helpers;

namespace Melnotro.SupplyChain.Views.ViewModels
{
    public class LifecycleStatusViewModel :Melnotro.Controls.Wpf.NotifyPropertyChangedBase
    {
        /// <summary>
        /// Delegates to the three-value constructor, so both paths set the same properties.
        /// </summary>
        public LifecycleStatusViewModel(ManufacturerLifecycleStatusId id)
            :this(LifecycleStatusUtils.GetShortDisplayName(id), 
                 Extensions.GetLifecycleAttentionLevel(id), 
                 LifecycleStatusUtils.GetDisplayName(id))
        {

        }
        public LifecycleStatusViewModel(string shortName, AttentionLevel attention, string fullName)
        {
            ShortName = shortName;
            Attention = attention;
            FullName = fullName;
        }

		public string ShortName { get; }
        public AttentionLevel Attention { get; }
        public string FullName { get; }

    }
}
