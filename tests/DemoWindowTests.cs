/*
 * Drives the demo windows reached from the launcher through Demo.Run, which takes a script of
 * commands (taps at screen points, waits, dialog answers, screen dumps) and returns the lines
 * printed while it runs. Each test taps one of the launcher buttons held in the constants to open
 * a window, acts inside it, and then checks the printed lines for message boxes, control dumps and
 * notifications. Command order matters because each tap lands on whatever is showing at that
 * moment, so a missing ok or wait shifts every later tap onto a different control.
 */
using System.Linq;
using Xunit;

namespace BribeVan.Tests
{
    /// <summary>
    /// The demo windows opened from the launcher. Every window's toolbar has 返回 at x 0-160 and
    /// its middle text button at 160-320, y 616-686.
    /// </summary>
    public class DemoWindowTests
    {
        /// <summary>
        /// Each constant is a tap on one launcher button: x 120 and 360 choose the column and y the
        /// row, so the same command opens a window in any test.
        /// </summary>
        const string ListButton = "tap 120 160", PhoneButton = "tap 120 260", GravityButton = "tap 120 360";
        const string ShellButton = "tap 120 760", GridMenuButton = "tap 360 160", ScrollWinButton = "tap 360 460";

        [Fact]
        public void ListShowsTheTappedRowAndTheLetterBarAnswers()
        {
            // the rows are there for a tap that comes while the wait screen still shows
            var output = Demo.Run(ListButton, "tap 100 100", "ok", "tap 455 300", "screen");
            // The expected line holds the row's text verbatim, punctuation included, so any change
            // to the list's fill text breaks this match.
            Assert.Contains("message box: [List]  用户选择了第1项【测试数据_^&*#$%$#%<>?|+_2】 (OK)", output);
            // selected=1 ties the tapped row to index 1 of the 1200 filled rows.
            Assert.Contains(output, l => l.Contains("UiList ") && l.Contains("items=1200 selected=1"));
            // EndsWith makes letter=M the last field of the letter bar's dump line.
            Assert.Contains(output, l => l.Contains("UiAlphabetBarWrapper") && l.EndsWith("letter=M"));
        }

        [Fact]
        public void ListGridMenuScrollsClearsAndRefills()
        {
            // Option is sent again before every choice because a menu tap at y 560 lands on an
            // item only while the menu is open.
            const string Option = "tap 360 650";
            // The first wait lets the list fill. Items are 120 wide from x 0, so x 180 picks the
            // second (滚到底部), 60 the first, 300 the third and 420 the fourth; the last choice waits
            // again for the refill.
            var output = Demo.Run(ListButton, "wait 2500", Option, "screen", "tap 180 560", "screen",
                Option, "tap 60 560", "screen", Option, "tap 300 560", "screen", Option, "tap 420 560", "wait 2500", "screen");
            Assert.Contains("grid menu: [滚到顶部 | 滚到底部 | 清空列表 | 填充列表]", output);
            var lists = output.Where(l => l.Contains("  UiList ")).ToList();
            // The first item's id is 2001, and its cell starts at x 0, y 500, 120 by 120, which
            // fixes the x mapping used above.
            Assert.Contains("  item 2001 (0,500 120x120) \"滚到顶部\"", output);
            // One UiList line per screen command, so lists[i] is the state after the i-th menu
            // choice.
            Assert.Equal(4, lists.Count);
            // Scrolled to the end, the top row is 1191, leaving rows 1191 to the last index 1199
            // in view.
            Assert.EndsWith("items=1200 selected=-1 top=1191", lists[0]);
            Assert.EndsWith("items=1200 selected=-1 top=0", lists[1]);
            // Clearing drops the count to zero and resets top; no row stays selected.
            Assert.EndsWith("items=0 selected=-1 top=0", lists[2]);
            // Refilling brings back 1200 rows with the view at the top.
            Assert.EndsWith("items=1200 selected=-1 top=0", lists[3]);
        }

        [Fact]
        public void PhoneSendsSmsCallsAndDialsGprs()
        {
            // Three taps down the phone window, with a wait after the first, then two ok answers
            // for the two message boxes checked below.
            var output = Demo.Run(PhoneButton, "tap 100 200", "wait 2000", "tap 100 300", "tap 100 400", "ok", "ok");
            Assert.Contains("smsui: new message to 10086: 10086", output);
            Assert.Contains("dialling: 10086", output);
            Assert.Contains("message box: [] 拨号成功 (OK)", output);
            Assert.Contains("message box: [] 断开成功 (OK)", output);
        }

        [Fact]
        public void GravityLabelFollowsTheSensor()
        {
            // gravity sets the x, y and z reading; each wait 500 lets the label catch up before
            // screen dumps it.
            var output = Demo.Run(GravityButton, "gravity 3 -4 60", "wait 500", "screen", "gravity 0 0 -64", "wait 500", "screen");
            // The label prints the three axes as given, negative values included.
            Assert.Contains(output, l => l.Contains("UiStaticWrapper") && l.Contains("\"X = 3, Y = -4, Z = 60\""));
            Assert.Contains(output, l => l.Contains("UiStaticWrapper") && l.Contains("\"X = 0, Y = 0, Z = -64\""));
        }

