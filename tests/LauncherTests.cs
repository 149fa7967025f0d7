/*
 * Runs the launcher through Demo.Run and checks its own jobs: starting only once, the exit
 * question, the serial-number box, the modal list dialog, USB changes, the popup dialog and the
 * toast. Each test sends a script of taps at the toolbar and button points in the class summary,
 * plus dialog answers, then checks the printed lines, whose order stands for the order of events.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace BribeVan.Tests
{
    /// <summary>
    /// The launcher's own jobs, through the demo as it is started. Toolbar: 退出 at x 0-160,
    /// 序列号 at 160-320, 显示对话框 at 320-480, y 616-686.
    /// </summary>
    public class LauncherTests
    {
        [Fact]
        public void StartsOnceAndASecondCopyFindsTheFirst()
        {
            // A unique folder name keeps this pair apart from other runs, and both copies are
            // given the same folder.
            string tmp = Path.Combine(Path.GetTempPath(), "demo-" + Guid.NewGuid().ToString("N"));
            // The first copy runs on a pool thread and stays up for its 6000 ms wait.
            var first = Task.Run(() => Demo.RunIn(tmp, "wait 6000", "screen"));
            // The 3 s sleep lets the first copy show its window; the second must start inside the
            // first copy's 6 s wait.
            System.Threading.Thread.Sleep(3000);
            var second = Demo.RunIn(tmp, "screen");
            // Result blocks until the first copy has finished its script.
            var output = first.Result;

            Assert.Equal("window shown: MainWindow", output[0]);
            Assert.Contains(output, l => l.Contains("UiButtonWrapper") && l.Contains("\"WinForm控件\""));
            // The four-space indent counts only the buttons at that level of the dump: exactly 17.
            Assert.Equal(17, output.Count(l => l.StartsWith("    UiButtonWrapper")));
            Assert.DoesNotContain(output, l => l.Contains("OpenGL"));
            // The second copy names the first as running and shows no window of its own.
            Assert.Contains("already running: ManagedBribeVan.Demo, brought to the front", second);
            Assert.DoesNotContain("window shown: MainWindow", second);
        }

        [Fact]
        public void ExitAsksAndOnlyYesEndsTheProgram()
        {
            // The first answer is no, so a screen follows with MainWindow still up; the second is
            // yes, so the closing line ends the output.
            var output = Demo.Run("tap 60 650", "no", "screen", "tap 60 650", "yes", "screen");
            Assert.Equal(2, output.Count(l => l == "message box: [警告] 是否要退出? (Yes/No)"));
            // One window dump only, the one after no; after yes there is no window left to dump.
            Assert.Single(output, l => l == "window MzForm \"MainWindow\"");
            Assert.Equal("window closed: MainWindow", output.Last());
        }

        [Fact]
        public void SerialNumbersShowTheDevicesNumbers()
        {
            // The box text holds a line break, so the output carries it as two lines, each checked
            // whole.
            var output = Demo.Run("tap 240 650", "ok");
            Assert.Contains("message box: [] IMEI序列号860000000000015", output);
            Assert.Contains("设备序列号M8SN00001234 (OK)", output);
        }

        [Fact]
        public void ListDialogOpensModallyAndItsReturnShowsNoResult()
        {
            // 显示对话框 at x 400 opens the list dialog, the wait lets its 1200 rows fill, and tap 60
            // 650 presses the left toolbar button to return.
            var output = Demo.Run("tap 400 650", "wait 2500", "screen", "tap 60 650", "screen");
            int shown = output.IndexOf("window shown: ");
            int closed = output.IndexOf("window closed: ");
            // shown > 0 puts the dialog after the launcher's first line, and closed comes after
            // shown.
            Assert.True(shown > 0 && closed > shown);
            Assert.Contains(output, l => l.Contains("UiList ") && l.Contains("items=1200"));
            // After the return, MainWindow is the window on top again.
            Assert.Equal("window MzForm \"MainWindow\"", output.Last(l => l.StartsWith("window MzForm")));
            Assert.DoesNotContain(output, l => l.Contains("DialogResult=Yes"));
        }

        [Fact]
        public void UsbChangesAreShownAndUnpluggingEndsTheProgram()
        {
            // The repeated ActiveSync gets no ok because it raises no box; Detached shows its box
            // and then closes the window.
            var output = Demo.Run("usb ActiveSync", "ok", "usb ActiveSync", "usb MassStorage", "ok", "usb Detached", "ok", "screen");
            // Skip(1) drops the window-shown line; the final screen prints nothing because the
            // window is gone.
            Assert.Equal(new[]
            {
                "message box: [] USB: ActiveSync (OK)",
                "message box: [] USB: MassStorage (OK)",
                "message box: [] USB: Detached, Exit (OK)",
                "window closed: MainWindow",
            }, output.Skip(1));
        }

        [Fact]
        public void PopupDialogShowsItsListAndButtons()
        {
            // tap 120 612 opens the popup dialog; its buttons at y 660 are 关闭 at x 80, 取消 at 240
            // and 不知道干啥 at 400, in the order of the dialog line.
            var output = Demo.Run("tap 120 612", "screen", "tap 240 660", "ok", "tap 400 660", "screen", "tap 80 660", "screen");
            Assert.Contains("popup dialog: 俺是对话框！, 50 items [关闭 | 取消 | 不知道干啥]", output);
            Assert.Contains("message box: [] 你点击了“取消”按钮！ (OK)", output);
            // 不知道干啥 leaves the dialog open; 关闭 closes it
            Assert.Equal(2, output.Count(l => l == "window MzPopupDialog \"俺是对话框！\""));
            Assert.Contains("popup dialog closed: 俺是对话框！", output);
            // After 关闭, the last window dump is MainWindow again.
            Assert.Equal("window MzForm \"MainWindow\"", output.Last(l => l.StartsWith("window Mz")));
        }

        [Fact]
        public void ToastShowsItsTextForFiveSeconds()
        {
            // The toast button at 360,612 is the right-hand neighbour of the popup dialog button
            // at 120,612.
            var output = Demo.Run("tap 360 612", "screen");
            Assert.Contains("toast: 啊哈！Toast！ (5000 ms)", output);
            // the tap's command reached that one button: no other launcher button acted
            Assert.Equal(new[] { "window shown: MainWindow", "toast: 啊哈！Toast！ (5000 ms)", "window MzForm \"MainWindow\"" },
                output.Where(l => !l.StartsWith("  ")).Take(3));
        }
    }
}
