/* Stand-in for the phone's platform API, PlatformAPIWrapper.dll (not part of the SDK): the
 * device's values (serial numbers, sensors, backlight, radios, on-screen keyboard, USB) held
 * here, setters changing them and getters reading them; shell calls that print what the user
 * would see; INI files read and written for real. */
#include "device.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))

static struct {
    int lux_open, backlight_on, backlight_level, vibrate, fly, wifi, bt_on, gprs, lock, topbar, sip_open;
    uint32_t sip_mode, sip_height, missed_calls;
    char bt_name[256];
} dev = { 0, 1, 5, 0, 0, 1, 0, 0, 0, 1, 0, 524287u, 0, 2 };

static const char *IMEI = "860000000000015";
static const char *SERIAL = "M8SN00001234";

/* ---- sensors ---- */
EXPORT int32_t AccAPIOpen(void) { return 1; }
EXPORT void AccAPIClose(void) {}
EXPORT int32_t AccAPIGetXYZ(int8_t *x, int8_t *y, int8_t *z) { *x = device.gx; *y = device.gy; *z = device.gz; return 1; }

EXPORT int32_t IRSensorGetIRSensorDetection(int32_t *near) { *near = device.ir_near; return device.ir_open; }
EXPORT int32_t IRSensorRegisterIRSensorNotify(void *hWnd, uint32_t msg) { device.ir_hwnd = hWnd; device.ir_msg = msg; return 1; }
EXPORT int32_t IRSensorUnRegisterIRSensorNotify(void *hWnd) { if (device.ir_hwnd == hWnd) device.ir_hwnd = NULL; return 1; }
EXPORT int32_t IRSensorSetIRSensorState(int32_t open) { device.ir_open = open; return 1; }
EXPORT int32_t IRSensorSetIRSensorLevel(uint32_t level) { device.ir_level = level; return 1; }
EXPORT uint32_t IRSensorGetIRSensorLevel(void) { return device.ir_level; }

/* ---- identity ---- */
EXPORT int32_t CallNotifyApiGetImeiSerialNumber2(void *hWnd, wchar *imei, int len, wchar *serial, int len2)
{
    int i;
    for (i = 0; IMEI[i] && i < len - 1; i++) imei[i] = IMEI[i];
    if (len > 0) imei[i] = 0;
    for (i = 0; SERIAL[i] && i < len2 - 1; i++) serial[i] = SERIAL[i];
    if (len2 > 0) serial[i] = 0;
    return 1;
}
EXPORT uint32_t SettingApiGetHardwareVersionNumber(void) { return 0x0102; }

/* ---- backlight and vibration ---- */
EXPORT int32_t SetLuxSensorStateEx(int32_t open) { dev.lux_open = open; return 1; }
EXPORT int32_t GetLuxSensorStateEx(int32_t *open) { *open = dev.lux_open; return 1; }
EXPORT int32_t SetBackLightStateEx(int32_t on) { dev.backlight_on = on; say("backlight %s", on ? "on" : "off"); return 1; }
EXPORT int32_t GetSystemIdleTimeoutEx(void) { return 30; }
EXPORT int32_t SetBackLightLevelEx(uint32_t level) { if (level > 10) return 0; dev.backlight_level = level; return 1; }
EXPORT int32_t GetBackLightLevelEx(uint32_t *level) { *level = dev.backlight_level; return 1; }
EXPORT void SetVibrateOn(int on, int off) { dev.vibrate = 1; say("vibrate on (%d ms on, %d ms off)", on, off); }
EXPORT void SetVibrateOff(void) { dev.vibrate = 0; say("vibrate off"); }

/* ---- radios ---- */
EXPORT int32_t SetFlyModeEx(void *hWnd, int32_t on) { dev.fly = on; say("flight mode %s", on ? "on" : "off"); return 1; }
EXPORT int32_t EnableMzWIFIEX(int32_t on) { dev.wifi = on; say("WLAN %s", on ? "on" : "off"); return 1; }
EXPORT int32_t IsLoadWIFIEx(void) { return dev.wifi; }
EXPORT int32_t SettingApiIsWifiAvailable(void) { return 1; }
EXPORT void ShellPostWlanEx(void) {}
EXPORT void ResetEmailEx(void) {}
EXPORT int32_t SettingApiResetBluetoothSettings(void) { dev.bt_on = 0; dev.bt_name[0] = 0; return 1; }
EXPORT int32_t SettingApiSwitchBTPower(int32_t on) { dev.bt_on = on; say("Bluetooth %s", on ? "on" : "off"); return 1; }
EXPORT int32_t SettingApiIsBluetoothAvailable(void) { return 1; }
EXPORT int32_t SettingApiBTUpdateName(const char *name)
{
    if (!dev.bt_on || !name || !*name) return 0;
    snprintf(dev.bt_name, sizeof dev.bt_name, "%s", name);
    return 1;
}
EXPORT int32_t SettingApiBTIsOn(void) { return dev.bt_on; }

