/*
 * Fetches extra data for one manufacturer part from one provider and turns the answer into
 * parameter and alternative view models that are raised as events on the UI thread. The async
 * command builds a query for this part, awaits the shared extra-data manager, and keeps only
 * results whose part matches this key. Those results go to ProcessExtraParameterResults, which
 * splits them into parameters and alternatives. For each side it reduces the result statuses to
 * one by a fixed priority and stores it, and the error flags are read from those stored statuses.
 * IsBusy is raised while a query runs and cleared on the dispatcher afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.SupplyChain.Views.Properties;

namespace Melnotro.SupplyChain.Views.ViewModels.PartExtraData
{
    public class PartExtraDataProviderViewModel : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Read from the singleton on every access and may be null, so the capability checks fall
        /// back to false and the command stays disabled when no manager exists.
        /// </summary>
        private IPartExtraDataManager PartExtraDataManager => SupplyChainEntry.Instance.PartExtraDataManager;

        public PartExtraDataProviderViewModel(PartExtraDataProvider partExtraDataProvider, ManufacturerPartKey manufacturerPartKey)
        {
            Provider = partExtraDataProvider;
            this.manufacturerPartKey = manufacturerPartKey;
            GetPartExtraDataCommand = new AsyncCommand(GetPartExtraData, CanGetPartExtraData);
            // Captions are filled once here without change notification, so they reflect the
            // provider as it was at construction.
            InitPartExtraDataInfo();
        }

        #region Events

        public event EventHandler<ParametersAddedEventArgs> ParametersAdded;
        public event EventHandler<AlternativesAddedEventArgs> AlternativesAdded;
        public event EventHandler<EventArgs> ErrorStatusChanged;

        #endregion

        #region Properties

        public PartExtraDataProvider Provider { get; private set; }
        public ICommand GetPartExtraDataCommand { get; private set; }

        public string ExtraDataCaption { get; private set; }
        public string ExtraDataCaptionTooltip { get; private set; }
        public string ExtraDataPropertyNullValue => Strings.ExtraDataPropertyNullValue;
        public string ExtraDataAlternativesNotFoundTooltip { get; private set; }
        public string ExtraDataPartNotFoundCaption { get; private set; }
        public string ExtraDataProviderFailedCaption { get; private set; }
        public string ExtraDataQuotaLimitReachedCaption { get; private set; }
        public string ExtraDataAccessDeniedCaption { get; private set; }

        public string GetPartExtraDataCommandCaption { get; private set; }
        public string GetPartExtraDataCommandRetryCaption => Strings.ExtraDataRetryToGet;
        public string GetPartExtraDataCommandTooltip { get; private set; }

        public bool IsPartExtraParametersFeatureSupported => PartExtraDataManager?.HasPartExtraParametersCapability ?? false;
        public bool IsPaidPartInfoPermitted => PartExtraDataManager?.HasPaidPartInfoPermission ?? false;
        public bool IsNoAlternativesPresent { get; private set; }
        public bool IsBusy { get; private set; }
        public Uri PartExtraParametersProviderLogoUrl => Provider.PngIcon32x32Url;
        public PartExtraParameterValueStatus? ParametersValueStatus
        {
            get => parametersValueStatus;
            private set
            {
                Set(ref parametersValueStatus, value, nameof(ParametersValueStatus));
                RaisePropertyChanged(nameof(HasParametersError));
            }
        }
        public PartExtraParameterValueStatus? AlternativesValueStatus
        {
            get => alternativesValueStatus;
            private set
            {
                Set(ref alternativesValueStatus, value, nameof(AlternativesValueStatus));
                RaisePropertyChanged(nameof(HasAlternativesError));
            }
        }

        /// <summary>
        /// A null status means no result has been processed yet and shows no error; Found and
        /// NotFound count as success. For example, ProviderFailed gives true and NotFound gives
        /// false.
        /// </summary>
        public bool HasParametersError => ParametersValueStatus == null ? false : !IsStatusAdded(ParametersValueStatus);
        /// <summary>
        /// The ternary covers the whole alternation, so a null status is never an error. Otherwise
        /// it is an error when the status is not Found or NotFound, or when it succeeded but no
        /// alternatives list arrived.
        /// </summary>
        public bool HasAlternativesError => AlternativesValueStatus == null ? false : !IsStatusAdded(AlternativesValueStatus) || IsNoAlternativesPresent;

        private readonly ManufacturerPartKey manufacturerPartKey;
        private PartExtraParameterValueStatus? parametersValueStatus;
        private PartExtraParameterValueStatus? alternativesValueStatus;

        #endregion

        #region Methods

        private void InitPartExtraDataInfo()
        {
            ExtraDataCaption = Provider.ParametersPrompt;
            ExtraDataCaptionTooltip = Provider.ParametersPromptHint;
            ExtraDataAlternativesNotFoundTooltip = string.Format(Strings.ExtraDataAlternativesNotFound, Provider.Name);
            ExtraDataPartNotFoundCaption = string.Format(Strings.ExtraDataPartNotFound, Provider.Name);
            ExtraDataProviderFailedCaption = string.Format(Strings.ExtraDataProviderFailed, Provider.Name);
            ExtraDataQuotaLimitReachedCaption = string.Format(Strings.ExtraDataQuotaLimitReached, Provider.Name);
            ExtraDataAccessDeniedCaption = string.Format(Strings.ExtraDataAccessDenied, Provider.Name);

            GetPartExtraDataCommandCaption = Provider.GetDataActionName;
            GetPartExtraDataCommandTooltip = Provider.GetDataActionHint;
        }

        /// <summary>
        /// Parameters are handled before alternatives, and ErrorStatusChanged fires once after both
        /// statuses are set. Events go through Dispatcher.Invoke because this runs after an await
        /// with ConfigureAwait(false), off the UI thread.
        /// </summary>
        public void ProcessExtraParameterResults(List<PartExtraParameterValueResult> partExtraParameterValueResults)
        {
            ProcessParametersResults(partExtraParameterValueResults);
            ProcessAlternativesResults(partExtraParameterValueResults);
            Application.Current.Dispatcher.Invoke(() => ErrorStatusChanged?.Invoke(this, new EventArgs()));
        }

        private void ProcessParametersResults(List<PartExtraParameterValueResult> partExtraParameterValueResults)
        {
            // Only results with a non-null Value of parameter type are kept, so entries without a
            // value affect only the request-wide status below.
            var results = partExtraParameterValueResults.Where(result => result.Value is { ValueType: PartExtraParameterValueType.Parameter });
            var parameterResults = results.Where(result => IsStatusAdded(result.ValueStatus));

            if (parameterResults.Any())
            {
                // The Select is lazy, so parameter view models are created each time a handler
                // enumerates the sequence.
                var parameters = parameterResults.Select(result => CreateParameter(result));

                Application.Current.Dispatcher.Invoke(() => ParametersAdded?.Invoke(this, new ParametersAddedEventArgs(parameters)));
            }

            var requestStatus = GetValueStatus(partExtraParameterValueResults);
            var resultStatus = GetValueStatus(results);

            // The status of the typed results wins; the status of all results is the fallback. For
            // example, a single entry with a null Value and QuotaLimitReached leaves the typed set
            // empty, so the stored status becomes QuotaLimitReached.
            ParametersValueStatus = resultStatus != null ? resultStatus : requestStatus;
        }

        private void ProcessAlternativesResults(List<PartExtraParameterValueResult> partExtraParameterValueResults)
        {
            var results = partExtraParameterValueResults.Where(result => result.Value is { ValueType: PartExtraParameterValueType.Alternatives });
            // A successful result still counts only if it carries an alternatives list.
            var alternativeResults = results.Where(result => IsStatusAdded(result.ValueStatus) && result.Value?.AlternativesValue != null);

            if (alternativeResults.Any())
            {
                // Flattens the lists from every matching result into one sequence for a single
                // event.
                var alternatives = alternativeResults.SelectMany(result => result.Value?.AlternativesValue);

                Application.Current.Dispatcher.Invoke(() => AlternativesAdded?.Invoke(this, new AlternativesAddedEventArgs(alternatives, Provider.PngIcon32x32Url)));
            }

            var requestStatus = GetValueStatus(partExtraParameterValueResults);
            var resultStatus = GetValueStatus(results);

            AlternativesValueStatus = resultStatus != null ? resultStatus : requestStatus;
            // True when the request succeeded but no result supplied a list. It drives the
            // not-found tooltip.
            IsNoAlternativesPresent = IsStatusAdded(AlternativesValueStatus) && !alternativeResults.Any();
            RaisePropertyChanged(nameof(IsNoAlternativesPresent));
            // Raised again because the setter above raised it before IsNoAlternativesPresent had
            // changed.
            RaisePropertyChanged(nameof(HasAlternativesError));
        }

        /// <summary>
        /// NotFound counts as added because the provider answered, even though the part was not
        /// found.
        /// </summary>
        private bool IsStatusAdded(PartExtraParameterValueStatus? status) => status.HasValue && (status.Value == PartExtraParameterValueStatus.Found || status.Value == PartExtraParameterValueStatus.NotFound);

        /// <summary>
        /// Priority is QuotaLimitReached, AccessDenied, ProviderFailed, Found, then NotFound. For
        /// example, Found and ProviderFailed together give ProviderFailed. An empty sequence gives
        /// null.
        /// </summary>
        private PartExtraParameterValueStatus? GetValueStatus(IEnumerable<PartExtraParameterValueResult> results)
        {
            if (results.Any(result => result.ValueStatus == PartExtraParameterValueStatus.QuotaLimitReached))
            {
                return PartExtraParameterValueStatus.QuotaLimitReached;
            }

            if (results.Any(result => result.ValueStatus == PartExtraParameterValueStatus.AccessDenied))
            {
                return PartExtraParameterValueStatus.AccessDenied;
            }

            if (results.Any(result => result.ValueStatus == PartExtraParameterValueStatus.ProviderFailed))
            {
                return PartExtraParameterValueStatus.ProviderFailed;
            }

            if (results.Any(result => result.ValueStatus == PartExtraParameterValueStatus.Found))
            {
                return PartExtraParameterValueStatus.Found;
            }

            if (results.Any(result => result.ValueStatus == PartExtraParameterValueStatus.NotFound))
            {
                return PartExtraParameterValueStatus.NotFound;
            }

            return null;
        }

        private ParameterBaseViewModel CreateParameter(PartExtraParameterValueResult extraParameterValueResult)
        {
            // A null Value maps to the text "NULL", and an empty or null StringValue maps to null.
            // Any other string is passed through unchanged.
            var parameterValue = extraParameterValueResult.Value == null ? "NULL" : string.IsNullOrEmpty(extraParameterValueResult.Value.StringValue) ? null : extraParameterValueResult.Value.StringValue;

            return new ParameterBaseViewModel(extraParameterValueResult.ParameterMetadata.Name, parameterValue)
            {
                IsExternal = true,
                ExternalParameterId = extraParameterValueResult.ParameterMetadata.Id,
                ExternalDataProviderIconUrl = Provider.PngIcon32x32Url,
                ExtraDataPropertyNullValue = Strings.ExtraDataPropertyNullValue,
                ExtraDataPropertyNotFoundTooltip = string.Format(Strings.ExtraDataPropertyNotFound, Provider.Name)
            };
        }

        private async Task GetPartExtraData()
        {
            try
            {
                // Setting IsBusy before the await makes CanGetPartExtraData false while the query
                // runs.
                IsBusy = true;
                RaisePropertyChanged(nameof(IsBusy));
                await GetExtraParameters().ConfigureAwait(false);
            }
            finally
            {
                // The finally block may run on a pool thread, so the reset is sent to the
                // dispatcher. It runs even when the query throws, and the exception still reaches
                // the command.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    IsBusy = false;
                    RaisePropertyChanged(nameof(IsBusy));
                });
            }
        }

        /// <summary>
        /// At least one status must still be null or QuotaLimitReached, so a retry is offered after
        /// a quota limit but not once both sides end in another status. For example, parameters
        /// Found with alternatives QuotaLimitReached keeps the command enabled.
        /// </summary>
        private bool CanGetPartExtraData() => IsPartExtraParametersFeatureSupported
            && IsPaidPartInfoPermitted
            && (PartExtraDataManager?.IsPartExtraDataClientNotNull ?? false)
            && !IsBusy
            && (ParametersValueStatus == null
                || ParametersValueStatus == PartExtraParameterValueStatus.QuotaLimitReached
                || AlternativesValueStatus == null
                || AlternativesValueStatus == PartExtraParameterValueStatus.QuotaLimitReached);

        private async Task GetExtraParameters()
        {
            // The request asks for this provider's parameter ids for this part only. Because the
            // command already requires paid permission, GetOnlyIfWasAlreadyRequested is false on
            // that path.
            var getExtraParametersRequest = new QueryPartExtraParametersRequest
            {
                ParameterIds = PartExtraDataManager.GetExtraDataIds(Provider),
                Parts = new List<ManufacturerPartKey> { manufacturerPartKey },
                Options = new QueryPartExtraParametersOptions
                {
                    GetOnlyIfWasAlreadyRequested = !IsPaidPartInfoPermitted
                }
            };

            var partExtraParametersResponse = await PartExtraDataManager.QueryExtraParametersAsync(getExtraParametersRequest).ConfigureAwait(false);

            if (partExtraParametersResponse is not null)
            {
                // The response can hold results for other parts, so it is grouped by part and only
                // groups equal to this key are processed. Each group updates the statuses and
                // raises the events.
                foreach (var group in partExtraParametersResponse.GroupBy(result => result.Part).Where(group => manufacturerPartKey.Equals(group.Key)))
                {
                    ProcessExtraParameterResults(group.ToList());
                }
            }
        }

        #endregion
    }
}
