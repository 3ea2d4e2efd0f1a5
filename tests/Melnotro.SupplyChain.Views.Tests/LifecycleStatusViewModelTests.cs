/*
 * Checks that LifecycleStatusViewModel takes its short and full names from the status id and maps
 * the id to an attention level: Production to Good, NotRecommended to Attention, Obsolete to
 * Critical and Unknown to Unknown.
 */
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.SupplyChain.Views.ViewModels;
using Xunit;

namespace Melnotro.SupplyChain.Views.Tests
{
    public class LifecycleStatusViewModelTests
    {
        /// <summary>
        /// Of these four cases, only NotRecommended has a full name that differs from its short
        /// name.
        /// </summary>
        [Theory]
        [InlineData(ManufacturerLifecycleStatusId.Production, "Production", "Production", AttentionLevel.Good)]
        [InlineData(ManufacturerLifecycleStatusId.NotRecommended, "NRND", "Not Recommended for New Designs", AttentionLevel.Attention)]
        [InlineData(ManufacturerLifecycleStatusId.Obsolete, "Obsolete", "Obsolete", AttentionLevel.Critical)]
        [InlineData(ManufacturerLifecycleStatusId.Unknown, "Unknown", "Unknown", AttentionLevel.Unknown)]
        public void GivesNamesAndAttentionLevelOfStatus(ManufacturerLifecycleStatusId id, string shortName, string fullName, AttentionLevel attention)
        {
            var viewModel = new LifecycleStatusViewModel(id);

            Assert.Equal(shortName, viewModel.ShortName);
            Assert.Equal(fullName, viewModel.FullName);
            Assert.Equal(attention, viewModel.Attention);
        }
    }
}
