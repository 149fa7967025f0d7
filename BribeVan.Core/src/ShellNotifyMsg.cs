/*
 * Collects shell-related native calls and their constants: notification flags, hardware-key bits,
 * wallpaper choices and message constants. The extern methods register windows for shell messages,
 * hold or release key and battery-warning handling, toggle display, taskbar and top-bar behavior,
 * post user notifications, and power off or reset the system. Every method is a public extern into
 * PlatformAPIWrapper.dll, so callers reach the native side directly with no exception handling,
 * and several managed names differ from their entry points. The Register and UnRegister pair and
 * the two Hold and UnHold pairs take the same argument lists.
 */
using System;
using System.Runtime.InteropServices;
using BribeVan.Drawing;

namespace BribeVan.Core
{
    public sealed class ShellNotifyMsg
    {
        /// <summary>
        /// MUN_CUSTOM_CB (128) and MUN_DEFAULT_CB (64) share one flag set with MUN_LED (1) through
        /// MUN_SOUND_FADEIN (512) and MUN_DIALOG (0x20). Each is a distinct single bit, so
        /// MUN_DIALOG | MUN_SOUND | MUN_VIBRATE gives 0x20 + 2 + 4 = 38, and each flag can still be
        /// tested on its own.
        /// </summary>
        public const uint MUN_CUSTOM_CB = 128;               // 提示框回调函数
        public const uint MUN_DEFAULT_CB = 64;               // 提示框回调函数
        public const uint MUN_DIALOG = 0x00000020;           // 将提示作为一个对话框弹出
        /// <summary>
        /// The MUN_ICON_TYPE values run from 1 to 4 and are not bits. They overlap the flags above
        /// numerically: MUN_ICON_TYPE_OPEN (3) equals MUN_LED | MUN_SOUND, so OR-ing one into that
        /// set could not be told apart from those flags.
        /// </summary>
        public const uint MUN_ICON_TYPE_CANCEL = 2;          // 于Dialog模式下， 提示框的确认按钮显示为Cancel（取消）
        public const uint MUN_ICON_TYPE_HIDE = 4;            // 于Dialog模式下， 提示框的确认按钮显示为Hide（隐藏）
        public const uint MUN_ICON_TYPE_OK = 1;              // 于Dialog模式下， 提示框的确认按钮的文字显示为OK（确认）
        public const uint MUN_ICON_TYPE_OPEN = 3;            // 于Dialog模式下， 提示框的确认按钮显示为Open（打开）
        public const uint MUN_IMAGE_L = 16;                  // 提示框大图标
        public const uint MUN_IMAGE_S = 8;                   // 提示框小图标
        public const uint MUN_LED = 1;                       // RGBLED灯
        public const uint MUN_SOUND = 2;                     // 提示音
        public const uint MUN_SOUND_FADEIN = 512;            // 提示声音淡入
        public const uint MUN_SOUND_MAX = 256;               // 提示声音最大音量，此音量不受系统影响
        /// <summary>
        /// MUN_URGENT sits at bit 28, well above every other MUN value, so it collides with none of
        /// them.
        /// </summary>
        public const uint MUN_URGENT = 0x10000000;           // Dialog提示框内容为紧急信息，不显示倒计时
        public const uint MUN_VIBRATE = 4;                   // 震动提示
        /// <summary>
        /// MUNH_SET, MUNH_UPDATE and MUNH_DELETE are the sequential values 1, 2 and 3, not bits.
        /// They name one action each and do not combine: 1 | 2 would read as MUNH_DELETE.
        /// </summary>
        public const uint MUNH_DELETE = 3;                   // 提示删除
        public const uint MUNH_SET = 1;                      // 提示添加
        public const uint MUNH_UPDATE = 2;                   // 提示更新
        /// <summary>
        /// Each MZ_HARDKEY value is a distinct bit from 1 to 32, so several keys OR together into
        /// one value from which each key can be read back. For example, Home plus both volume keys
        /// is 1 | 8 | 16 = 25. The uKeys parameter on the Hold and UnHold key calls is a uint of
        /// the same width.
        /// </summary>
        public const uint MZ_HARDKEY_HOME = 1;               // Home键
        public const uint MZ_HARDKEY_LINE = 32;              // 线控键
        public const uint MZ_HARDKEY_PLAY = 4;               // 音乐播放键
        public const uint MZ_HARDKEY_POWER = 2;              // 电源键
        public const uint MZ_HARDKEY_VOLUME_DOWN = 16;        // 音量键 -
        public const uint MZ_HARDKEY_VOLUME_UP = 8;          // 音量键 +
        /// <summary>
        /// WALLPAPER_ALL equals WALLPAPER_DESKTOP | WALLPAPER_STANDBY (1 | 2 = 3). RefreshWallpaper
        /// takes an int, so these uint constants need an explicit cast, such as (int)WALLPAPER_ALL.
        /// </summary>
        public const uint WALLPAPER_ALL = 3;                 // 刷新待机和桌面壁纸
        public const uint WALLPAPER_DESKTOP = 1;             // 只刷新桌面壁纸
        public const uint WALLPAPER_STANDBY = 2;             // 只刷新待机壁纸
        /// <summary>
        /// The WM_MZSH values are distinct bits from 1 to 0x4000. The GetShellNotifyMsg_ calls
        /// below return a uint obtained from the native side at run time, and this class does not
        /// compare that result with these constants.
        /// </summary>
        public const uint WM_MZSH_ALL_KEY_EVENT = 0x200;
        public const uint WM_MZSH_BATTERY_LOW = 0x80;
        public const uint WM_MZSH_BEGIN_SYNC_EVENT = 0x400;
        public const uint WM_MZSH_CLICK_M_KEY = 1;
        public const uint WM_MZSH_CLICK_TASKBAR = 2;
        public const uint WM_MZSH_END_SYNC_EVENT = 0x800;
        public const uint WM_MZSH_ENTRY_LOCKPHONE = 4;       // 进入锁屏状态消息
        public const uint WM_MZSH_ENTRY_MUSIC = 0x100;
        public const uint WM_MZSH_ENTRY_SHUTDOWN = 0x10;
        public const uint WM_MZSH_LEAVE_LOCKPHONE = 8;       // 离开锁屏状态消息
        public const uint WM_MZSH_LEAVE_SHUTDOWN = 0x20;
        public const uint WM_MZSH_NET_CONNECT = 0x1000;
        public const uint WM_MZSH_NET_DISCONNECT = 0x2000;
        public const uint WM_MZSH_READY_POWEROFF = 0x40;
        public const uint WM_MZSH_SHOW_NOTIFY_WND = 0x4000;

