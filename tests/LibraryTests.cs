/*
 * Calls the library classes straight from test code: the licence checker, device settings, flight
 * mode, ini files, the on-screen keyboard, shell messages and notifications, networking and
 * identity, colour translation, gradient button colours, image loading, gradient fills and
 * graphics helpers. Most tests set a value and then read it back, so each getter check depends on
 * the setter before it. Tests that touch files make uniquely named temp files and delete them at
 * the end.
 */
using System;
using System.Drawing;
using System.IO;
using BribeVan.Core;
using BribeVan.Drawing;
using BribeVan.License;
using Xunit;
using ColorTranslator = BribeVan.Drawing.ColorTranslator;

namespace BribeVan.Tests
{
    /// <summary>
    /// The libraries called as a caller calls them, through the phone stand-in.
    /// </summary>
    public class LicenseTests
    {
        [Fact]
        public void LicenceCheckerRefusesEveryCaller()
        {
            // LicenseValid starts at 1, so reading 0 afterwards shows the check wrote the field.
            var context = new VerifyContext { LicenseValid = 1 };
            Assert.NotEqual(VerifyResult.IsValid, LicenseManager.VerifySelf(ref context));
            Assert.Equal(0u, context.LicenseValid);

            context = new VerifyContext();
            // Even the library's own assembly file fails verification.
            Assert.NotEqual(VerifyResult.IsValid, LicenseManager.VerifyLicense(typeof(LicenseManager).Assembly.Location, ref context));
            Assert.Equal(0u, context.LicenseValid);
        }
    }

    public class CoreTests
    {
        [Fact]
        public void DeviceSettingsReadBackWhatWasSet()
        {
            // The level read back is the 3 that was set.
            Assert.True(BackLightAPI.SetBackLightLevel(3));
            Assert.Equal(3, BackLightAPI.GetBackLighLevel());
            Assert.True(BackLightAPI.OpenLuxSensor());
            Assert.True(BackLightAPI.IsLuxSensorOpened());
            BackLightAPI.CloseLuxSensor();
            Assert.False(BackLightAPI.IsLuxSensorOpened());
            Assert.True(MotorVibrateAPI.SetVibrateOn(200, 100));
            Assert.True(MotorVibrateAPI.SetVibrateOff());
            // Turning WLAN off makes IsLoadWIFI false and on makes it true again, so the test ends
            // with WLAN on.
            Assert.True(WlanEnableApi.EnableMzWIFI(false));
            Assert.False(WlanEnableApi.IsLoadWIFI());
            Assert.True(WlanEnableApi.EnableMzWIFI(true));
            Assert.True(WlanEnableApi.IsLoadWIFI());
            Assert.True(Bluetooth.OpenBluetooth());
            Assert.True(Bluetooth.IsPowerOn);
            // Renaming succeeds only while powered: after CloseBluetooth the same call fails.
            Assert.True(Bluetooth.UpdateBooluetoothName("M8"));
            Bluetooth.CloseBluetooth();
            Assert.False(Bluetooth.IsPowerOn);
            Assert.False(Bluetooth.UpdateBooluetoothName("M8"));
        }

        [Fact]
        public void FlightModeStopsGprs()
        {
            // Flight mode on drops the status to None and refuses GPRS; turning it off brings the
            // status back to Wifi.
            Assert.True(FlyModeSetting.SetFlyMode(IntPtr.Zero, true));
            Assert.Equal(NetworkingStatus.None, Networking.Status);
            Assert.False(Networking.GprsConnect());
            Assert.True(FlyModeSetting.SetFlyMode(IntPtr.Zero, false));
            Assert.Equal(NetworkingStatus.Wifi, Networking.Status);
        }

        [Fact]
        public void IniFilesKeepStringsAndNumbers()
        {
            // A unique temp name, so the file starts new and is deleted at the end.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ini");
            Assert.True(ReadWriteIniAPI.IniCreateFile(file));
            Assert.True(ReadWriteIniAPI.IniWriteString("app", "name", "演示", file));
            Assert.True(ReadWriteIniAPI.IniWriteInt("app", "count", 42, file));
            // Writing count again replaces 42, so the read gets -7, which also shows negative
            // numbers round-trip.
            Assert.True(ReadWriteIniAPI.IniWriteInt("app", "count", -7, file));
            // A second section lets IsExistApp be checked for a section other than app.
            Assert.True(ReadWriteIniAPI.IniWriteString("other", "name", "x", file));
            string name = null;
            int count = 0;
            Assert.True(ReadWriteIniAPI.IniReadString("app", "name", ref name, file));
            Assert.True(ReadWriteIniAPI.IniReadInt("app", "count", ref count, file));
            Assert.Equal("演示", name);
            Assert.Equal(-7, count);
            Assert.True(ReadWriteIniAPI.IsExistApp("other", file));
            File.Delete(file);
        }

