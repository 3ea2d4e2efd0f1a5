/*
 * Event data carrying the external parameter rows just added; ExtraParametersViewModel uses them
 * to replace entries with matching ids.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.SupplyChain.Views.ViewModels.PartExtraData
{
	public class ParametersAddedEventArgs : EventArgs
	{
		public IEnumerable<ParameterBaseViewModel> Parameters { get; private set; }
		public ParametersAddedEventArgs(IEnumerable<ParameterBaseViewModel> parameters)
		{
			Parameters = parameters;
		}
	}
}
