// Stands in for the host's part extra-data service (IPartExtraDataManager), whose real implementation talks to the
// maker's server: it answers in memory from the providers, parameter definitions and part values its caller gives it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

namespace Melnotro.Edp.SupplyChain.Contracts
{
    public class InMemoryPartExtraDataManager : IPartExtraDataManager
    {
        private readonly List<PartExtraParameterMetadata> parameters;
        private readonly Dictionary<(ManufacturerPartKey, string), PartExtraParameterValue> values = new Dictionary<(ManufacturerPartKey, string), PartExtraParameterValue>();
        private readonly HashSet<(ManufacturerPartKey, string)> requested = new HashSet<(ManufacturerPartKey, string)>();

        public InMemoryPartExtraDataManager(IEnumerable<PartExtraDataProvider> providers, IEnumerable<PartExtraParameterMetadata> parameters)
        {
            Providers = providers.ToList();
            this.parameters = parameters.ToList();
        }

        public event EventHandler Initialized;

        public IReadOnlyList<PartExtraDataProvider> Providers { get; }

        public bool HasPartExtraParametersCapability => Providers.Count > 0;

        /// <summary>
        /// The billing check of paid part info: false, unless a test sets it.
        /// </summary>
        public bool HasPaidPartInfoPermission { get; set; }

        public bool IsPartExtraDataClientNotNull => true;

        /// <summary>
        /// The value of a parameter for a part: a string value or a list of alternatives.
        /// </summary>
        public void SetValue(ManufacturerPartKey part, string parameterId, PartExtraParameterValue value)
        {
            values[(part, parameterId)] = value;
        }

        public Task InitializeAsync(bool force)
        {
            Initialized?.Invoke(this, EventArgs.Empty);
            return Task.CompletedTask;
        }

        public List<string> GetExtraDataIds()
        {
            return GetExtraDataIds(parameters);
        }

        public List<string> GetExtraDataIds(PartExtraDataProvider provider)
        {
            return GetExtraDataIds(parameters.Where(parameter => parameter.ProviderId == provider.Id));
        }

        public List<string> GetExtraDataIds(IEnumerable<PartExtraParameterMetadata> itemTypes)
        {
            return itemTypes.Select(itemType => itemType.Id).ToList();
        }

        public IList<PartExtraParameterMetadata> GetSupportedExtraDataItemTypes()
        {
            return parameters.ToList();
        }

        public Task<IList<PartExtraParameterValueResult>> QueryExtraParametersAsync(
            QueryPartExtraParametersRequest request,
            CancellationToken cancellationToken = default)
        {
            var onlyRequested = request.Options?.GetOnlyIfWasAlreadyRequested == true;
            IList<PartExtraParameterValueResult> results = new List<PartExtraParameterValueResult>();

            foreach (var part in request.Parts)
            {
                foreach (var parameterId in request.ParameterIds)
                {
                    var key = (part, parameterId);
                    if (onlyRequested && !requested.Contains(key))
                    {
                        continue;
                    }

                    var result = new PartExtraParameterValueResult
                    {
                        Part = part,
                        ParameterMetadata = parameters.FirstOrDefault(parameter => parameter.Id == parameterId),
                    };

                    if (!onlyRequested && !HasPaidPartInfoPermission)
                    {
                        result.ValueStatus = PartExtraParameterValueStatus.AccessDenied;
                    }
                    else
                    {
                        requested.Add(key);
                        values.TryGetValue(key, out var value);
                        result.Value = value;
                        result.ValueStatus = value != null ? PartExtraParameterValueStatus.Found : PartExtraParameterValueStatus.NotFound;
                    }

                    results.Add(result);
                }
            }

            return Task.FromResult(results);
        }
    }
}