        [Fact]
        public void IniValuesThatAreMissingAreNotRead()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ini");
            string name = "unchanged";
            int count = 5;
            // Reading before the file exists fails and leaves name as it was.
            Assert.False(ReadWriteIniAPI.IniReadString("app", "name", ref name, file));
            Assert.True(ReadWriteIniAPI.IniCreateFile(file));
            Assert.True(ReadWriteIniAPI.IniWriteInt("app", "count", 1, file));
            // A missing key in an existing section and a missing section both return false and
            // leave count at 5.
            Assert.False(ReadWriteIniAPI.IniReadInt("app", "other", ref count, file));
            Assert.False(ReadWriteIniAPI.IniReadInt("none", "count", ref count, file));
            Assert.False(ReadWriteIniAPI.IsExistApp("none", file));
            Assert.Equal(5, count);
            Assert.Equal("unchanged", name);
            File.Delete(file);
        }

        [Fact]
        public void KeyboardOpensMovesAndCloses()
        {
            // OpenSip returns the keyboard's rectangle; the visible desktop then ends where the
            // keyboard begins.
            Rectangle sip = SipHelper.OpenSip(SipMode.GEL_PY);
            Assert.True(SipHelper.IsSipOpen);
            Assert.Equal(SipMode.GEL_PY, SipHelper.CurrentSipMode);
            Assert.Equal(sip.Top, SipHelper.GetVisibleDesktopArea().Bottom);
            // Moving the keyboard succeeds only while it is open; after CloseSip the same call
            // fails.
            Assert.True(SipHelper.SetSipWindowPos(300));
            SipHelper.CloseSip();
            Assert.False(SipHelper.IsSipOpen);
            Assert.Equal(SipMode.None, SipHelper.CurrentSipMode);
            Assert.False(SipHelper.SetSipWindowPos(300));
        }

        [Fact]
        public void ShellMessagesAndCallsReachTheShell()
        {
            // The two registered message ids differ, and the sync-end id is non-zero.
            Assert.NotEqual(ShellNotifyMsg.GetShellNotifyMsg_ClickMKey(), ShellNotifyMsg.GetShellNotifyMsg_EntryLockPhone());
            Assert.NotEqual(0u, ShellNotifyMsg.GetShellMsg_SyncEndEvent());
            // Lock status follows the enter and leave calls.
            Assert.True(ShellNotifyMsg.MzEntryLockPhone());
            Assert.True(ShellNotifyMsg.IsLockPhoneStatus());
            Assert.True(ShellNotifyMsg.MzLeaveLockPhone());
            Assert.False(ShellNotifyMsg.IsLockPhoneStatus());
            Assert.True(ShellNotifyMsg.HideMzTopBar());
            Assert.True(ShellNotifyMsg.RefreshWallpaper(2));
            var notification = new MzUserNotification { ActionFlags = ShellNotifyMsg.MUN_VIBRATE };
            // A zero handle creates a notification and returns its handle; passing that handle
            // back updates the same notification and returns the same handle.
            IntPtr handle = ShellNotifyMsg.MzSetUserNotification(IntPtr.Zero, ref notification);
            Assert.NotEqual(IntPtr.Zero, handle);
            Assert.Equal(handle, ShellNotifyMsg.MzSetUserNotification(handle, ref notification));
            // Clearing works for a real handle and fails for zero.
            Assert.True(ShellNotifyMsg.MzClearUserNotification(handle));
            Assert.False(ShellNotifyMsg.MzClearUserNotification(IntPtr.Zero));
        }

