/*
 * Keeps the ordered child list of a UIElement and passes each add and remove on to that element
 * through AddChild, RemoveChild and RemoveAllChildren, setting each added control's Parent along
 * the way. Every member that reads or changes the list, except the two enumerators, locks the List
 * itself. FindControlById, FindControlByPoint and MzDefWndProc walk the control tree depth first.
 * They descend through each control's own Controls collection whenever HasChildren is set, locking
 * each nested list while the outer lock is still held.
 */
namespace BribeVan.Presentation
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// 控件集合的列表类，提供一系列操作控件集合的方法。
    /// </summary>
    public class ControlCollection : IEnumerable<Control>
    {
        private UIElement owner;
        /// <summary>
        /// The backing list is also the lock object for the synchronised members; its insertion
        /// order decides which match the searches return first.
        /// </summary>
        private List<Control> collection;

        /// <summary>
        /// 获取拥有控件集合的对象。
        /// </summary>
        /// <value>拥有控件集合的对象。</value>
        public virtual UIElement Owner
        {
            get
            {
                return owner;
            }
        }

        /// <summary>
        /// 获取控件的数量。
        /// </summary>
        /// <value>控件的数量。</value>
        public virtual int Count
        {
            get
            {
                return collection.Count;
            }
        }

        /// <summary>
        /// 根据控件在集合中的索引，获取对应的控件。
        /// </summary>
        /// <param name="index">控件在集合中的索引。</param>
        /// <value>与索引相对应的控件。</value>
        public virtual Control this[int index]
        {
            get
            {
                return collection[index];
            }
        }

        /// <summary>
        /// 初始化 ControlCollection 类的新实例。
        /// </summary>
        /// <param name="owner">拥有控件集合的对象。</param>
        public ControlCollection(UIElement owner)
        {
            this.owner = owner;
            collection = new List<Control>();
        }

        /// <summary>
        /// 将指定的控件添加到集合中。
        /// </summary>
        /// <remarks>
        /// 如果控件已经在集合中，它仍将被复制到集合。
        /// </remarks>
        /// <param name="control">需向集合中添加的控件。</param>
        public virtual void Add(Control control)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }
            // Parent is assigned before the owner is told, and the control enters the list last; a
            // ControlHost is parented and listed but never passed to AddChild.
            lock (collection)
            {
                control.Parent = owner;
                if (!(control is Integration.ControlHost))
                {
                    owner.AddChild(control);
                }
                collection.Add(control);
            }
        }

        /// <summary>
        /// 将指定的控件添加到集合中。
        /// </summary>
        /// <remarks>
        /// 如果控件已经在集合中，它仍将被复制到集合。
        /// </remarks>
        /// <param name="controls">需向集合中添加的控件集合。</param>
        public void AddRange(IEnumerable<Control> controls)
        {
            // Each element goes through Add separately, taking the lock each time, so a null
            // element throws ArgumentNullException after the earlier ones are already added.
            foreach (Control ctrl in controls)
            {
                Add(ctrl);
            }
        }

        /// <summary>
        /// 从控件集合中移除指定的控件。
        /// </summary>
        /// <param name="control">需要移除的控件。</param>
        public virtual void Remove(Control control)
        {
            lock (collection)
            {
                // Before the owner's handle exists only the list entry is dropped; List.Remove
                // takes out the first equal entry and does nothing when the control is absent, so
                // a control added twice needs two calls.
                if (owner.IsHandleCreated)
                {
                    owner.RemoveChild(control);
                }
                collection.Remove(control);
            }
        }

        /// <summary>
        /// 从控件集合的指定索引处移除控件。
        /// </summary>
        /// <param name="nIndex">要移除的控件在集合中的位置。</param>
        public virtual void Remove(int nIndex)
        {
            // The check runs under the lock, so the index cannot go stale between the check and
            // the lookup. Remove(Control) takes the same lock again.
            lock (collection)
            {
                if (nIndex < 0 || nIndex >= collection.Count)
                {
                    // For example, index 2 on a two-item list lands here, with the index written
                    // into the message.
                    throw new IndexOutOfRangeException("控件集合中不存在索引为" + nIndex + "的控件。");
                }
                Remove(collection[nIndex]);
            }
        }

        /// <summary>
        /// 从控件集合中移除所有的控件。
        /// </summary>
        public virtual void Clear()
        {
            lock (collection)
            {
                // The order of disposal and removal depends on the owner kind. Under a Control
                // owner, every child is disposed first, then the owner drops all children in one
                // call if its handle exists. Under any other owner, each child is removed singly
                // (handle permitting) and then disposed. The list is emptied last in both cases,
                // so an empty collection simply clears.
                int cnt = collection.Count;
                if (owner is Control)
                {
                    for (int i = 0; i < cnt; ++i)
                    {
                        Control child = collection[i];
                        child.Dispose();
                    }
                    if (owner.IsHandleCreated)
                    {
                        owner.RemoveAllChildren();
                    }
                }
                else
                {
                    for (int i = 0; i < cnt; ++i)
                    {
                        if (owner.IsHandleCreated)
                        {
                            owner.RemoveChild(collection[i]);
                        }
                        collection[i].Dispose();
                    }
                }
                collection.Clear();
            }
        }

        /// <summary>
        /// 根据主键值在控件集合中搜索具有指定标识符的控件，并返回第一个匹配项。
        /// </summary>
        /// <param name="id">要搜索的控件的标识符。</param>
        /// <returns>如果找到匹配项，则为具有指定编号的 Control；否则为 null。</returns>
        public Control FindControlById(int id)
        {
            lock (collection)
            {
                for (int i = 0, cnt = collection.Count; i < cnt; ++i)
                {
                    Control item = collection[i];
                    // A control is tested before its descendants, so a matching Id wins over any
                    // match deeper down or later in the list; null comes back only when nothing in
                    // the whole subtree matches.
                    if (item.Id == id)
                    {
                        return collection[i];
                    }
                    if (item.HasChildren)
                    {
                        Control ret = item.Controls.FindControlById(id);
                        if (ret != null)
                        {
                            return ret;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// 根据坐标在控件集合中搜索具有该坐标的控件，并返回第一个匹配项。
        /// </summary>
        /// <remarks>
        /// 此方法主要用于快速定位消息参数中坐标所对应的控件。
        /// </remarks>
        /// <param name="x">横坐标。</param>
        /// <param name="y">纵坐标。</param>
        /// <returns>如果找到匹配项，则为位于指定坐标的 Control；否则为 null。</returns>
        public Control FindControlByPoint(int x, int y)
        {
            // A control's children are searched first, in its own coordinates, so a child under
            // the point wins over the control that holds it; otherwise the control is returned
            // when its ClientRectangle contains the point.
            lock (collection)
            {
                for (int i = 0, cnt = collection.Count; i < cnt; ++i)
                {
                    Control item = collection[i];
                    if (item.HasChildren)
                    {
                        // Worked example: the point (50, 40) against a control at X=20, Y=10
                        // searches that control's children at (30, 30).
                        Control ret = item.Controls.FindControlByPoint(x - item.X, y - item.Y);
                        if (ret != null)
                        {
                            return ret;
                        }
                    }
                    // The first match in list order wins, so where siblings overlap the
                    // earlier-added one is returned.
                    if (item.ClientRectangle.Contains(x, y))
                    {
                        return collection[i];
                    }
                }
                return null;
            }
        }

        internal void MzDefWndProc(uint message, uint wParam, uint lParam)
        {
            lock (collection)
            {
                for (int i = 0, cnt = collection.Count; i < cnt; ++i)
                {
                    Control item = collection[i];
                    // Each control handles the message before any of its descendants, in list
                    // order.
                    item.MzDefWndProc(message, wParam, lParam);
                    if (item.HasChildren)
                    {
                        item.Controls.MzDefWndProc(message, wParam, lParam);
                    }
                }
            }
        }

        #region 实现 System.Collections.Generic.IEnumerable<T> 接口
        public IEnumerator<Control> GetEnumerator()
        {
            // Adding or removing a control while a foreach over this collection is running makes
            // the List enumerator throw InvalidOperationException on its next step.
            foreach (Control ctrl in collection)
            {
                yield return ctrl;
            }
        }
        #endregion

        #region 实现 System.Collections.IEnumerable 接口
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Hands out the List's own enumerator directly.
            return collection.GetEnumerator();
        }
        #endregion
    }
}
