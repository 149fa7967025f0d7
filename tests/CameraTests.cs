/*
 * Holds two tests: one drives the whole demo by taps, reads the saved photo's path from its
 * message-box line and checks the picture's size, and the other uses Camera directly without
 * starting its device.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using BribeVan.COM;
using Xunit;

namespace BribeVan.Tests
{
    public class CameraTests
    {
        [Fact]
        public void CameraTakesAPhotoOfTheChosenSize()
        {
            // COM展示, Camera, size VGA -> XGA, 拍照
            var output = Demo.Run("tap 360 560", "tap 100 60", "tap 100 450", "tap 240 650", "wait 1000", "ok");
            string saved = output.Single(l => l.StartsWith("message box: [拍照] 照片已保存到 "));
            // The path lies between the fixed prefix and the button text appended to the line.
            string path = saved.Substring("message box: [拍照] 照片已保存到 ".Length).Replace(" (OK)", "");
            Assert.StartsWith(Path.Combine(Demo.Folder, "Photos"), path);
            using (var photo = new Bitmap(path))
            {
                Assert.Equal(new Size(1024, 768), photo.Size);
            }
            // Deleting the photo keeps runs from piling files up in the Photos folder.
            File.Delete(path);
        }

        [Fact]
        public void PreviewAlphaNeedsAnInitialisedDevice()
        {
            using (var camera = new Camera())
            {
                Assert.Throws<CameraNotInitlizedException>(() => camera.PreviewAreaAlphaValue = 5);
            }
        }
    }
}
