/*
 * Event data carrying a set of part alternatives and the icon URL of the provider that supplied
 * them; both are fixed by the constructor.
 */
using System;
using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

namespace Melnotro.SupplyChain.Views.ViewModels.PartExtraData
{
	public class AlternativesAddedEventArgs : EventArgs
	{
		public IEnumerable<PartAlternative> Alternatives { get; private set; }
		public Uri ExternalDataProviderIconUrl { get; private set; }

		public AlternativesAddedEventArgs(IEnumerable<PartAlternative> alternatives, Uri externalDataProviderIconUrl)
		{
			Alternatives = alternatives;
			ExternalDataProviderIconUrl = externalDataProviderIconUrl;
		}
	}
}
