// Stands in for the maker's Melnotro.Controls.Wpf assembly, which this project cannot have.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Melnotro.Controls.Wpf
{
    public class ObservableCollectionEx<T> : ObservableCollection<T>
    {
        private int suppressChangeEventsCount;

        public void ReplaceAll(IEnumerable<T> items)
        {
            using (DeclareSuppressChangeEventsBlock())
            {
                Clear();
                foreach (var item in items)
                {
                    Add(item);
                }
            }
        }

        /// <summary>
        /// No change events are raised until the returned block is disposed; then one Reset is raised.
        /// </summary>
        public IDisposable DeclareSuppressChangeEventsBlock()
        {
            suppressChangeEventsCount++;
            return new SuppressChangeEventsBlock(this);
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (suppressChangeEventsCount == 0)
            {
                base.OnCollectionChanged(e);
            }
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (suppressChangeEventsCount == 0)
            {
                base.OnPropertyChanged(e);
            }
        }

        private sealed class SuppressChangeEventsBlock : IDisposable
        {
            private readonly ObservableCollectionEx<T> collection;

            public SuppressChangeEventsBlock(ObservableCollectionEx<T> collection)
            {
                this.collection = collection;
            }

            public void Dispose()
            {
                if (--collection.suppressChangeEventsCount == 0)
                {
                    collection.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }
        }
    }
}
