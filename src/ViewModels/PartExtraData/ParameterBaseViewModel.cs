/*
 * One name/value row in a part's parameter list. IsExternal and ExternalParameterId mark rows from
 * an extra-data provider, which ExtraParametersViewModel replaces by id rather than by name.
 */
using System;
using Melnotro.Controls.Wpf;

namespace Melnotro.SupplyChain.Views.ViewModels.PartExtraData
{
	public class ParameterBaseViewModel :NotifyPropertyChangedBase
	{
		public string Name { get; set; }

		public string Value { get; set; }

		public bool IsExternal { get; set; }

		public string ExternalParameterId { get; set; }

		public Uri ExternalDataProviderIconUrl { get; set; }

		public string ExtraDataPropertyNullValue { get; set; }
		public string ExtraDataPropertyNotFoundTooltip { get; set; }

		public ParameterBaseViewModel(string name, string value)
		{
			Name = name;
			Value = value;
		}
	}
}
