/*
 * Holds the parameter list shown for one manufacturer part, mixing ordinary parameters (IsExternal
 * false) with external ones that come through a PartExtraDataViewModel. Loading starts in
 * InitParametersValuesWithPrefetchExtraAsync or InitParametersWithPrefetchExtraAsync. These fetch
 * already-requested extra values from the shared PartExtraDataManager and pass them to
 * AddParameters, which updates the collection on the UI dispatcher and hands the extra results to
 * ExtraData. ExtraData raises events that this class handles to replace or clear the external
 * entries. Ordinary entries are matched by name and external ones by ExternalParameterId, so
 * replacing one kind never touches the other.
 */
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.SupplyChain.Views.ViewModels.PartExtraData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace Melnotro.SupplyChain.Views.ViewModels
{
	public class ExtraParametersViewModel : Melnotro.Controls.Wpf.NotifyPropertyChangedBase
	{
		public ObservableCollection<ParameterBaseViewModel> Parameters { get; set; }
		public PartExtraDataViewModel ExtraData { get; private set; }

		/// <summary>
		/// Computed fresh on every read; bindings learn of a change only from the notification
		/// raised at the end of AddParameters.
		/// </summary>
		public bool IsParametersVisible
		{
			get => SupplyChainEntry.Instance.PartExtraDataManager?.HasPartExtraParametersCapability == true &&
				   SupplyChainEntry.Instance.PartExtraDataManager?.Providers?.Any() == true;
		}

		private bool isParametersShown;

		public bool IsParametersShown
		{
			get => isParametersShown;
			set => Set(ref isParametersShown, value);
		}


		/// <summary>
		/// The two subscriptions are how external parameters reported by ExtraData reach
		/// Parameters.
		/// </summary>
		public ExtraParametersViewModel(string manufacturerName, string mpn)
		{
			Parameters = new ObservableCollection<ParameterBaseViewModel>();

			ExtraData = new PartExtraDataViewModel(manufacturerName, mpn);
			ExtraData.PartExtraParameterAdded += OnPartExtraParametersAdded;
			ExtraData.PartExtraParametersReset += OnPartExtraParametersReset;
		}


		public async Task InitParametersValuesWithPrefetchExtraAsync(IEnumerable<KeyValuePair<string, string>> parametersDictionary)
		{
			// A null sequence becomes a null list, which AddParameters treats as no ordinary
			// parameters.
			await InitParametersWithPrefetchExtraAsync(parametersDictionary?.Select(parameter => new Edp.SupplyChain.Contracts.Dto.Parameter(parameter.Key, parameter.Value)).ToList()).ConfigureAwait(false);
		}

		public async Task InitParametersWithPrefetchExtraAsync(IList<Edp.SupplyChain.Contracts.Dto.Parameter> parameters)
		{
			var extraParameters = await GetPrefetchedExtraParametersAsync().ConfigureAwait(false);

			AddParameters(parameters, extraParameters);
		}

		/// <summary>
		/// Returns an empty list without querying when the manager is absent, lacks the
		/// extra-parameters capability, has no extra data ids, or does not report a client.
		/// Otherwise it queries only this part, with GetOnlyIfWasAlreadyRequested set.
		/// </summary>
		private async Task<IList<PartExtraParameterValueResult>> GetPrefetchedExtraParametersAsync()
		{
			if (SupplyChainEntry.Instance.PartExtraDataManager != null)
			{
				await SupplyChainEntry.Instance.PartExtraDataManager
					.InitializeAsync(false)
					.ConfigureAwait(false);
			}

			var allExtraParametersIds = SupplyChainEntry.Instance.PartExtraDataManager
				?.GetExtraDataIds();

			if (SupplyChainEntry.Instance.PartExtraDataManager?.HasPartExtraParametersCapability != true
				|| allExtraParametersIds == null
				|| !allExtraParametersIds.Any()
				|| SupplyChainEntry.Instance.PartExtraDataManager?.IsPartExtraDataClientNotNull != true)
			{
				return new List<PartExtraParameterValueResult>();
			}

			var request = new QueryPartExtraParametersRequest
			{
				ParameterIds = allExtraParametersIds,

				Parts = new List<ManufacturerPartKey> { ExtraData.ManufacturerPartKey },
				Options = new QueryPartExtraParametersOptions() { GetOnlyIfWasAlreadyRequested = true }
			};

			return await SupplyChainEntry.Instance.PartExtraDataManager.QueryExtraParametersAsync(
				request,
				System.Threading.CancellationToken.None).ConfigureAwait(false);
		}

		public void AddParameters(IList<Edp.SupplyChain.Contracts.Dto.Parameter> parameters, IList<PartExtraParameterValueResult> extraParameters)
		{
			// The update is posted to the UI dispatcher and not awaited, so this method returns
			// before the collection changes. The callers above resume with ConfigureAwait(false)
			// and may not be on the UI thread.
			Application.Current.Dispatcher.InvokeAsync(() =>
			{
				if (parameters?.Any() == true)
				{
					// Ordinary entries whose name matches an incoming name, ignoring case, are
					// removed first, so a reload replaces them instead of duplicating them;
					// external entries are kept.
					foreach (var param in Parameters.Where(parameter => !parameter.IsExternal && parameters.Any(param => string.Equals(param.Name, parameter.Name, StringComparison.OrdinalIgnoreCase))).ToList())
					{
						Parameters.Remove(param);
					}

					// Names that start with an excluded prefix are skipped; for example,
					// "footprintName" matches "Footprint". The rest are sorted by name, ignoring
					// case, and appended after the existing entries.
					foreach (var param in parameters
						.Where(parameter => !excludedParametersPrefixes
							.Any(name => parameter.Name.StartsWith(name, StringComparison.OrdinalIgnoreCase)))
						.Select(param => new ParameterBaseViewModel(param.Name, param.Value))
						.OrderBy(param => param.Name, StringComparer.OrdinalIgnoreCase))
					{
						Parameters.Add(param);
					}
				}

				if (extraParameters?.Any() == true)
				{
					ExtraData.ProcessExtraParameterResults(extraParameters);
				}

				RaisePropertyChanged(nameof(IsParametersVisible));
			});
		}

		public void OnPartExtraParametersAdded(object sender, ParametersAddedEventArgs e)
		{
			// An incoming external parameter replaces any existing external entry with the same
			// ExternalParameterId; incoming entries are then appended in event order.
			foreach (var param in Parameters.Where(parameter => parameter.IsExternal && e.Parameters.Any(param => param.ExternalParameterId == parameter.ExternalParameterId)).ToList())
			{
				Parameters.Remove(param);
			}

			foreach (var param in e.Parameters)
			{
				Parameters.Add(param);
			}
		}

		public void OnPartExtraParametersReset(object sender, EventArgs e)
		{
			foreach (var parameter in Parameters.Where(parameter => parameter.IsExternal).ToList())
			{
				Parameters.Remove(parameter);
			}
		}

		private static readonly HashSet<string> excludedParametersPrefixes = new HashSet<string>
		{
			"Footprint",
			"FootprintName",
			"FootprintDescription",
			"FootprintRevisionID",
		};
	}
}