/* GPRS connects unless flight mode is on; disconnecting needs a connection. */
EXPORT int32_t CalllNotifyApiStartGprsConnect2(void *hWnd, uint32_t type)
{
    if (dev.fly) return 0;
    dev.gprs = 1;
    say("GPRS connected");
    return 1;
}
EXPORT int32_t CalllNotifyApiStopGprsConnect2(void *hWnd)
{
    if (!dev.gprs) return 0;
    dev.gprs = 0;
    say("GPRS disconnected");
    return 1;
}
EXPORT int32_t CalllNotifyApiQueryNetWorkStatus(void) { return dev.fly ? 1 : dev.wifi ? 2 : dev.gprs ? 5 : 1; }
EXPORT uint32_t CallNotifyApiDial_GetMissCallCnt(void) { return dev.missed_calls; }

/* ---- on-screen keyboard: 480 wide, 270 high at the bottom of the screen ---- */
static RECT sip_rect(void) { RECT r = { 0, 720 - 270, 480, 720 }; return r; }
EXPORT int32_t GetSipModeEx(uint32_t *mode) { if (!dev.sip_open) return 0; *mode = dev.sip_mode; return 1; }
EXPORT void MzCloseSipEx(void) { if (dev.sip_open) say("keyboard closed"); dev.sip_open = 0; }
EXPORT uint32_t MzGetA4SipMessageEx(void) { return 0xC301; }
EXPORT RECT MzGetVisibleDesktopRectEx(void)
{
    RECT r = { 0, 32, 480, dev.sip_open ? sip_rect().top : 720 };
    return r;
}
EXPORT int32_t MzIsSipOpenEx(void) { return dev.sip_open; }
EXPORT RECT MzOpenSipFunc(uint32_t mode, uint32_t offset)
{
    dev.sip_open = 1;
    dev.sip_mode = mode;
    say("keyboard opened: mode %u", mode);
    return sip_rect();
}
EXPORT RECT MzOpenSipExFunc(uint32_t mode, uint32_t offset, const char *name) { return MzOpenSipFunc(mode, offset); }
EXPORT int32_t SendCopyInfoToA4SIPEx(void) { return dev.sip_open; }
EXPORT int32_t SetSipWindowPosEx(uint32_t height) { dev.sip_height = height; return dev.sip_open; }

/* ---- USB ---- */
EXPORT int32_t UsbNotifyApiRegisterUsbNotifyMsg(void) { return device.usb_msg; }
EXPORT int32_t UsbNotifyApiGetUsbConnectType(void) { return device.usb_status; }

/* ---- shell ---- */
#define SHELL_MSG(name, n) EXPORT uint32_t ShellNotifyMsg##name(void) { return 0xC200 + n; }
SHELL_MSG(GetShellNotifyMsg_AllKeyEvent, 1)
SHELL_MSG(GetShellNotifyMsg_BatteryLow, 2)
SHELL_MSG(GetShellNotifyMsg_ClickMKey, 3)
SHELL_MSG(GetShellNotifyMsg_ClickTaskbar, 4)
SHELL_MSG(GetShellNotifyMsg_EntryLockPhone, 5)
SHELL_MSG(GetShellNotifyMsg_EntryMusic, 6)
SHELL_MSG(GetShellNotifyMsg_EntryShutDown, 7)
SHELL_MSG(GetShellNotifyMsg_LeaveLockPhone, 8)
SHELL_MSG(GetShellNotifyMsg_LeaveShutDown, 9)
SHELL_MSG(GetShellNotifyMsg_NetConnect, 10)
SHELL_MSG(GetShellNotifyMsg_NetDisconnect, 11)
SHELL_MSG(GetShellNotifyMsg_ReadyPowerOFF, 12)
SHELL_MSG(GetShellNotifyMsg_ShowNotifyWnd, 13)
SHELL_MSG(GetShellNotifyMsg_SyncBeginEvent, 14)
SHELL_MSG(GetShellMsg_SyncEndEvent, 15)

