/*
 * Keeps the ordered buttons of one PopupDialog and gives them control IDs from a counter shared by
 * every instance, so a command's ID can be mapped back to its button. Add only sets the owner and
 * appends; IDs come from ResetButtonsId, which restarts the counter at PopupDialog.FirstButtonId
 * and numbers buttons in list order. GetButtonById then looks a button up by that ID.
 */
using System;
using System.Collections;

namespace BribeVan.Presentation
{
    /// <summary>
    /// PopupDialog上的按钮集合.
    /// </summary>
    public class PopupDialogButtonCollection : CollectionBase
    {
        /// <summary>
        /// Static, so one counter serves all collections and each ResetButtonsId call restarts it.
        /// </summary>
        private static uint nextButtonId;

        /// <summary>
        /// 所属的弹出对话框.
        /// </summary>
        public PopupDialog Owner { get; private set; }

        /// <summary>
        /// 获取弹出对话框上的一个按钮.
        /// </summary>
        /// <param name="index">按钮的索引.</param>
        /// <returns></returns>
        public PopupDialogButton this[int index]
        {
            get { return (PopupDialogButton)InnerList[index]; }
        }

        /// <summary>
        /// 初始化此类的实例.
        /// </summary>
        /// <param name="owner"></param>
        public PopupDialogButtonCollection(PopupDialog owner)
        {
            Owner = owner;
        }

        /// <summary>
        /// 生成一个新的控件ID.
        /// </summary>
        /// <returns></returns>
        private uint GenerateNewId()
        {
            // Post-increment hands out the current value and then advances the counter.
            lock (this)
                return nextButtonId++;
        }

        /// <summary>
        /// 重置按钮的ID.
        /// </summary>
        internal void ResetButtonsId()
        {
            lock (this)
            {
                // If FirstButtonId is F, three buttons get F, F+1 and F+2, and the counter is left
                // at F+3.
                nextButtonId = PopupDialog.FirstButtonId;
                for (int i = 0; i < Count; i++)
                    this[i].Id = GenerateNewId();
            }
        }

        /// <summary>
        /// 添加一个按钮.
        /// </summary>
        /// <param name="button"></param>
        public void Add(PopupDialogButton button)
        {
            button.Owner = Owner;
            // The button keeps its current Id until ResetButtonsId renumbers the list.
            InnerList.Add(button);
        }

        /// <summary>
        /// 根据ControlId获取按钮.
        /// </summary>
        /// <param name="buttonId"></param>
        /// <returns></returns>
        public PopupDialogButton GetButtonById(uint buttonId)
        {
            // IDs below the first button ID cannot belong to a numbered button, so no scan is
            // needed.
            if (buttonId < PopupDialog.FirstButtonId)
                return null;

            lock (this)
            {
                for (int i = 0; i < InnerList.Count; i++)
                {
                    PopupDialogButton p = this[i];
                    // Linear scan in list order; the first matching ID wins.
                    if (p.Id == buttonId)
                        return p;
                }
                return null;
            }
        }

        /// <summary>
        /// 清除按钮.
        /// </summary>
        public new void Clear()
        {
            InnerList.Clear();
            // An exception from the owner, including a null Owner, is swallowed, so the list is
            // emptied either way.
            try
            {
                Owner.RemoveAllUserButtons();
            }
            catch (Exception)
            {
            }
        }
    }
}
