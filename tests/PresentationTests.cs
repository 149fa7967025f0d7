using System.Drawing;
using System.Reflection;
using BribeVan.Presentation;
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
            int selected = -1, clicked = -1;
            list.ItemSelected += (sender, e) => selected = e.ItemIndex;
            list.Click += (sender, e) => clicked = e.Index;
            list.SelectedIndex = 2;
            Assert.Equal(2, list.SelectedIndex);
            Assert.Equal("item 2", list.SelectedItem.Text);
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
            list.SelectedIndex = 5;
            Assert.Equal(1, list.SelectedIndex);
            Assert.True(list.Items[1].Selected);
            Tap(list, 10, 170);
            Assert.Equal(2, clicked);
            Assert.Equal(-1, list.SelectedIndex);
            Assert.Empty(list.Items.SelectedItems);
        }

        class PictureBuffer : PictureBoxEx
        {
            public Bitmap Buffer { get { return (Bitmap)BufferImage; } }
        }

        [Fact]
        public void PictureBoxExDrawsOverItsWholeAreaWhereverItStands()
        {
            var picture = new PictureBuffer { Location = new Point(0, 260), Size = new Size(100, 50) };
            var red = new Bitmap(10, 5);
            using (var g = Graphics.FromImage(red))
                g.Clear(Color.Red);
            picture.Image = red;
            Assert.Equal(Color.Red.ToArgb(), picture.Buffer.GetPixel(0, 0).ToArgb());
            Assert.Equal(0, picture.Buffer.GetPixel(50, 25).A);
            picture.SizeMode = PictureBoxSizeMode.StretchImage;
            Assert.Equal(Color.Red.ToArgb(), picture.Buffer.GetPixel(50, 25).ToArgb());
            // the stretched edges are blended, but covered
            Assert.True(picture.Buffer.GetPixel(0, 25).A > 128 && picture.Buffer.GetPixel(99, 25).A > 128);
        }
    }
}
