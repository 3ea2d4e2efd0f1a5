/*
 * Keeps one view model per part extra data provider for a single manufacturer part key and passes
 * provider events on to its own listeners. Initialize runs on the WPF dispatcher and subscribes to
 * the manager's Initialized event, so a later manager initialization rebuilds the list again. Each
 * rebuild raises both reset events, then replaces every provider view model.
 * ProcessExtraParameterResults sends each result to its provider by provider id. Added parameters
 * and alternatives are re-raised with this view model as sender, and error changes refresh the
 * combined error flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

namespace Melnotro.SupplyChain.Views.ViewModels.PartExtraData
{
    public class PartExtraDataViewModel : NotifyPropertyChangedBase {
        #region Events
        
        public event EventHandler<ParametersAddedEventArgs> PartExtraParameterAdded;
        public event EventHandler PartExtraParametersReset; 
        public event EventHandler<AlternativesAddedEventArgs> PartExtraAlternativesAdded;
        public event EventHandler PartExtraAlternativesReset; 
        public event EventHandler<EventArgs> ErrorStatusChanged; 

        #endregion

        #region Public Properties

        /// <summary>
        /// Read from the shared SupplyChainEntry instance on every access and may be null, so
        /// Initialize checks it before use.
        /// </summary>
        private IPartExtraDataManager PartExtraDataManager => SupplyChainEntry.Instance.PartExtraDataManager;

        public ManufacturerPartKey ManufacturerPartKey { get; private set; } 

        public ObservableCollectionEx<PartExtraDataProviderViewModel> PartExtraDataProviders { get; private set; } 

        /// <summary>
        /// These flags are false when there are no providers. They are computed on each read, so
        /// OnErrorStatusChanged has to announce changes to them.
        /// </summary>
        public bool HasAnyParametersError => PartExtraDataProviders.Any(provider => provider.HasParametersError);
        public bool HasAnyAlternativesError => PartExtraDataProviders.Any(provider => provider.HasAlternativesError);

        #endregion
        
        #region Constructors
        
        /// <summary>
        /// The constructor calls Initialize, which uses Application.Current's dispatcher, so a WPF
        /// application must already be running.
        /// </summary>
        public PartExtraDataViewModel(string manufacturerName, string mpn) {
            ManufacturerPartKey = new ManufacturerPartKey(manufacturerName, mpn);
            PartExtraDataProviders = new ObservableCollectionEx<PartExtraDataProviderViewModel>();
            
            // Initialize providers.
            Initialize();
        }
        
        #endregion

        #region Event Handlers
        
        private void OnPartExtraDataManagerInitialized(object sender, EventArgs e)
        {
            // Initialize providers.
            Initialize();
        }
        
        #endregion
        
        #region Public Methods

        public void Initialize() {
            // Switch to the main thread.
            System.Windows.Application.Current.Dispatcher.Invoke(() => {
                // Subscribe to events
                if (PartExtraDataManager != null) {
                    // Removing the handler before adding it stops repeated Initialize calls from
                    // stacking subscriptions. The weak event manager also keeps the manager from
                    // holding this view model alive.
                    System.Windows.WeakEventManager<IPartExtraDataManager, EventArgs>.RemoveHandler(PartExtraDataManager, nameof(IPartExtraDataManager.Initialized), OnPartExtraDataManagerInitialized);
                    System.Windows.WeakEventManager<IPartExtraDataManager, EventArgs>.AddHandler(PartExtraDataManager, nameof(IPartExtraDataManager.Initialized), OnPartExtraDataManagerInitialized);
                }
                
                // Reset the data.
                PartExtraParametersReset?.Invoke(this, new EventArgs());
                // Both resets fire before the rebuild, so listeners clear old parameters and
                // alternatives before the new providers report anything.
                PartExtraAlternativesReset?.Invoke(this, new EventArgs());
                
                // Re-initialize providers.
                using (PartExtraDataProviders.DeclareSuppressChangeEventsBlock()) {
                    // Clear the collection.
                    PartExtraDataProviders.Clear();

                    // Re-add.
                    if (PartExtraDataManager?.Providers != null && PartExtraDataManager.Providers.Any()) {
                        // Change notifications stay suppressed while the collection is cleared and
                        // refilled.
                        foreach (var provider in  PartExtraDataManager.Providers) {
                            var providerViewModel = new PartExtraDataProviderViewModel(provider, ManufacturerPartKey);
                            
                            // Attach events.
                            providerViewModel.ParametersAdded += OnParameterAdded;
                            providerViewModel.AlternativesAdded += OnAlternativesAdded;
                            // These handlers pass each provider's events on through this view
                            // model.
                            providerViewModel.ErrorStatusChanged += OnErrorStatusChanged;
                            // Add to the list.
                            PartExtraDataProviders.Add(providerViewModel);
                        }
                    }
                }
            });
    
        }
        
        public void ProcessExtraParameterResults(IList<PartExtraParameterValueResult> partExtraParameterValueResults) {
            // Grouping uses ordinary case-sensitive string keys, but the lookup below ignores
            // case. Two groups whose ids differ only in case therefore reach the same provider in
            // separate calls.
            var providerGroups = partExtraParameterValueResults.GroupBy(result => result.ParameterMetadata.ProviderId);
            
            // Iterate through the providers.
            foreach (var providerGroup in providerGroups) {
                // Find the corresponding provider
                var providerViewModel = PartExtraDataProviders.FirstOrDefault(providerVm =>
                    string.Equals(providerVm.Provider.Id, providerGroup.Key, StringComparison.OrdinalIgnoreCase));

                // A group whose provider id matches no provider view model is dropped without
                // notice.
                providerViewModel?.ProcessExtraParameterResults(providerGroup.ToList());
            }
        }
        
        #endregion
        
        #region Private Methods.

        private void OnParameterAdded(object sender, ParametersAddedEventArgs e) {
            // Re-raised with this view model as sender and the provider's original arguments.
            PartExtraParameterAdded?.Invoke(this, e);
        }
        
        private void OnAlternativesAdded(object sender, AlternativesAddedEventArgs e) {
            PartExtraAlternativesAdded?.Invoke(this, e);
        }

        private void OnErrorStatusChanged(object sender, EventArgs e) {
            // Both combined flags are re-announced on every change, because the event does not say
            // which kind of error changed.
            RaisePropertyChanged(nameof(HasAnyParametersError));
            RaisePropertyChanged(nameof(HasAnyAlternativesError));
            
            ErrorStatusChanged?.Invoke(this, e);
        } 

        #endregion
    }
}