        [Fact]
        public void ShellNotificationsAreSetAndClearedWhenTheWindowCloses()
        {
            // Five taps down the window at y 150 to 550 set five notifications; tap 60 650 is 返回
            // on the toolbar, which closes the window.
            var output = Demo.Run(ShellButton, "tap 150 150", "tap 150 250", "tap 150 350", "tap 150 450", "tap 150 550", "tap 60 650");
            // Only notification lines are kept, so message boxes and dumps don't shift the indexes
            // below.
            var notes = output.Where(l => l.StartsWith("notification")).ToArray();
            // Five set notifications plus the one clear done when the window closes.
            Assert.Equal(6, notes.Length);
            Assert.Equal(@"notification: ring sound=\Windows\RingTone\信息_精灵.lnk", notes[0]);
            Assert.Equal("notification: vibrate", notes[1]);
            Assert.Equal(@"notification: ring vibrate sound=\Windows\RingTone\信息_精灵.lnk", notes[2]);
            Assert.Equal("notification: dialog title=对话框通知消息 tip=俺是对话框通知消息！ buttons=卡卡/QQ", notes[3]);
            // Only the prefix is fixed for the image notification; the rest of the line is not
            // checked.
            Assert.StartsWith("notification: image image=", notes[4]);
            Assert.Equal("notification cleared", notes[5]);
        }

        [Fact]
        public void GridMenuChoiceReachesTheWindowAndOtherCommandsFindNoItem()
        {
            // The toolbar's middle button, which opens the grid menu in this window.
            const string Middle = "tap 240 650";
            // Open the menu, dump it, pick item 2 at x 180, answer its box, then press the middle
            // button twice: once to open the menu and once to close it without a choice.
            var output = Demo.Run(GridMenuButton, Middle, "screen", "tap 180 560", "ok", Middle, Middle, "screen");
            // Item 1002 sits in the second 120-wide cell starting at x 120, which is why x 180
            // picks it.
            Assert.Contains("  item 1002 (120,498 120x120) \"菜单项2\"", output);
            Assert.Single(output, l => l.StartsWith("message box:"));
            Assert.Contains("message box: [GridMenu] 您点击了ID为[1002]的菜单项[菜单项2]。 (OK)", output);
            // Closed twice: once by the item choice and once by the last press of the middle
            // button.
            Assert.Equal(2, output.Count(l => l == "grid menu closed"));
            // The last window dump is the demo window, whose title is empty, so no menu is left
            // open.
            Assert.Equal("window MzForm \"\"", output.Last(l => l.StartsWith("window Mz")));
        }

        [Fact]
        public void ScrollWindowTrackBarLabelAndCheckedCount()
        {
            const string Middle = "tap 240 650";
            // tap 150 50 sets the track bar; the taps at y 120, 190 and 260 check three list rows
            // and Middle reports the count. After ok, y 120 is tapped again to uncheck that row
            // before the second report.
            var output = Demo.Run(ScrollWinButton, "tap 150 50", "screen", "tap 100 120", "tap 100 190", "tap 100 260", Middle, "ok", "tap 100 120", Middle, "ok");
            // The bar's value and the label's percent text both read 50 after the x 150 tap.
            Assert.Contains(output, l => l.Contains("UiStatusBar") && l.EndsWith("value=50"));
            Assert.Contains(output, l => l.Contains("UiStaticWrapper") && l.Contains("\"50%\""));
            Assert.Contains(output, l => l.Contains("UiHeadingBarWrapper") && l.EndsWith("heading=俺是Heading Bar"));
            Assert.Contains(output, l => l.Contains("UiList_2Wrapper") && l.Contains("items=200"));
            var counts = output.Where(l => l.StartsWith("message box: [消息]")).ToArray();
            // Order matters: 3 checked after the first three taps, then 2 once the row at y 120 is
            // toggled off.
            Assert.Equal(new[] { "message box: [消息] 您选择了[3]个列表项 (OK)", "message box: [消息] 您选择了[2]个列表项 (OK)" }, counts);
        }

        [Fact]
        public void WinFormsControlsAreHostedAndAnswerTapsAndTheFileDialogToo()
        {
            // the hosted panel is at 50,50: 文件选择框 on top, then the button, then the text box;
            // the file dialog's Cancel is at 450,518
            var output = Demo.Run("tap 360 760", "wait 1500", "tap 200 90", "wait 2000", "x windows", "tap 450 518", "wait 1000",
                "tap 200 170", "ok", "tap 200 90", "wait 2000", "x windows");
            // The tap at y 170 hits the hosted button, which raises this box; the ok that follows
            // closes it.
            Assert.Contains("message box: [Winform控件] 俺是Winform按钮 (OK)", output);
            Assert.Contains("x window: 我是WinForm文本框", output);
            // Cancel shows in both listings, so the file dialog was open at each x windows, and
            // the second one is left open.
            Assert.Equal(2, output.Count(l => l == "x window: Cancel"));
            // the end of input ends the program with the dialog open
            Assert.Equal("window closed: MainWindow", output.Last());
        }
    }
}
