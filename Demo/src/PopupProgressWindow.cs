using System;
using System.Threading;
using BribeVan.Presentation;

namespace Demo
{
    /// <summary>
    /// The middle toolbar button runs a PopupProgress over its default 0 to 100 in steps of 10; its
    /// cancel button stops it early.
    /// </summary>
    class PopupProgressWindow : DemoWindowBase
    {
        public PopupProgressWindow()
            : base()
        {
            toolbar.SetTextButton(ToolBarButtonIndex.MiddleTextButton, true, true, "开始");
        }

        protected override void toolbar_ButtonClick(object sender, ToolBar.ButtonEventArgs e)
        {
            base.toolbar_ButtonClick(sender, e);
            if (e.Index == ToolBarButtonIndex.MiddleTextButton)
            {
                RunProgress();
            }
        }

        private void RunProgress()
        {
            PopupProgress progress = new PopupProgress();
            progress.TitleText = "正在处理...";
            progress.Show(this.HWnd);

            long value = 0;
            // Each step shows its value; a tap on the cancel button ends the run before the next.
            while (progress.IsContinue && value < progress.Maximum)
            {
                Thread.Sleep(200);
                value += 10;
                progress.Value = value;
            }
            bool cancelled = value < progress.Maximum;
            progress.Hide();
            progress.Dispose();

            MessageBox.Show(cancelled ? "已取消，进度" + value + "%" : "已完成", "Popup Progress");
        }
    }
}