        /// <summary>
        /// DisableChangeDisplaySetting and EnableChangeDisplaySetting are a pair with no arguments.
        /// SetLastError on this import and every one below lets Marshal.GetLastWin32Error report
        /// the native error code after a false result.
        /// </summary>
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgDisableChangeDisplaySetting", SetLastError = true)]
        public static extern bool DisableChangeDisplaySetting();
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgEnableChangeDisplaySetting", SetLastError = true)]
        public static extern bool EnableChangeDisplaySetting();
        /// <summary>
        /// Each GetShellNotifyMsg_ call takes no arguments and returns a uint, the same type as the
        /// uMsg parameter of RegisterShellMessage and UnRegisterShellMessage.
        /// </summary>
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgGetShellNotifyMsg_AllKeyEvent", SetLastError = true)]
        public static extern uint GetShellNotifyMsg_AllKeyEvent();
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgGetShellNotifyMsg_BatteryLow", SetLastError = true)]
        public static extern uint GetShellNotifyMsg_BatteryLow();
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgGetShellNotifyMsg_ClickMKey", SetLastError = true)]
        public static extern uint GetShellNotifyMsg_ClickMKey();
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgGetShellNotifyMsg_ClickTaskbar", SetLastError = true)]
        public static extern uint GetShellNotifyMsg_ClickTaskbar();
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgGetShellNotifyMsg_EntryLockPhone", SetLastError = true)]
        public static extern uint GetShellNotifyMsg_EntryLockPhone();
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgGetShellNotifyMsg_EntryMusic", SetLastError = true)]
        public static extern uint GetShellNotifyMsg_EntryMusic();
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgGetShellNotifyMsg_EntryShutDown", SetLastError = true)]
        public static extern uint GetShellNotifyMsg_EntryShutDown();
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgGetShellNotifyMsg_LeaveLockPhone", SetLastError = true)]
        public static extern uint GetShellNotifyMsg_LeaveLockPhone();
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgGetShellNotifyMsg_LeaveShutDown", SetLastError = true)]
        public static extern uint GetShellNotifyMsg_LeaveShutDown();
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgGetShellNotifyMsg_NetConnect", SetLastError = true)]
        public static extern uint GetShellNotifyMsg_NetConnect();
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgGetShellNotifyMsg_NetDisconnect", SetLastError = true)]
        public static extern uint GetShellNotifyMsg_NetDisconnect();
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgGetShellNotifyMsg_ReadyPowerOFF", SetLastError = true)]
        public static extern uint GetShellNotifyMsg_ReadyPowerOFF();
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgGetShellNotifyMsg_ShowNotifyWnd", SetLastError = true)]
        public static extern uint GetShellNotifyMsg_ShowNotifyWnd();
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgGetShellNotifyMsg_SyncBeginEvent", SetLastError = true)]
        public static extern uint GetShellNotifyMsg_SyncBeginEvent();
        /// <summary>
        /// This one is named GetShellMsg_ rather than GetShellNotifyMsg_ like its siblings, on both
        /// the managed and native side, so search for it under that name.
        /// </summary>
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgGetShellMsg_SyncEndEvent", SetLastError = true)]
        public static extern uint GetShellMsg_SyncEndEvent();
        /// <summary>
        /// HideMzTopBar and ShowMzTopBar are a pair with no arguments.
        /// </summary>
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgHideMzTopBar", SetLastError = true)]
        public static extern bool HideMzTopBar();
        /// <summary>
        /// The battery-low Hold and UnHold calls take only a window handle. The key Hold and UnHold
        /// calls also take the uKeys value built from the MZ_HARDKEY bits.
        /// </summary>
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgHoldShellBatteryLowWarningBox", SetLastError = true)]
        public static extern bool HoldShellBatteryLowWarningBox(IntPtr hWnd);
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgHoldShellUsingSomeKeyFunction", SetLastError = true)]
        public static extern bool HoldShellUsingSomeKeyFunction(IntPtr hWnd, uint uKeys);
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgIsLockPhoneStatus", SetLastError = true)]
        public static extern bool IsLockPhoneStatus();
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgMzBeginScreenRotate", SetLastError = true)]
        public static extern bool MzBeginScreenRotate();
        /// <summary>
        /// The managed name ends in Ex, but the entry point does not. dwDmdo and bFullScreen are
        /// passed through unchanged.
        /// </summary>
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgMzChangeDisplaySettings", SetLastError = true)]
        public static extern bool MzChangeDisplaySettingsEx(uint dwDmdo, bool bFullScreen);
        /// <summary>
        /// MzClearUserNotification takes a handle of the same IntPtr type that
        /// MzSetUserNotification accepts and returns.
        /// </summary>
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgMzClearUserNotification", SetLastError = true)]
        public static extern bool MzClearUserNotification(IntPtr hNotification);
        /// <summary>
        /// The slide-app switches and the taskbar-list switches are Enable and Disable pairs with
        /// no arguments and a Boolean result.
        /// </summary>
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgMzDisableSlideApp", SetLastError = true)]
        public static extern bool MzDisableSlideApp();
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgMzDisableTaskbarList", SetLastError = true)]
        public static extern bool MzDisableTaskbarList();
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgMzEnableSlideApp", SetLastError = true)]
        public static extern bool MzEnableSlideApp();
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgMzEnableTaskbarList", SetLastError = true)]
        public static extern bool MzEnableTaskbarList();
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgMzEntryLockPhone", SetLastError = true)]
        public static extern bool MzEntryLockPhone();
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgMzLeaveLockPhone", SetLastError = true)]
        public static extern bool MzLeaveLockPhone();
        /// <summary>
        /// MzNotifyAppInitBegin and MzNotifyAppInitFinished are a no-argument pair, each returning
        /// a Boolean.
        /// </summary>
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgMzNotifyAppInitBegin", SetLastError = true)]
        public static extern bool MzNotifyAppInitBegin();
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgMzNotifyAppInitFinished", SetLastError = true)]
        public static extern bool MzNotifyAppInitFinished();
        /// <summary>
        /// Like every import here, MzPowerOffSystem and MzResetSystem go straight to native code
        /// with no managed check before the call.
        /// </summary>
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgMzPowerOffSystem", SetLastError = true)]
        public static extern bool MzPowerOffSystem();
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgMzResetSystem", SetLastError = true)]
        public static extern bool MzResetSystem();
        /// <summary>
        /// MzUserNotification is passed by ref, so any fields the native side writes come back in
        /// the caller's variable. The result is an IntPtr, the same type MzClearUserNotification
        /// takes.
        /// </summary>
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgMzSetUserNotification", SetLastError = true)]
        public static extern IntPtr MzSetUserNotification(IntPtr hNotification, ref MzUserNotification pMun);
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgNotifyShellUserNameChanged", SetLastError = true)]
        public static extern bool NotifyShellUserNameChanged();
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgRefreshWallpaper", SetLastError = true)]
        public static extern bool RefreshWallpaper(int nPaper);
        /// <summary>
        /// RegisterShellMessage and UnRegisterShellMessage take the same window and uMsg pair, so
        /// the values used to register are the ones to pass when unregistering.
        /// </summary>
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgRegisterShellMessage", SetLastError = true)]
        public static extern bool RegisterShellMessage(IntPtr hWnd, uint uMsg);
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgReloadDesktopIcons", SetLastError = true)]
        public static extern bool ReloadDesktopIcons();
        /// <summary>
        /// rcPos is a RECT from BribeVan.Drawing passed by value.
        /// </summary>
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgSetAnimateDesktopIconTip", SetLastError = true)]
        public static extern bool SetAnimateDesktopIconTip(string strPID, string strTips, RECT rcPos);
        /// <summary>
        /// The managed SetAnimateDesktopIcon binds to the SetAnimateDesktopIcon2 entry point.
        /// TipsNumberPos is marshalled as its underlying integer.
        /// </summary>
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgSetAnimateDesktopIcon2", SetLastError = true)]
        public static extern bool SetAnimateDesktopIcon(string strPID, int nNumber, TipsNumberPos tipsNPos);
        /// <summary>
        /// SetScreenAlwaysOn takes a window handle. SetScreenAutoOff takes none and binds to the
        /// ShellNotifyMsgSetScreenAlwaysOff entry point, so its managed and native names differ.
        /// </summary>
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgSetScreenAlwaysOn", SetLastError = true)]
        public static extern bool SetScreenAlwaysOn(IntPtr hWnd);
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgSetScreenAlwaysOff", SetLastError = true)]
        public static extern bool SetScreenAutoOff();
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgShowAppQuitAnimate", SetLastError = true)]
        public static extern bool ShowAppQuitAnimate();
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgShowMzTopBar", SetLastError = true)]
        public static extern bool ShowMzTopBar();
        /// <summary>
        /// VolumeType is passed as its underlying integer and nVolClass as a plain int, both
        /// unchanged.
        /// </summary>
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgShowVolumeWnd", SetLastError = true)]
        public static extern bool ShowVolumeWnd(VolumeType nType, int nVolClass);
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgUnHoldShellBatteryLowWarningBox", SetLastError = true)]
        public static extern bool UnHoldShellBatteryLowWarningBox(IntPtr hWnd);
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgUnHoldShellUsingSomeKeyFunction", SetLastError = true)]
        public static extern bool UnHoldShellUsingSomeKeyFunction(IntPtr hWnd, uint uKeys);
        [DllImport("PlatformAPIWrapper.dll", EntryPoint = "ShellNotifyMsgUnRegisterShellMessage", SetLastError = true)]
        public static extern bool UnRegisterShellMessage(IntPtr hWnd, uint uMsg);
    }
}
