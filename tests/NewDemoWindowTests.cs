/*
 * Checks the demo windows opened from the launcher's other buttons by scripting taps, typed text
 * and sensor events through Demo.Run and reading the printed lines. Status picks the nth dump of
 * the status label, the static with id 24 across the top, so a test can read that label after each
 * screen command in turn. Middle is the toolbar's middle button, which each window uses for its
 * own second action.
 */
using System.Linq;
using Xunit;

namespace BribeVan.Tests
{
    /// <summary>
    /// The demo windows written for the launcher's buttons. Toolbar middle button at x 160-320.
    /// </summary>
    public class NewDemoWindowTests
    {
        const string Middle = "tap 240 650";

        static string Status(System.Collections.Generic.List<string> output, int nth)
        {
            // Each screen dumps this label once, so nth matches the nth screen of the run;
            // ElementAt throws if there are fewer dumps.
            return output.Where(l => l.Contains("UiStaticWrapper id=24 (0,40 480x50)")).ElementAt(nth);
        }

        [Fact]
        public void BasicControlsAnswerTaps()
        {
            // tap 120 60 opens the window and the wait lets its wait screen pass. Every screen
            // follows a tap, so Status(output, n) is the label after the nth screen; type fills
            // the edit box tapped at y 340, and 2 picks the popup menu's second option.
            var output = Demo.Run("tap 120 60", "wait 1500",
                "tap 100 150", "screen", "tap 300 150", "screen", "tap 100 250", "screen", "tap 300 250", "screen",
                "tap 100 340", "type 你好", "tap 160 400", "screen", "tap 300 570", "screen",
                "tap 100 700", "2", "screen", "tap 300 700", "ok", "screen");
            Assert.Contains("wait screen shown", output);
            Assert.EndsWith("\"普通按钮被点击\"", Status(output, 0));
            Assert.EndsWith("\"保持按钮: Pressed\"", Status(output, 1));
            Assert.EndsWith("\"开关: 开\"", Status(output, 2));
            Assert.EndsWith("\"渐变按钮被点击\"", Status(output, 3));
            // Screen 4 follows both the typing and the slider tap at y 400, and the label shows
            // the slider, while the typed text is checked in the edit dump.
            Assert.EndsWith("\"滑动条: 50\"", Status(output, 4));
            Assert.Contains(output, l => l.Contains("UiProgressBar") && l.EndsWith("value=50"));
            Assert.Contains(output, l => l.Contains("UiSingleLineEdit") && l.EndsWith("\"你好\""));
            Assert.EndsWith("\"图标按钮: 2\"", Status(output, 5));
            Assert.Contains("popup menu: 1. 选项一 2. 选项二 3. 选项三 (0. cancel)", output);
            Assert.EndsWith("\"菜单选择: 2\"", Status(output, 6));
            // Single requires exactly one date dialog line; the ok after tap 300 700 accepts it.
            Assert.StartsWith("date dialog: ", output.Single(l => l.StartsWith("date dialog")));
            // The pattern allows a one- or two-digit month and day, so it passes on any date.
            Assert.Matches("\"日期: \\d{4}-\\d{1,2}-\\d{1,2}\"$", Status(output, 7));
        }

        [Fact]
        public void PictureShowsTheShippedPictureAndTheModeChanges()
        {
            // Middle changes the picture's mode between the two dumps, from 0 to 1.
            var output = Demo.Run("tap 120 460", "screen", Middle, "screen");
            Assert.Contains(output, l => l.Contains("UiPicture2") && l.Contains("Images/Picture.png 160x120 mode=0"));
            Assert.Contains(output, l => l.Contains("UiPicture2") && l.Contains("Images/Picture.png 160x120 mode=1"));
            Assert.Contains(output, l => l.EndsWith("\"PictureBox: Stretch  PictureBoxEx: StretchImage\""));
        }

        [Fact]
        public void IRSensorShowsNearAndFarAndItsLevel()
        {
            // ir near and ir far set the sensor, and each wait lets the label update before
            // screen; Middle then changes the level, so High and Medium are both shown.
            var output = Demo.Run("tap 120 560", "ir near", "wait 300", "screen", "ir far", "wait 300", "screen", Middle, "screen");
            Assert.Contains(output, l => l.EndsWith("\"红外探测: 接近\""));
            Assert.Contains(output, l => l.EndsWith("\"红外探测: 远离\""));
            Assert.Contains(output, l => l.EndsWith("\"灵敏度: High\""));
            Assert.Contains(output, l => l.EndsWith("\"灵敏度: Medium\""));
        }

        [Fact]
        public void MultiTouchShowsTheTouchedPoints()
        {
            // Two taps make two touch points, listed in tap order.
            var output = Demo.Run("tap 360 60", "tap 100 200", "tap 300 400", "screen");
            Assert.Contains(output, l => l.EndsWith("\"触摸点: (100,200) (300,400)\""));
        }

        [Fact]
        public void ButtonBarTabsSwitchThePageShown()
        {
            // tap 360 260 opens the window; tabs sit at y 30, with x 80 the first and x 240 the
            // second, so the pages go first, second, then first again.
            var output = Demo.Run("tap 360 260", "screen", "tap 240 30", "screen", "tap 400 30", "tap 80 30", "screen");
            var pages = output.Where(l => l.Contains("UiStaticWrapper")).ToArray();
            // Each dump's text is the part between its first pair of quotes.
            Assert.Equal(new[] { "这是第一页", "这是第二页", "这是第一页" }, pages.Select(l => l.Split('"')[1]));
            Assert.Contains(output, l => l.Contains("UiButtonBar") && l.EndsWith("current=1"));
            // The window title follows the second tab.
            Assert.Contains("window MzForm \"第二页\"", output);
        }

        [Fact]
        public void PopupProgressRunsToItsEnd()
        {
            // Middle starts the progress; 3.5 s lets it reach 100/100, and ok closes the finished
            // message.
            var output = Demo.Run("tap 360 360", Middle, "wait 3500", "ok");
            Assert.Contains("progress shown: 正在处理... 0/100 [Cancel]", output);
            Assert.Contains("progress: 100/100", output);
            Assert.Contains("message box: [Popup Progress] 已完成 (OK)", output);
        }

        [Fact]
        public void PopupProgressCancelStopsItEarly()
        {
            // tap 240 680 is the Cancel button named in the progress line, pressed 0.5 s in,
            // before the run can end.
            var output = Demo.Run("tap 360 360", Middle, "wait 500", "tap 240 680", "wait 1000", "ok");
            Assert.DoesNotContain("progress: 100/100", output);
            Assert.Contains("progress closed", output);
            Assert.Contains(output, l => l.StartsWith("message box: [Popup Progress] 已取消，进度"));
        }
    }
}
