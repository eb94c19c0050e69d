// Stand-in for the item collections of the DevExpress WinForms suite (ribbon pages, groups and
// categories, backstage, recent and tile items, layout items, documents, bars, repository items,
// editor buttons, chart series and titles, grid format rules): one list whose items may belong to
// an owner. Each added item is attached to the owner, each removed one detached, and every change
// tells the owner once; an item already listed is not added again.
namespace DevExpress.Utils
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    public abstract class OwnedItemCollection<T> : IEnumerable<T>, IEnumerable
    {
        protected readonly List<T> items = new List<T>();

        public int Count { get { return items.Count; } }

        public T this[int index] { get { return items[index]; } }

        public int Add(T item)
        {
            Insert(items.Count, item);
            return items.IndexOf(item);
        }

        public void AddRange(T[] range)
        {
            foreach (T item in range) Put(items.Count, item);
            OnChanged();
        }

        public void Insert(int index, T item)
        {
            Put(index, item);
            OnChanged();
        }

        public void Remove(T item)
        {
            if (items.Remove(item)) Detach(item);
            OnChanged();
        }

        public void RemoveAt(int index)
        {
            Remove(items[index]);
        }

        public void Clear()
        {
            T[] old = items.ToArray();
            items.Clear();
            foreach (T item in old) Detach(item);
            OnChanged();
        }

        public bool Contains(T item) { return items.Contains(item); }

        public int IndexOf(T item) { return items.IndexOf(item); }

        private void Put(int index, T item)
        {
            if (items.Contains(item)) return;
            items.Insert(Math.Max(0, Math.Min(index, items.Count)), item);
            Attach(item);
        }

        /// <summary>Makes the item know its owner.</summary>
        protected virtual void Attach(T item) { }

        /// <summary>Lets a removed item go.</summary>
        protected virtual void Detach(T item) { }

        /// <summary>Tells the owner that the list changed.</summary>
        protected virtual void OnChanged() { }

        public IEnumerator<T> GetEnumerator() { return ((IEnumerable<T>)items.ToArray()).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