        [Fact]
        public void NetworkingAndDeviceIdentity()
        {
            Assert.Equal(2u, Networking.MissedCallCount);
            // Disconnect fails before any connect, then succeeds after one.
            Assert.False(Networking.GprsDisconnect());
            Assert.True(Networking.GprsConnect());
            Assert.True(Networking.GprsDisconnect());
            // The same two numbers appear in the launcher's serial-number box.
            Assert.Equal("860000000000015", DeviceEnv.IMEISerialNumber);
            Assert.Equal("M8SN00001234", DeviceEnv.DeviceSerialNumber);
            Assert.Equal(0x0102u, DeviceEnv.HardwareVersion);
            // The call returns nothing; the test passes if it does not throw.
            Telephony.MakePhoneCall("10086");
        }
    }

    public class DrawingTests
    {
        [Fact]
        public void ColoursTranslateBothWays()
        {
            Color orange = Color.FromArgb(255, 128, 0);
            // ToHex writes 0x and ToHtml writes # before the same six digits: 255, 128, 0 give FF
            // 80 00.
            Assert.Equal("0xFF8000", ColorTranslator.ToHex(orange));
            Assert.Equal("#FF8000", ColorTranslator.ToHtml(orange));
            Assert.Equal(orange.ToArgb(), ColorTranslator.FromHtml(ColorTranslator.ToHtml(orange)).ToArgb());
            // The three-digit form doubles each digit: F80 gives FF 88 00, that is 255, 136, 0.
            Assert.Equal(Color.FromArgb(255, 136, 0).ToArgb(), ColorTranslator.FromHtml("#F80").ToArgb());
            // A colour name is not parsed; the result is empty.
            Assert.True(ColorTranslator.FromHtml("orange").IsEmpty);
            Assert.Equal(Color.FromArgb(70, 80, 111), MzSystemColors.Button_GrayText);
        }

        [Fact]
        public void GradientButtonColoursSurviveTheNativeForm()
        {
            // Only two colours are set; the rest keep their defaults.
            var colours = new GradientButtonColor
            {
                NormalColor1 = Color.FromArgb(1, 2, 3),
                PressedColor4 = Color.FromArgb(250, 128, 7),
            };
            NativeGradientButtonColor native = colours.ToGBC();
            // The native form packs a colour as 0x00BBGGRR: red 1, green 2, blue 3 give 0x030201,
            // with no alpha byte.
            Assert.Equal(0x030201u, native.cr1);
            // FromGBC reverses the packing; the colours are opaque, so ToArgb still matches
            // without a stored alpha.
            GradientButtonColor back = GradientButtonColor.FromGBC(native);
            Assert.Equal(colours.NormalColor1.ToArgb(), back.NormalColor1.ToArgb());
            Assert.Equal(colours.PressedColor4.ToArgb(), back.PressedColor4.ToArgb());
        }

        [Fact]
        public void ImagesLoadFromFilesAndFromTheSkin()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            // A 37 by 21 PNG gives sizes the loader must report exactly.
            using (var bitmap = new Bitmap(37, 21))
                bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            var fromFile = new ImagingHelper();
            fromFile.LoadImage(file);
            Assert.Equal(37, fromFile.ImageWidth);
            Assert.Equal(21, fromFile.ImageHeight);
            File.Delete(file);

            var container = new ImageContainer();
            // Loading the same skin resource twice from one container returns the same handle, so
            // the container reuses it.
            ImagingHelper skin = container.LoadImageFromMzResV2(MzResV2.Png_CheckBox_Selected, true);
            Assert.True(skin.ImageWidth > 0);
            Assert.Equal(skin.Handle, container.LoadImageFromMzResV2(MzResV2.Png_CheckBox_Selected, true).Handle);
        }

        [Fact]
        public void GradientFillsAcrossAndDown()
        {
            using (var bitmap = new Bitmap(100, 100))
            using (var g = Graphics.FromImage(bitmap))
            {
                // The top half goes black to white from left to right; the bottom half goes red to
                // blue from top to bottom.
                Assert.True(GradientFill.Fill(g, new Rectangle(0, 0, 100, 50), Color.Black, Color.White, FillDirection.LeftToRight));
                Assert.True(GradientFill.Fill(g, new Rectangle(0, 50, 100, 50), Color.Red, Color.Blue, FillDirection.TopToBottom));
                g.Flush();
                // Across: red is low near the left edge and high near the right, and one column
                // has the same colour at y 10 and y 40.
                Assert.True(bitmap.GetPixel(5, 10).R < 30 && bitmap.GetPixel(95, 10).R > 225);
                Assert.Equal(bitmap.GetPixel(5, 10), bitmap.GetPixel(5, 40));
                // Down: y 52 is near red and y 98 near blue, and one row has the same colour
                // across.
                Assert.True(bitmap.GetPixel(50, 52).R > 225 && bitmap.GetPixel(50, 98).B > 225);
                Assert.Equal(bitmap.GetPixel(5, 70), bitmap.GetPixel(95, 70));
            }
        }

        [Fact]
        public void GraphicsHelpersDrawOnABitmap()
        {
            using (var bitmap = new Bitmap(40, 40))
            using (var g = Graphics.FromImage(bitmap))
            {
                // DrawControl only has to run without throwing; the Clear after it wipes whatever
                // it drew.
                MzGraphicsAPI.DrawControl(g, new Rectangle(0, 0, 40, 40), 0, 0);
                g.Clear(Color.White);
                using (var red = new Bitmap(10, 10))
                {
                    using (var rg = Graphics.FromImage(red))
                        rg.Clear(Color.Red);
                    red.SetPixel(9, 9, Color.Blue);
                    // Drawn at 0,0 unscaled, so bitmap pixel 9,9 is the source's blue corner
                    // pixel.
                    g.DrawImageTransparent(red, new Rectangle(0, 0, 10, 10));
                }
                // the bottom-right pixel's colour is the transparent one
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(9, 9).ToArgb());
            }
            using (var red = new Bitmap(20, 10))
            {
                using (var g = Graphics.FromImage(red))
                    g.Clear(Color.Red);
                // GetPartOfBitmap takes a GDI bitmap handle, not a Bitmap.
                IntPtr hBitmap = red.GetHbitmap();
                // The part is the 5 by 4 area at 2,2; its last pixel 4,3 is source pixel 6,5,
                // still red.
                using (Bitmap part = MzGraphicsAPI.GetPartOfBitmap(hBitmap, new Rectangle(2, 2, 5, 4)))
                {
                    Assert.Equal(new Size(5, 4), part.Size);
                    Assert.Equal(Color.Red.ToArgb(), part.GetPixel(4, 3).ToArgb());
                }
                // an empty part gives no bitmap
                Assert.Null(MzGraphicsAPI.GetPartOfBitmap(hBitmap, Rectangle.Empty));
            }
        }
    }
}
