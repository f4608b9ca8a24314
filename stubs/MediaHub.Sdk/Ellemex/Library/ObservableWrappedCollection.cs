// Stand-in for the host program's SDK (MediaHub.Sdk): an observable list that mirrors another one.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Ellemex.Library
{
    /// <summary>
    /// Holds generator(item) for each item of the source, at the same index, and follows the
    /// source's changes. An item that leaves the list is disposed when it is IDisposable.
    /// </summary>
    public class ObservableWrappedCollection<TSource, TItem> : ObservableCollection<TItem>
    {
        private readonly ObservableCollection<TSource> source;
        private readonly Func<TSource, TItem> generator;

        public ObservableWrappedCollection(ObservableCollection<TSource> source, Func<TSource, TItem> generator)
        {
            this.source = source;
            this.generator = generator;
            this.Reset();
            this.source.CollectionChanged += this.Source_CollectionChanged;
        }

        private void Source_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    for (int i = 0; i < e.NewItems.Count; i++)
                    {
                        this.Insert(e.NewStartingIndex + i, this.generator((TSource)e.NewItems[i]));
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    for (int i = 0; i < e.OldItems.Count; i++)
                    {
                        this.RemoveAndDispose(e.OldStartingIndex);
                    }
                    break;
                case NotifyCollectionChangedAction.Move:
                    this.Move(e.OldStartingIndex, e.NewStartingIndex);
                    break;
                default:
                    this.Reset();
                    break;
            }
        }

        /// <summary>
        /// Drops every item and wraps the source again from its start.
        /// </summary>
        private void Reset()
        {
            while (this.Count > 0)
            {
                this.RemoveAndDispose(this.Count - 1);
            }
            foreach (TSource item in this.source)
            {
                this.Add(this.generator(item));
            }
        }

        private void RemoveAndDispose(int index)
        {
            var disposable = this[index] as IDisposable;
            this.RemoveAt(index);
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
    }
}