/* Shell calls with no value to keep: the user sees what they do. */
#define SHELL_SAYS(name, text) EXPORT int32_t ShellNotifyMsg##name(void) { say(text); return 1; }
SHELL_SAYS(DisableChangeDisplaySetting, "display settings locked")
SHELL_SAYS(EnableChangeDisplaySetting, "display settings unlocked")
SHELL_SAYS(MzBeginScreenRotate, "screen rotating")
SHELL_SAYS(MzDisableSlideApp, "app sliding off")
SHELL_SAYS(MzEnableSlideApp, "app sliding on")
SHELL_SAYS(MzDisableTaskbarList, "taskbar list off")
SHELL_SAYS(MzEnableTaskbarList, "taskbar list on")
SHELL_SAYS(MzNotifyAppInitBegin, "app starting")
SHELL_SAYS(MzNotifyAppInitFinished, "app started")
SHELL_SAYS(MzPowerOffSystem, "power off")
SHELL_SAYS(MzResetSystem, "reset")
SHELL_SAYS(NotifyShellUserNameChanged, "user name changed")
SHELL_SAYS(ReloadDesktopIcons, "desktop icons reloaded")
SHELL_SAYS(SetScreenAlwaysOff, "screen may turn off")
SHELL_SAYS(ShowAppQuitAnimate, "quit animation")

EXPORT int32_t ShellNotifyMsgHideMzTopBar(void) { dev.topbar = 0; say("top bar hidden"); return 1; }
EXPORT int32_t ShellNotifyMsgShowMzTopBar(void) { dev.topbar = 1; say("top bar shown"); return 1; }
EXPORT int32_t ShellNotifyMsgMzEntryLockPhone(void) { dev.lock = 1; say("phone locked"); return 1; }
EXPORT int32_t ShellNotifyMsgMzLeaveLockPhone(void) { dev.lock = 0; say("phone unlocked"); return 1; }
EXPORT int32_t ShellNotifyMsgIsLockPhoneStatus(void) { return dev.lock; }
EXPORT int32_t ShellNotifyMsgHoldShellBatteryLowWarningBox(void *hWnd) { return hWnd != NULL; }
EXPORT int32_t ShellNotifyMsgUnHoldShellBatteryLowWarningBox(void *hWnd) { return hWnd != NULL; }
EXPORT int32_t ShellNotifyMsgHoldShellUsingSomeKeyFunction(void *hWnd, uint32_t keys) { return hWnd != NULL; }
EXPORT int32_t ShellNotifyMsgUnHoldShellUsingSomeKeyFunction(void *hWnd, uint32_t keys) { return hWnd != NULL; }
EXPORT int32_t ShellNotifyMsgRegisterShellMessage(void *hWnd, uint32_t msg) { return hWnd != NULL; }
EXPORT int32_t ShellNotifyMsgUnRegisterShellMessage(void *hWnd, uint32_t msg) { return hWnd != NULL; }
EXPORT int32_t ShellNotifyMsgSetScreenAlwaysOn(void *hWnd) { say("screen kept on"); return hWnd != NULL; }
EXPORT int32_t ShellNotifyMsgMzChangeDisplaySettings(uint32_t mode, int32_t full) { say("display mode %u%s", mode, full ? " full screen" : ""); return 1; }
EXPORT int32_t ShellNotifyMsgRefreshWallpaper(int paper) { say("wallpaper %d", paper); return 1; }
EXPORT int32_t ShellNotifyMsgShowVolumeWnd(int type, int level) { say("volume %d: %d", type, level); return 1; }
EXPORT int32_t ShellNotifyMsgSetAnimateDesktopIconTip(const char *pid, const char *tip, RECT pos) { say("desktop icon %s: %s", pid, tip); return 1; }
EXPORT int32_t ShellNotifyMsgSetAnimateDesktopIcon2(const char *pid, int number, int where) { say("desktop icon %s: %d", pid, number); return 1; }

/* The notification as the managed struct lays it out: three numbers, fixed-size UTF-8 texts,
 * three numbers. */
typedef struct {
    uint32_t flags, default_icon, custom_icon;
    char app[260], default_args[260], custom_args[260], title[64], tip[512], default_button[64],
        custom_button[64], image_small[260], image_large[260], sound[260], default_sound[260];
    uint32_t sound_period, vibrate_period;
    int32_t blink;
} Notification;

