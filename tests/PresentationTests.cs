using BribeVan.Presentation;
using Xunit;

namespace BribeVan.Tests
{
    /// <summary>
    /// Controls used from a caller's code, through the phone stand-in.
    /// </summary>
    public class PresentationTests
    {
        [Fact]
        public void UnscrollableListKeepsItsSelectionForAnIndexOutOfRange()
        {
            var list = new UnscrollableListBox();
            for (int i = 0; i < 3; i++)
                list.Items.Add(new ListItem("item " + i, null));
            list.SelectedIndex = 1;
            Assert.Equal(1, list.SelectedIndex);
            Assert.True(list.Items[1].Selected);
            list.SelectedIndex = 5;
            list.SelectedIndex = -1;
            Assert.Equal(1, list.SelectedIndex);
            Assert.True(list.Items[1].Selected);
        }
    }
}
