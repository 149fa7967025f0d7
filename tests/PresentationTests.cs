/*
 * Builds controls from the Presentation library in test code and drives them without a running
 * app: taps go through each control's non-public press and release methods found by reflection,
 * and some native values are read straight from MZFCWrapper.dll. The tests cover list selection
 * and clicks, PictureBoxEx drawing and image release, TrackBar locking, reading back native
 * values, finding a control by point, and where a hosted Windows Forms child is placed. Two small
 * subclasses expose a protected buffer and give a bare Control to place.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using BribeVan.Presentation;
using BribeVan.Presentation.Integration;
using Xunit;

namespace BribeVan.Tests
{
    /// <summary>
    /// Controls used from a caller's code, through the phone stand-in.
    /// </summary>
    public class PresentationTests
    {
        /// <summary>
        /// A tap as the phone delivers it: the control's own press and release callbacks.
        /// </summary>
        static void Tap(Control control, int x, int y)
        {
            // Down and then up at the same point; each method takes a uint, passed as 0u, then x
            // and y.
            foreach (string name in new[] { "InternalLButtonDown", "InternalLButtonUp" })
                typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(control, new object[] { 0u, x, y });
        }

        [Fact]
        public void ListBoxExSelectsTheItemsItsCallerAdded()
        {
            var list = new ListBoxEx();
            for (int i = 0; i < 3; i++)
                list.Items.Add(new ListItem("item " + i, null));
            // Both start at -1, so an event that never fires shows up.
            int selected = -1, clicked = -1;
            list.ItemSelected += (sender, e) => selected = e.ItemIndex;
            list.Click += (sender, e) => clicked = e.Index;
            list.SelectedIndex = 2;
            Assert.Equal(2, list.SelectedIndex);
            Assert.Equal("item 2", list.SelectedItem.Text);
            // The tap at y 100 lands on row 1: it moves the selection off 2 and raises
            // ItemSelected and Click with index 1.
            Tap(list, 10, 100);
            Assert.Equal(1, list.SelectedIndex);
            Assert.Equal(1, selected);
            Assert.Equal(1, clicked);
        }

        [Fact]
        public void UnscrollableListTapClearsTheSelectionAndAnIndexPastTheEndChangesNothing()
        {
            var list = new UnscrollableListBox();
            for (int i = 0; i < 3; i++)
                list.Items.Add(new ListItem("item " + i, null));
            int clicked = -1;
            list.Click += (sender, e) => clicked = e.Index;
            list.SelectedIndex = 1;
            // 5 is past the last index 2, so the selection stays at 1.
            list.SelectedIndex = 5;
            Assert.Equal(1, list.SelectedIndex);
            Assert.True(list.Items[1].Selected);
            // Tapping row 2 raises Click with 2 but leaves no row selected, unlike ListBoxEx.
            Tap(list, 10, 170);
            Assert.Equal(2, clicked);
            Assert.Equal(-1, list.SelectedIndex);
            Assert.Empty(list.Items.SelectedItems);
        }

        class PictureBuffer : PictureBoxEx
        {
            /// <summary>
            /// Exposes the protected BufferImage so the drawn pixels can be read.
            /// </summary>
            public Bitmap Buffer { get { return (Bitmap)BufferImage; } }
        }

        [Fact]
        public void PictureBoxExDrawsOverItsWholeAreaWhereverItStands()
        {
            // Placed at y 260, away from the origin, so drawing must not depend on the location.
            var picture = new PictureBuffer { Location = new Point(0, 260), Size = new Size(100, 50) };
            var red = new Bitmap(10, 5);
            using (var g = Graphics.FromImage(red))
                g.Clear(Color.Red);
            picture.Image = red;
            // The default mode draws the 10 by 5 image unscaled at the corner; 50,25 lies outside
            // it and stays transparent.
            Assert.Equal(Color.Red.ToArgb(), picture.Buffer.GetPixel(0, 0).ToArgb());
            Assert.Equal(0, picture.Buffer.GetPixel(50, 25).A);
            picture.SizeMode = PictureBoxSizeMode.StretchImage;
            // StretchImage scales 10 by 5 up to 100 by 50, so the middle is red.
            Assert.Equal(Color.Red.ToArgb(), picture.Buffer.GetPixel(50, 25).ToArgb());
            // the stretched edges are blended, but covered
            Assert.True(picture.Buffer.GetPixel(0, 25).A > 128 && picture.Buffer.GetPixel(99, 25).A > 128);
            // a wide picture narrower than the control is zoomed up to its width
            picture.SizeMode = PictureBoxSizeMode.Zoom;
            // 10 by 5 and 100 by 50 share the 2:1 ratio, so the zoom fills the control and the
            // middle is red.
            Assert.Equal(Color.Red.ToArgb(), picture.Buffer.GetPixel(50, 25).ToArgb());
        }

        [Fact]
        public void PictureBoxExReleasesTheBitmapItLoadedWhenANewLocationReplacesIt()
        {
            string first = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            string second = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            using (var bitmap = new Bitmap(4, 4))
            {
                bitmap.Save(first);
                bitmap.Save(second);
            }
            var picture = new PictureBoxEx { Size = new Size(10, 10) };
            picture.ImageLocation = first;
            Image loaded = picture.Image;
            picture.ImageLocation = second;
            // The first loaded bitmap has been disposed, and reading Width on a disposed
            // System.Drawing image throws ArgumentException.
            Assert.Throws<ArgumentException>(() => loaded.Width);
            Assert.Equal(4, picture.Image.Width);
            File.Delete(first);
            File.Delete(second);
        }

        [Fact]
        public void SelectingAndClearingOneItemLeavesTheOthers()
        {
            var list = new ListBox();
            for (int i = 0; i < 3; i++)
                list.Items.Add(new ListItem("item " + i, null));
            list.SelectedIndex = 0;
            // Clearing row 1, which was never selected, must not drop row 0.
            list.Items.SetItemSelected(1, false);
            Assert.Equal(new[] { "item 0" }, list.Items.SelectedItems.Select(item => item.Text));
        }

        /// <summary>
        /// Native calls made directly, to read the bar's lock bounds and to move its pad on the
        /// native side.
        /// </summary>
        [DllImport("MZFCWrapper.dll")]
        static extern int UiStatusBarGetLockMin(IntPtr bar);

        [DllImport("MZFCWrapper.dll")]
        static extern int UiStatusBarGetLockMax(IntPtr bar);

        [DllImport("MZFCWrapper.dll")]
        static extern void UiStatusBarSetPadPos(IntPtr bar, int position);

        [Fact]
        public void TrackBarLockReachesTheBarAndAValueMovesADraggedPad()
        {
            var locked = new TrackBar { Max = 100 };
            // The lock is switched on before its bounds are set, and both bounds are then read
            // back from the native bar.
            locked.EnableValueLock = true;
            locked.LockMin = 20;
            locked.LockMax = 60;
            Assert.Equal(20, UiStatusBarGetLockMin(locked.Handle));
            Assert.Equal(60, UiStatusBarGetLockMax(locked.Handle));

            var bar = new TrackBar { Max = 100 };
            // the user drags the pad to the middle, then the caller puts it back at the start
            UiStatusBarSetPadPos(bar.Handle, 50);
            bar.Value = 0;
            Assert.Equal(0, bar.Value);
        }

        [Fact]
        public void ControlsReadBackWhatTheirNativeSideHolds()
        {
            // A new letter bar reads back an empty letter, a heading bar reads back its set text,
            // and a new grid menu item starts enabled.
            Assert.Equal("", new AlphabetBar().CurrentLetter);
            Assert.Equal("俺是Heading Bar", new HeadingBar { Text = "俺是Heading Bar" }.Text);
            Assert.True(new GridMenuItem("菜单项").Enabled);
        }

        class WindowlessControl : Control
        {
        }

        [Fact]
        public void LocationIsKeptWithoutAWindowAndAPointFindsTheInnermostControl()
        {
            // A control with no window still keeps its location.
            var windowless = new WindowlessControl { Location = new Point(5, 6) };
            Assert.Equal(new Point(5, 6), windowless.Location);

            var form = new Form();
            var panel = new ScrollableControl { Location = new Point(0, 100), Size = new Size(480, 300) };
            var button = new Button { Location = new Point(10, 10) };
            panel.Controls.Add(button);
            form.Controls.Add(panel);
            // 20,120 is inside the panel at 0,100 and at 20,20 within it, inside the button at
            // 10,10, so the innermost control is found.
            Assert.Same(button, form.Controls.FindControlByPoint(20, 120));
            // 300,350 is inside the panel's 480 by 300 area but away from the button, so the panel
            // is found.
            Assert.Same(panel, form.Controls.FindControlByPoint(300, 350));
        }

        [Fact]
        public void HostedChildDockedRightMeetsTheHostsRightEdge()
        {
            // as the demo places its host: size, place, child, then into the window
            var child = new System.Windows.Forms.Panel { Dock = System.Windows.Forms.DockStyle.Right, Size = new Size(60, 50) };
            // Size and location are set before Child, the same order the demo uses.
            var host = new ControlHost { Size = new Size(200, 300), Location = new Point(100, 50), Child = child };
            new Form().Controls.Add(host);
            // The child's parent is the container the host made for it.
            var container = child.Parent;
            // The container's right edge, 239 + 61 = 300, equals the host's 100 + 200; its top 50
            // and height 300 match the host.
            Assert.Equal(new Rectangle(239, 50, 61, 300), container.Bounds);
        }
    }
}
