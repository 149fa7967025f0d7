using System;
using System.Collections.Generic;
using System.Linq;

namespace BribeVan.Presentation
{
    /// <summary>
    /// Keeps the items in the same order as the owner's native items, so an index here names the
    /// same entry in both.
    /// </summary>
    public class ListItemCollection : IEnumerable<ListItem>
    {
        private List<ListItem> list;

        private ListControlBase owner;

        protected List<ListItem> List
        {
            get { return list; }
        }

        public ListItem[] SelectedItems
        {
            get
            {
                // Collects into a new array so callers can hold the result while the list changes.
                List<ListItem> lstTemp = new List<ListItem>();
                lock (list)
                {
                    foreach (ListItem item in List)
                    {
                        if (item.Selected)
                            lstTemp.Add(item);
                    }
                }

                return lstTemp.ToArray();
            }
        }

        /// <summary>
        ///     Get number of elements in collection.
        /// </summary>
        public int Count
        {
            get { return list.Count; }
        }

        /// <summary>
        ///     Initialize a new instance of ListItemCollection.
        /// </summary>
        internal ListItemCollection(ListControlBase owner)
        {
            this.owner = owner;
            this.list = new List<ListItem>();
        }

        /// <summary>
        ///     Get ListItem object specified by index.
        /// </summary>
        public ListItem this[int index]
        {
            get
            {
                // An index out of range yields null instead of throwing.
                if (0 > index || Count <= index)
                    return null;

                return list[index];
            }
        }

        /// <summary>
        ///     Add ListItem to the collection.
        /// </summary>
        /// <param name="item">An object implement ListItem.</param>
        public void Add(ListItem item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            this.list.Add(item);
            // Each added item's text is pushed to the owner so the control shows it at the same
            // index.
            owner.AddItem(item.Text);
        }

        /// <summary>
        ///     Add multiple ListItem to the collection.
        /// </summary>
        public void AddRange(IEnumerable<ListItem> collection)
        {
            // A lazily evaluated sequence is enumerated twice here, once for the list and once for
            // the owner.
            this.list.AddRange(collection);

            foreach (ListItem item in collection)
            {
                owner.AddItem(item.Text);
            }
        }

        /// <summary>
        ///     Remove ListItem from the collection.
        /// </summary>
        public void Remove(ListItem item)
        {
            if (item == null)
                return;

            for (int nIndex = 0; nIndex < list.Count; nIndex++)
            {
                // Compares by reference, so only the same instance is removed, and only its first
                // occurrence.
                if (item == list[nIndex])
                {
                    RemoveAt(nIndex);
                    break;
                }
            }
        }

        public int GetItemIndex(ListItem item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i] == item)
                    return i;
            }

            // Returns -1 when the item is not in the collection.
            return -1;
        }

        /// <summary>
        ///     Remove ListItem from the collection specified by nIndex.
        /// </summary>
        public void RemoveAt(int index)
        {
            // An out-of-range index is ignored without error.
            if (0 > index || list.Count <= index)
                return;

            // The list entry and the owner's entry are removed at the same index to keep both in
            // step.
            list.RemoveAt(index);
            owner.RemoveItem(index);
        }

        /// <summary>
        ///     All ListItem will be removed.
        /// </summary>
        public void Clear()
        {
            this.list.Clear();
            owner.RemoveAllItems();

            // Redraws at once after the owner drops all its items.
            owner.Invalidate();
            owner.Update();
        }

        public virtual void SetItemSelected(int index, bool selected)
        {
            // An index past the end changes nothing, while a negative index clears every
            // selection.
            if (index >= list.Count)
                return;
            else if (index < 0)
            {
                for (int i = 0; i < list.Count; ++i)
                    list[i].Selected = false;
                return;
            }

            // For example, with three items, index 1 and selected true leave only item 1 selected;
            // with selected false, item 1 is cleared and the others keep their state.
            for (int i = 0; i < list.Count; ++i)
            {
                if (i != index)
                    list[i].Selected = list[i].Selected && !selected;
                else
                    list[i].Selected = selected;
            }
        }

        // 实现 IEnumerator 的派生类应该使用 yield 关键字

        public IEnumerator<ListItem> GetEnumerator()
        {
            // Iterates over the live list, so changing the collection while enumerating throws.
            foreach (ListItem item in list)
                yield return item;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }
}