EXPORT void *ShellNotifyMsgMzSetUserNotification(void *h, Notification *n)
{
    static intptr_t next;
    char what[128] = "";
    if (n->flags & 2) strcat(what, " ring");
    if (n->flags & 4) strcat(what, " vibrate");
    if (n->flags & 0x20) strcat(what, " dialog");
    if (n->flags & 8) strcat(what, " image");
    say("notification:%s%s%s%s%s%s%s%s%s%s%s%s%s", what, *n->title ? " title=" : "", n->title, *n->tip ? " tip=" : "", n->tip,
        *n->default_button ? " buttons=" : "", n->default_button, *n->custom_button ? "/" : "", n->custom_button,
        *n->sound ? " sound=" : "", n->sound, *n->image_small ? " image=" : "", n->image_small);
    return h ? h : (void *)(0x7000 + ++next);
}
EXPORT int32_t ShellNotifyMsgMzClearUserNotification(void *h)
{
    if (!h) return 0;
    say("notification cleared");
    return 1;
}

/* ---- INI files: [section] and key=value lines ---- */
static char *slurp(const char *path)
{
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *s = malloc(n + 1);
    s[fread(s, 1, n, f)] = 0;
    fclose(f);
    return s;
}

/* Finds key in section; returns where its value starts and, through end, where it stops.
 * A NULL key finds the section's line. */
static char *ini_find(char *s, const char *sect, const char *key, char **end)
{
    size_t sl = strlen(sect), kl = key ? strlen(key) : 0;
    int in = 0;
    for (char *l = s; l && *l; l = strchr(l, '\n') ? strchr(l, '\n') + 1 : NULL) {
        char *e = l + strcspn(l, "\r\n");
        if (*l == '[') {
            in = !strncmp(l + 1, sect, sl) && l[1 + sl] == ']';
            if (in && !key) { *end = e; return l; }
        } else if (in && key && !strncmp(l, key, kl) && l[kl] == '=') {
            *end = e;
            return l + kl + 1;
        }
    }
    return NULL;
}

static int ini_write(const char *sect, const char *key, const char *val, const char *path)
{
    char *s = slurp(path), *end;
    if (!s) return 0;
    size_t n = strlen(s) + strlen(sect) + strlen(key) + strlen(val) + 16;
    char *out = malloc(n), *v;
    if ((v = ini_find(s, sect, key, &end)))
        snprintf(out, n, "%.*s%s%s", (int)(v - s), s, val, end);
    else if ((v = ini_find(s, sect, NULL, &end)))
        snprintf(out, n, "%.*s\n%s=%s%s", (int)(end - s), s, key, val, end);
    else
        snprintf(out, n, "%s%s[%s]\n%s=%s\n", s, *s && s[strlen(s) - 1] != '\n' ? "\n" : "", sect, key, val);
    FILE *f = fopen(path, "wb");
    int ok = f && fputs(out, f) >= 0;
    if (f) fclose(f);
    free(s);
    free(out);
    return ok;
}

EXPORT int32_t IniCreateFileEx(const char *path)
{
    FILE *f = fopen(path, "ab");
    if (!f) return 0;
    fclose(f);
    return 1;
}
EXPORT int32_t IsExistAppEx(const char *sect, const char *path)
{
    char *s = slurp(path), *end;
    int ok = s && ini_find(s, sect, NULL, &end);
    free(s);
    return ok;
}
EXPORT int32_t IniWriteStringEx(const char *sect, const char *key, const char *val, const char *path)
{
    return ini_write(sect, key, val, path);
}
EXPORT int32_t IniReadStringEx(const char *sect, const char *key, char **val, const char *path)
{
    char *s = slurp(path), *end, *v;
    int ok = s && (v = ini_find(s, sect, key, &end));
    if (ok) *val = strndup(v, end - v);
    free(s);
    return ok;
}
EXPORT int32_t IniWriteIntEx(const char *sect, const char *key, int32_t val, const char *path)
{
    char buf[16];
    snprintf(buf, sizeof buf, "%d", val);
    return ini_write(sect, key, buf, path);
}
EXPORT int32_t IniReadIntEx(const char *sect, const char *key, int32_t *val, const char *path)
{
    char *s = slurp(path), *end, *v;
    int ok = s && (v = ini_find(s, sect, key, &end));
    if (ok) *val = atoi(v);
    free(s);
    return ok;
}
