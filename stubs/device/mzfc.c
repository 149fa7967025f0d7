/* Stand-in for the phone's native UI layer, MZFCWrapper.dll (not part of the SDK): the entry
 * points whose work is more than keeping a value - windows, dialogs, menus, lists, bars and
 * the routing of taps to them. The plain setters and getters are in mzfc_values.c. It draws
 * nothing: paint callbacks are never given a device context; part of a bitmap is cut out
 * through libgdiplus. */
#include "device.h"
#include <fcntl.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/file.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))
typedef struct { uint32_t c[8]; } GradientColor;


static int kind(Obj *o, const char *k) { return o && !strcmp(o->kind, k); }
static int kind2(Obj *o, const char *a, const char *b) { return kind(o, a) || kind(o, b); }

/* ---- windows: forms ---- */
EXPORT void *MzFormCtor(CommandFunc onMzCommand, WndProcFunc mzDefWndProc, void *paintWin)
{
    Obj *o = obj_new("MzForm");
    o->is_window = 1;
    o->command = onMzCommand;
    o->wndproc = mzDefWndProc;
    return o;
}
EXPORT void MzFormDispose(void *p) { Obj *o = obj_of(p); if (o) { win_pop(o); obj_dispose(o); } }
EXPORT void *MzFormCreate(void *p, void *parent, int x, int y, int w, int h, const wchar *text)
{
    Obj *o = obj_of(p);
    o->x = x; o->y = y; o->w = w; o->h = h;
    o->owner = obj_of(parent);
    obj_set_text(o, text);
    return o;
}
EXPORT void MzFormSetText(void *p, const wchar *text) { obj_set_text(obj_of(p), text); }
EXPORT void MzFormSetPos(void *p, int x, int y, int w, int h) { Obj *o = obj_of(p); o->x = x; o->y = y; o->w = w; o->h = h; }
EXPORT void MzFormAddChild(void *p, void *c) { obj_add_child(obj_of(p), obj_of(c)); }
EXPORT void MzFormRemoveChild(void *p, void *c) { obj_remove_child(obj_of(p), obj_of(c)); }
EXPORT void MzFormShowAnimate(void *p, int show, uint32_t anim)
{
    Obj *o = obj_of(p);
    char *t = utf8(o->text);
    if (show && !o->shown) { o->shown = 1; o->done = 0; win_push(o); say("window shown: %s", t); }
    else if (!show && o->shown) { o->shown = 0; win_pop(o); say("window closed: %s", t); }
    free(t);
}
EXPORT uint32_t MzFormDoModal(void *p)
{
    Obj *o = obj_of(p);
    o->modal = 1;
    run_loop(o);
    return o->result;
}
EXPORT void MzFormEndModal(void *p, uint32_t ret) { Obj *o = obj_of(p); o->result = ret; o->done = 1; }

/* ---- the program ---- */
EXPORT int32_t MzAppActivatePreviousInstance(const wchar *name)
{
    /* the first instance keeps its lock file open, and so holds the name, until it ends */
    char *n = utf8(name), path[512];
    const char *dir = getenv("TMPDIR");
    snprintf(path, sizeof path, "%s/%s.instance", dir && *dir ? dir : "/tmp", n);
    int fd = open(path, O_RDWR | O_CREAT, 0666);
    int running = fd >= 0 && flock(fd, LOCK_EX | LOCK_NB) != 0;
    if (running) { say("already running: %s, brought to the front", n); close(fd); }
    free(n);
    return running;
}
EXPORT void MzAppRun(void (*idle)(void)) { set_idle(idle); run_loop(NULL); }

static const char *answer_names(uint32_t buttons) { return buttons == 4 ? "Yes/No" : "OK"; }
EXPORT uint32_t MzMessageBoxShow(void *owner, const wchar *text, const wchar *caption, uint32_t buttons)
{
    char *t = utf8(text), *c = utf8(caption);
    say("message box: [%s] %s (%s)", c, t, answer_names(buttons));
    free(t); free(c);
    int a = read_answer();
    if (buttons != 4) return 1;
    return a == 'y' ? 6 : 7;
}

/* ---- popup dialogs and toasts ---- */
EXPORT void *MzPopupDialogCtor(CommandFunc cmd, WndProcFunc proc, void *post, void *paint, ButtonClickFunc click)
{
    Obj *o = obj_new("MzPopupDialog");
    o->command = cmd;
    o->wndproc = proc;
    o->buttonclick = click;
    return o;
}
EXPORT void MzPopupDialogDispose(void *p) { Obj *o = obj_of(p); if (o) { win_pop(o); obj_dispose(o); } }
EXPORT void *MzPopupDialogGetHWND(void *p) { return p; }
EXPORT int32_t MzPopupDialogDlgInitializeEx(void *p, void *hWnd, void *view, const char *title, int32_t post, int32_t transparent, int32_t exitOnLock, int32_t disableOwner)
{
    Obj *o = obj_of(p);
    wchar *w = wfrom(title);
    o->owner = obj_of(hWnd);
    o->view = obj_of(view);
    obj_set_text(o, w);
    free(w);
    return 1;
}
EXPORT int32_t MzPopupDialogDlgInitialize(void *p, void *hWnd, void *view, int32_t post, int32_t transparent)
{
    return MzPopupDialogDlgInitializeEx(p, hWnd, view, "", post, transparent, 1, 0);
}
EXPORT int32_t MzPopupDialogAddUserButton(void *p, const char *text, void *img, void *imgPressed)
{
    Obj *o = obj_of(p);
    wchar *w = wfrom(text);
    obj_add_item(o, w, (int)prop_get(o, "first", 0) + o->nitems);
    free(w);
    return 1;
}
EXPORT int32_t MzPopupDialogRemoveAllUserButton(void *p) { obj_clear_items(obj_of(p)); return 1; }
EXPORT void MzPopupDialogSetFirstButtonID(void *p, uint32_t id) { prop_set(obj_of(p), "first", id); }
EXPORT uint32_t MzPopupDialogGetFirstButtonID(void *p) { return (uint32_t)prop_get(obj_of(p), "first", 0); }
EXPORT uint32_t MzPopupDialogGetButtonCount(void *p) { return obj_of(p)->nitems; }
EXPORT int32_t MzPopupDialogSetDialogAutoExit(void *p, uint32_t ms) { obj_of(p)->autoexit = ms; return 1; }
EXPORT int32_t MzPopupDialogIsContinue(void *p) { Obj *o = obj_of(p); return o && o->shown && !o->done; }
EXPORT uint32_t MzPopupDialogGetEndResult(void *p) { return obj_of(p)->result; }
EXPORT int32_t MzPopupDialogSetCurrentView(void *p, void *view) { obj_of(p)->view = obj_of(view); return 1; }
EXPORT void *MzPopupDialogGetCurrentView(void *p) { return obj_of(p)->view; }

static void place_view(Obj *o)
{
    Obj *v = o->view;
    if (!v) return;
    v->x = (480 - v->w) / 2;
    v->y = (640 - v->h) / 2;
    if (v->y < 0) v->y = 0;
    if (v->parent != o) obj_add_child(o, v);
}

static void list_buttons(Obj *o, char *buf, size_t n)
{
    size_t j = 0;
    buf[0] = 0;
    for (int i = 0; i < o->nitems && j < n; i++) {
        char *t = utf8(o->items[i]);
        j += snprintf(buf + j, n - j, "%s%s", i ? " | " : "", t);
        free(t);
    }
}

EXPORT void MzPopupDialogDlgDoModel(void *p, int32_t visible, uint32_t style, uint32_t exstyle)
{
    Obj *o = obj_of(p);
    char *t = utf8(o->text), *vt = utf8(o->view ? o->view->text : NULL), buttons[1024];
    if (o->autoexit) {
        /* closes by itself after the time out, with no answer from the user */
        say("toast: %s (%u ms)", vt, o->autoexit);
        free(t); free(vt);
        return;
    }
    place_view(o);
    list_buttons(o, buttons, sizeof buttons);
    if (o->view && o->view->nitems) say("popup dialog: %s, %d items [%s]", t, o->view->nitems, buttons);
    else say("popup dialog: %s %s [%s]", t, vt, buttons);
    free(t); free(vt);
    o->is_window = 1;
    o->shown = 1;
    o->done = 0;
    win_push(o);
    run_loop(o);
}
EXPORT int32_t MzPopupDialogDlgEndModel(void *p, uint32_t ret)
{
    Obj *o = obj_of(p);
    if (!o || !o->shown) return 0;
    char *t = utf8(o->text);
    say("popup dialog closed: %s", t);
    free(t);
    o->result = ret;
    o->done = 1;
    o->shown = 0;
    win_pop(o);
    return 1;
}

/* The bottom row of a popup, one button beside the other. */
static int bottom_button(Obj *o, int x, int y)
{
    if (!o->nitems || y < 640 || y >= 720) return -1;
    int i = x * o->nitems / 480;
    return i >= 0 && i < o->nitems ? i : -1;
}

/* ---- wait screens ---- */
EXPORT int32_t CommonDlgMzBeginWaitDlg(void *owner) { say("wait screen shown"); return 1; }
EXPORT int32_t CommonDlgMzEndWaitDlg(void) { say("wait screen closed"); return 1; }
EXPORT int32_t MzPopupWaitDialogBeginWaitDialog(void *p, void *owner) { say("wait popup shown"); return 1; }
EXPORT int32_t MzPopupWaitDialogEndWaitDialog(void *p) { say("wait popup closed"); return 1; }

/* ---- popup menu: answered with the number of an entry ---- */
EXPORT void MzPopupMenuAppendMenuItem(void *p, uint32_t id, const wchar *text) { obj_add_item(obj_of(p), text, id); }
EXPORT int32_t MzPopupMenuMzTrackPopupMenu(void *p, void *hWnd, int32_t cancel)
{
    Obj *o = obj_of(p);
    char line[2048];
    size_t j = snprintf(line, sizeof line, "popup menu:");
    for (int i = 0; i < o->nitems && j < sizeof line; i++) {
        char *t = utf8(o->items[i]);
        j += snprintf(line + j, sizeof line - j, " %d. %s", i + 1, t);
        free(t);
    }
    say("%s%s", line, cancel ? " (0. cancel)" : "");
    int a = read_answer() - 1000;
    return a >= 1 && a <= o->nitems ? o->itemids[a - 1] : 0;
}

/* ---- date dialog: ok keeps the values, anything else cancels ---- */
EXPORT void MzSetDailyCreate(void *p, void *hWnd) { obj_of(p)->owner = obj_of(hWnd); }
EXPORT int32_t MzSetDailyDoModal(void *p)
{
    Obj *o = obj_of(p);
    say("date dialog: %lld-%lld-%lld (ok/no)", (long long)prop_get(o, "MzDailyItem1Data#1", 0),
        (long long)prop_get(o, "MzDailyItem2Data#1", 0), (long long)prop_get(o, "MzDailyItem3Data#1", 0));
    int a = read_answer();
    return a == 'o' || a == 'y' ? 1 : 2;
}

EXPORT int32_t MzSetDailyMaxDaysInMonth(void *p, int month, int year)
{
    static const int days[] = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
    if (month < 1 || month > 12) return 0;
    return days[month - 1] + (month == 2 && ((year % 4 == 0 && year % 100 != 0) || year % 400 == 0));
}

/* ---- grid menu: an overlay above its window's bottom bar ---- */
EXPORT void *MzGridMenuCtor(void) { return obj_new("MzGridMenu"); }
EXPORT void MzGridMenuSetPos(void *p, int x, int y, int w, int h, uint32_t flags) { obj_set_pos(obj_of(p), x, y, w, h, flags); }
EXPORT int32_t MzGridMenuAppendMenuItem(void *p, int id, const wchar *text, void *img, void *imgPressed) { obj_add_item(obj_of(p), text, id); return 1; }
EXPORT int32_t MzGridMenuModifyMenuItem(void *p, int id, const wchar *text, void *img, void *imgPressed)
{
    Obj *o = obj_of(p);
    lock();
    for (int i = 0; i < o->nitems; i++) if (o->itemids[i] == id) { free(o->items[i]); o->items[i] = wdup(text); }
    unlock();
    return 1;
}
EXPORT int32_t MzGridMenuRemoveAllMenuItem(void *p) { obj_clear_items(obj_of(p)); return 1; }
EXPORT int32_t MzGridMenuCalcContentHeight(void *p) { return (obj_of(p)->nitems + 3) / 4 * 120; }
EXPORT int32_t MzGridMenuIsContinue(void *p) { Obj *o = obj_of(p); return o && o->shown; }
EXPORT int32_t MzGridMenuTrackGridMenuDialog(void *p, void *hWnd, int bottom, int32_t endSelect, int animShow, int animHide)
{
    Obj *o = obj_of(p);
    Obj *w = obj_of(hWnd);
    char line[1024];
    list_buttons(o, line, sizeof line);
    o->owner = w;
    prop_set(o, "endselect", endSelect);
    o->min = (w ? w->h : 688) - bottom - MzGridMenuCalcContentHeight(p);
    o->max = (w ? w->h : 688) - bottom;
    o->shown = 1;
    win_push(o);
    say("grid menu: [%s]", line);
    return 1;
}
EXPORT int32_t MzGridMenuEndGridMenu(void *p)
{
    Obj *o = obj_of(p);
    if (o && o->shown) { o->shown = 0; win_pop(o); say("grid menu closed"); }
    return 1;
}

/* ---- progress popup ---- */
EXPORT int32_t MzPopupProgressSetRange(void *p, int64_t min, int64_t max) { Obj *o = obj_of(p); o->min = min; o->max = max; return 1; }
EXPORT int32_t MzPopupProgressSetCurrentValue(void *p, int64_t cur) { obj_of(p)->value = cur; return 1; }
EXPORT int32_t MzPopupProgressSetTitleText(void *p, const wchar *s) { obj_set_text(obj_of(p), s); return 1; }
EXPORT int32_t MzPopupProgressGetTitleText(void *p, void **s) { *s = obj_of(p)->text; return 1; }
EXPORT int32_t MzPopupProgressAddBottomButton(void *p, const wchar *text, void *img, void *imgPressed)
{
    Obj *o = obj_of(p);
    obj_add_item(o, text, (int)prop_get(o, "first", 0) + o->nitems);
    return 1;
}
EXPORT int32_t MzPopupProgressSetFirstButtonID(void *p, uint32_t id) { prop_set(obj_of(p), "first", id); return 1; }
EXPORT uint32_t MzPopupProgressGetFirstButtonID(void *p) { return (uint32_t)prop_get(obj_of(p), "first", 0); }
EXPORT uint32_t MzPopupProgressGetSelectButton(void *p) { return (uint32_t)prop_get(obj_of(p), "select", 0); }
EXPORT int32_t MzPopupProgressIsContinue(void *p) { Obj *o = obj_of(p); return o && o->shown && !o->done; }
EXPORT int32_t MzPopupProgressStartProgress(void *p, void *owner, int32_t cancel, int32_t command, int32_t transparent)
{
    Obj *o = obj_of(p);
    if (cancel && !o->nitems) { wchar *w = wfrom("Cancel"); MzPopupProgressAddBottomButton(p, w, NULL, NULL); free(w); }
    char *t = utf8(o->text), buttons[512];
    list_buttons(o, buttons, sizeof buttons);
    o->owner = obj_of(owner);
    o->is_window = 1;
    o->shown = 1;
    o->done = 0;
    prop_set(o, "command", command);
    win_push(o);
    say("progress shown: %s %lld/%lld [%s]", t, (long long)o->value, (long long)o->max, buttons);
    free(t);
    return 1;
}
EXPORT int32_t MzPopupProgressUpdateProgress(void *p, int32_t lazy)
{
    Obj *o = obj_of(p);
    say("progress: %lld/%lld", (long long)o->value, (long long)o->max);
    /* the user may answer while the progress runs: one line that is already there */
    poll_input();
    return 1;
}
EXPORT int32_t MzPopupProgressKillProgress(void *p)
{
    Obj *o = obj_of(p);
    if (o && o->shown) { o->shown = 0; win_pop(o); say("progress closed"); }
    return 1;
}

/* ---- plain windows ---- */
EXPORT void UiWinSetPos(void *p, int x, int y, int w, int h, uint32_t flag) { obj_set_pos(obj_of(p), x, y, w, h, flag); }
EXPORT int32_t UiWinGetPosX(void *p) { return obj_of(p)->x; }
EXPORT int32_t UiWinGetPosY(void *p) { return obj_of(p)->y; }
EXPORT int32_t UiWinGetWidth(void *p) { return obj_of(p)->w; }
EXPORT int32_t UiWinGetHeight(void *p) { return obj_of(p)->h; }
EXPORT void UiWinSetID(void *p, int id) { obj_of(p)->id = id; }
EXPORT void UiWinSetText(void *p, const wchar *s) { obj_set_text(obj_of(p), s); }
EXPORT void *UiWinGetText(void *p) { return obj_of(p)->text; }
EXPORT void UiWinSetVisible(void *p, int32_t v) { obj_of(p)->visible = v; }
EXPORT int32_t UiWinIsVisible(void *p) { return obj_of(p)->visible; }
EXPORT void UiWinEnableNotifyMessage(void *p, int32_t b) { obj_of(p)->notify = b; }
EXPORT void UiWinAddChild(void *p, void *c) { obj_add_child(obj_of(p), obj_of(c)); }
EXPORT void UiWinInsertChild(void *p, void *c, int z) { obj_add_child(obj_of(p), obj_of(c)); }
EXPORT void UiWinRemoveChild(void *p, void *c) { obj_remove_child(obj_of(p), obj_of(c)); }
EXPORT void UiWinRemoveAllChildren(void *p) { Obj *o = obj_of(p); while (o->nkids) obj_remove_child(o, o->kids[0]); }
EXPORT int32_t UiWinGetChildrenCount(void *p) { return obj_of(p)->nkids; }
EXPORT void *UiWinGetChild(void *p, int i) { Obj *o = obj_of(p); return i >= 0 && i < o->nkids ? o->kids[i] : NULL; }
EXPORT void *UiWinGetChildByID(void *p, int id)
{
    Obj *o = obj_of(p);
    for (int i = 0; i < o->nkids; i++) if (o->kids[i]->id == id) return o->kids[i];
    return NULL;
}
EXPORT int32_t UiWinFindChild(void *p, void *c)
{
    Obj *o = obj_of(p);
    for (int i = 0; i < o->nkids; i++) if (o->kids[i] == c) return i;
    return -1;
}
EXPORT int32_t UiWinHasChild(void *p, void *c) { return UiWinFindChild(p, c) >= 0; }
EXPORT int32_t UiWinHasChildNode(void *p, void *c)
{
    Obj *o = obj_of(p);
    for (int i = 0; i < o->nkids; i++) if (o->kids[i] == c || UiWinHasChildNode(o->kids[i], c)) return 1;
    return 0;
}
EXPORT void *UiWinGetParent(void *p) { return obj_of(p)->parent; }
EXPORT void UiWinSetParent(void *p, void *parent) { obj_add_child(obj_of(parent), obj_of(p)); }
EXPORT void *UiWinGetParentWnd(void *p)
{
    Obj *o = obj_of(p);
    while (o && !o->is_window) o = o->parent;
    return o;
}
EXPORT void *UiWinGetScrollableParent(void *p)
{
    Obj *o = obj_of(p)->parent;
    while (o && !kind(o, "UiScrollWin")) o = o->parent;
    return o;
}
EXPORT void UiWinSetFocus(void *p, int32_t b)
{
    Obj *o = obj_of(p);
    if (b) focused = o;
    else if (focused == o) focused = NULL;
}
EXPORT int32_t UiWinIsFocused(void *p) { return focused && focused == obj_of(p); }
EXPORT void UiWinEnableScrollBarOptimize(void *p, int32_t b) { prop_set(obj_of(p), "optimize", b); }
EXPORT int32_t UiWinIsEnableScrollOptimize(void *p) { return (int32_t)prop_get(obj_of(p), "optimize", 0); }
EXPORT RECT UiWinGetClientRect(void *p) { Obj *o = obj_of(p); RECT r = { 0, 0, o->w, o->h }; return r; }
EXPORT int32_t UiWinCalcContentWidth(void *p)
{
    Obj *o = obj_of(p);
    int w = o->w;
    for (int i = 0; i < o->nkids; i++) if (o->kids[i]->x + o->kids[i]->w > w) w = o->kids[i]->x + o->kids[i]->w;
    return w;
}
EXPORT int32_t UiWinCalcContentHeight(void *p)
{
    Obj *o = obj_of(p);
    int h = o->nitems ? o->nitems * (o->itemh ? o->itemh : 70) : o->h;
    for (int i = 0; i < o->nkids; i++) if (o->kids[i]->y + o->kids[i]->h > h) h = o->kids[i]->y + o->kids[i]->h;
    return h;
}
/* Scroll to the top (0), the bottom (1) or a position (2); the content stays inside. */
EXPORT void UiWinScrollTo(void *p, int type, int pos, int32_t animate)
{
    Obj *o = obj_of(p);
    int most = UiWinCalcContentHeight(p) - o->h;
    if (most < 0) most = 0;
    o->scroll = type == 0 ? 0 : type == 1 ? most : pos < 0 ? 0 : pos > most ? most : pos;
}

/* ---- lists: item heights, selection and the row under a point ---- */
static int item_height(Obj *o) { return o->itemh ? o->itemh : 70; }
static void list_add(void *p, const wchar *s) { obj_add_item(obj_of(p), s, 0); }
static int list_index(void *p, uint32_t x, uint32_t y)
{
    Obj *o = obj_of(p);
    if ((int)x < 0 || (int)y < 0) return -1;
    int i = ((int)y + o->scroll) / item_height(o);
    return i < o->nitems ? i : -1;
}
static int32_t list_rect(void *p, int i, RECT *win, RECT *r)
{
    Obj *o = obj_of(p);
    int h = item_height(o);
    r->left = win->left;
    r->right = win->right;
    r->top = win->top + i * h - o->scroll;
    r->bottom = r->top + h;
    return i >= 0 && i < o->nitems;
}
#define LIST_API(P) \
EXPORT void P##AddItem(void *p, const wchar *s) { list_add(p, s); } \
EXPORT void P##RemoveItem(void *p, int i) { obj_remove_item(obj_of(p), i); } \
EXPORT void P##RemoveAll(void *p) { Obj *o = obj_of(p); obj_clear_items(o); o->sel = -1; } \
EXPORT int32_t P##GetSelectedIndex(void *p) { return obj_of(p)->sel; } \
EXPORT void P##SetSelectedIndex(void *p, int i) { obj_of(p)->sel = i; } \
EXPORT void P##SetItemHeight(void *p, int h) { obj_of(p)->itemh = h; } \
EXPORT int32_t P##CalcItemHeight(void *p, int i) { return item_height(obj_of(p)); } \
EXPORT int32_t P##CalcIndexOfPos(void *p, uint32_t x, uint32_t y) { return list_index(p, x, y); } \
EXPORT int32_t P##CalcItemRect(void *p, int i, RECT *win, RECT *r) { return list_rect(p, i, win, r); } \
EXPORT void P##ScrollTo(void *p, int type, int pos, int32_t animate) { UiWinScrollTo(p, type, pos, animate); }
LIST_API(UiList)
LIST_API(UiList_2Wrapper)
EXPORT int32_t UiListSwapItem(void *p, uint32_t a, uint32_t b)
{
    Obj *o = obj_of(p);
    if (a >= (uint32_t)o->nitems || b >= (uint32_t)o->nitems) return 0;
    lock();
    wchar *t = o->items[a]; o->items[a] = o->items[b]; o->items[b] = t;
    unlock();
    return 1;
}

/* ---- bars ---- */
EXPORT void UiToolBarProSetButton(void *p, int i, int8_t show, int8_t enable, const wchar *text)
{
    Obj *o = obj_of(p);
    char k[32];
    snprintf(k, sizeof k, "slot%d", i); prop_set(o, k, show);
    snprintf(k, sizeof k, "slottext%d", i); prop_set_str(o, k, text);
}
EXPORT void UiToolBarProSetMiddleButton(void *p, int32_t show, int32_t enable, const wchar *text, void *img, void *imgHL, void *imgDis)
{
    UiToolBarProSetButton(p, 2, show, enable, text);
}
EXPORT void UiToolBarProSetIconButton(void *p, int i, int32_t show, int32_t enable, void *img, void *imgHL, void *imgDis)
{
    wchar *w = wfrom("[icon]");
    UiToolBarProSetButton(p, i, show, enable, w);
    free(w);
}
EXPORT void UiToolBarProEnableButton(void *p, int i, int32_t enable)
{
    char k[32];
    snprintf(k, sizeof k, "slotoff%d", i);
    prop_set(obj_of(p), k, !enable);
}
/* Slots: left, right and middle text, then the three icons between them. */
static const int slot_x[6][2] = { { 0, 160 }, { 320, 480 }, { 160, 320 }, { 160, 240 }, { 240, 320 }, { 320, 400 } };
static int toolbar_slot(Obj *o, int x)
{
    for (int i = 5; i >= 0; i--) {
        char k[32];
        snprintf(k, sizeof k, "slot%d", i);
        if (prop_get(o, k, 0) && x >= slot_x[i][0] && x < slot_x[i][1]) return i;
    }
    return -1;
}

EXPORT void UiButtonBarSetButtonCount(void *p, int n)
{
    Obj *o = obj_of(p);
    while (o->nitems < n) { wchar e = 0; obj_add_item(o, &e, o->nitems); }
    while (o->nitems > n) obj_remove_item(o, o->nitems - 1);
}
EXPORT int32_t UiButtonBarGetButtonCount(void *p) { return obj_of(p)->nitems; }
EXPORT void UiButtonBarSetButtonText(void *p, int i, const wchar *text)
{
    Obj *o = obj_of(p);
    lock();
    if (i >= 0 && i < o->nitems) { free(o->items[i]); o->items[i] = wdup(text); }
    unlock();
}
EXPORT void UiButtonBarSetButton(void *p, int i, int32_t show, int32_t enable, const wchar *text)
{
    char k[32];
    UiButtonBarSetButtonText(p, i, text);
    snprintf(k, sizeof k, "hide%d", i); prop_set(obj_of(p), k, !show);
    snprintf(k, sizeof k, "off%d", i); prop_set(obj_of(p), k, !enable);
}
EXPORT void UiButtonBarSetShowButton(void *p, int i, int32_t show) { char k[32]; snprintf(k, sizeof k, "hide%d", i); prop_set(obj_of(p), k, !show); }
EXPORT int32_t UiButtonBarIsButtonShow(void *p, int i) { char k[32]; snprintf(k, sizeof k, "hide%d", i); return !prop_get(obj_of(p), k, 0); }
EXPORT int32_t UiButtonBarIsButtonEnabled(void *p, int i) { char k[32]; snprintf(k, sizeof k, "off%d", i); return !prop_get(obj_of(p), k, 0); }
EXPORT void *UiButtonGetChildText(void *p, int i) { Obj *o = obj_of(p); return i >= 0 && i < o->nitems ? o->items[i] : NULL; }
/* Tabs share the bar evenly, across it or, for the vertical bar (type 1), down it. */
EXPORT int32_t UiButtonBarCalcIndexOfPos(void *p, int x, int y)
{
    Obj *o = obj_of(p);
    if (!o->nitems || x < 0 || y < 0 || x >= o->w || y >= o->h) return -1;
    return prop_get(o, "UiButtonBarBarType#1", 0) == 1 ? y * o->nitems / o->h : x * o->nitems / o->w;
}

/* The icon bar starts with four buttons and none highlighted. */
EXPORT int32_t UiToolbar_IconGetButtonCount(void *p) { return (int32_t)prop_get(obj_of(p), "UiToolbar_IconButtonCount#1", 4); }
EXPORT int32_t UiToolbar_IconGetHighLightButton(void *p) { return (int32_t)prop_get(obj_of(p), "UiToolbar_IconHightLightButton#1", -1); }
EXPORT int32_t UiToolbar_IconCalcIndexOfPos(void *p, int x, int y)
{
    Obj *o = obj_of(p);
    int n = UiToolbar_IconGetButtonCount(p);
    if (n <= 0 || x < 0 || x >= o->w) return -1;
    return x * n / o->w;
}

EXPORT int32_t UiAlphabetBarWrapperGetCount(void *p) { return 26; }
EXPORT int32_t UiAlphabetBarWrapperCalcIndexOfPosition(void *p, int x, int y)
{
    Obj *o = obj_of(p);
    if (y < 0 || y >= o->h) return -1;
    return y * 26 / o->h;
}
EXPORT int32_t UiAlphabetBarWrapperGetCurIndex(void *p) { return obj_of(p)->sel; }
EXPORT char *UiAlphabetBarWrapperGetCurLetter(void *p)
{
    int i = obj_of(p)->sel;
    char *s = calloc(2, 1);
    if (i >= 0 && i < 26) s[0] = 'A' + i;
    return s;
}

/* Track bar: the pad follows the tap along the bar. */
EXPORT void UiStatusBarSetRange(void *p, int min, int max) { Obj *o = obj_of(p); o->min = min; o->max = max; }
EXPORT int32_t UiStatusBarGetPosMin(void *p) { return (int32_t)obj_of(p)->min; }
EXPORT int32_t UiStatusBarGetPosMax(void *p) { return (int32_t)obj_of(p)->max; }
EXPORT void UiStatusBarSetPadPos(void *p, int v) { obj_of(p)->value = v; }
EXPORT int32_t UiStatusBarGetPadPos(void *p) { return (int32_t)obj_of(p)->value; }

EXPORT int32_t UiProgressBarSetRange(void *p, int64_t min, int64_t max, int32_t update) { Obj *o = obj_of(p); o->min = min; o->max = max; return 1; }
EXPORT int32_t UiProgressBarSetCurrentValue(void *p, int64_t cur, int32_t update) { obj_of(p)->value = cur; return 1; }

/* ---- images: sizes are read from the file's header ---- */
static int image_size(const char *path, int *w, int *h)
{
    unsigned char b[64];
    FILE *f = fopen(path, "rb");
    if (!f) return 0;
    size_t n = fread(b, 1, sizeof b, f);
    int ok = 0;
    if (n >= 24 && !memcmp(b, "\x89PNG", 4)) {
        *w = b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19];
        *h = b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23];
        ok = 1;
    } else if (n >= 10 && !memcmp(b, "GIF", 3)) {
        *w = b[6] | b[7] << 8; *h = b[8] | b[9] << 8; ok = 1;
    } else if (n >= 26 && !memcmp(b, "BM", 2)) {
        *w = b[18] | b[19] << 8 | b[20] << 16 | b[21] << 24;
        *h = b[22] | b[23] << 8 | b[24] << 16 | b[25] << 24;
        if (*h < 0) *h = -*h;
        ok = 1;
    } else if (n >= 2 && b[0] == 0xFF && b[1] == 0xD8) {
        /* JPEG: the frame header holds the size */
        fseek(f, 2, SEEK_SET);
        int c;
        while ((c = fgetc(f)) == 0xFF) {
            int m = fgetc(f), len = fgetc(f) << 8;
            len |= fgetc(f);
            if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC) {
                unsigned char s[5];
                if (fread(s, 1, 5, f) == 5) { *h = s[1] << 8 | s[2]; *w = s[3] << 8 | s[4]; ok = 1; }
                break;
            }
            fseek(f, len - 2, SEEK_CUR);
        }
    }
    fclose(f);
    return ok;
}
EXPORT void *ImagingHelperCtor(void) { return obj_new("ImagingHelper"); }
EXPORT int32_t ImagingHelperLoadImage(void *p, const char *file, int32_t copy, int32_t unload, int32_t alpha)
{
    Obj *o = obj_of(p);
    int w, h;
    if (!image_size(file, &w, &h)) return 0;
    o->w = w; o->h = h;
    prop_set(o, "alpha", alpha);
    return 1;
}
/* The phone's skin images: every id of a loaded module is there. */
EXPORT int32_t ImagingHelperLoadImageFromRes(void *p, void *inst, int id, int32_t copy, int32_t unload, int32_t alpha)
{
    Obj *o = obj_of(p);
    if (!inst) return 0;
    o->w = 64; o->h = 64;
    prop_set(o, "alpha", alpha);
    return 1;
}
EXPORT int32_t ImagingHelperGetImageWidth(void *p) { return obj_of(p)->w; }
EXPORT int32_t ImagingHelperGetImageHeight(void *p) { return obj_of(p)->h; }
EXPORT int32_t ImagingHelperIsImageAlpha(void *p) { return (int32_t)prop_get(obj_of(p), "alpha", 0); }
EXPORT void ImagingHelperUnload(void *p) { Obj *o = obj_of(p); o->w = o->h = 0; }
EXPORT void *ImageContainerLoadImage(void *p, void *inst, int id, int32_t alpha)
{
    Obj *o = obj_of(p);
    char k[32];
    snprintf(k, sizeof k, "image%d", id);
    Obj *img = (Obj *)(intptr_t)prop_get(o, k, 0);
    if (!img) {
        img = ImagingHelperCtor();
        if (!ImagingHelperLoadImageFromRes(img, inst, id, 1, 1, alpha)) return NULL;
        prop_set(o, k, (int64_t)(intptr_t)img);
    }
    return img;
}
EXPORT void UiPicture2SetImage(void *p, const wchar *path)
{
    Obj *o = obj_of(p);
    char *f = utf8(path);
    int w = 0, h = 0;
    prop_set_str(o, "image", path);
    prop_set(o, "loaded", image_size(f, &w, &h));
    prop_set(o, "imagew", w);
    prop_set(o, "imageh", h);
    free(f);
}

/* Under Mono an HBITMAP from System.Drawing is a GDI+ bitmap: the part is cut out of it
 * through libgdiplus, in the source's pixel format. */
EXPORT void *GetPartofBitmapEx(void *hBmpSrc, RECT *rc)
{
    int (*format)(void *, int *), (*clone)(int, int, int, int, int, void *, void **);
    void *part = NULL;
    int f;
    if (!hBmpSrc || rc->right <= rc->left || rc->bottom <= rc->top) return NULL;
    format = gdiplus("GdipGetImagePixelFormat");
    clone = gdiplus("GdipCloneBitmapAreaI");
    if (!format || !clone || format(hBmpSrc, &f)) return NULL;
    return clone(rc->left, rc->top, rc->right - rc->left, rc->bottom - rc->top, f, hBmpSrc, &part) ? NULL : part;
}

/* ---- taps ---- */
/* Returns 1 when the window on top took the tap itself, 0 when it goes to its controls and -1
 * when it goes to the window under it. */
static int tap_window(Obj *w, int x, int y)
{
    int i;
    if (kind(w, "MzGridMenu")) {
        if (y < w->min || y >= w->max) return -1;
        i = (y - (int)w->min) / 120 * 4 + x / 120;
        if (i >= w->nitems) return 1;
        Obj *owner = w->owner;
        int id = w->itemids[i];
        if (prop_get(w, "endselect", 0)) MzGridMenuEndGridMenu(w);
        deliver(owner, MZ_WM_COMMAND, (uint32_t)id, 0);
        return 1;
    }
    if (kind(w, "MzPopupDialog")) {
        if ((i = bottom_button(w, x, y)) >= 0 && w->buttonclick) w->buttonclick((uint32_t)w->itemids[i]);
        return 1;
    }
    if (kind(w, "MzPopupProgress")) {
        if ((i = bottom_button(w, x, y)) >= 0) {
            prop_set(w, "select", w->itemids[i]);
            w->done = 1;
            if (prop_get(w, "command", 0)) post(w->owner, MZ_WM_COMMAND, (uint32_t)w->itemids[i], 0);
        }
        return 1;
    }
    return 0;
}

static void tap_command(Obj *w, Obj *c, int lx, int ly)
{
    int i = -1;
    if (kind2(c, "UiButtonWrapper", "UiButton_GradientWrapper")) {
        if (prop_get(c, "UiButtonWrapperButtonMode#1", 0) == 1)
            prop_set(c, "UiButtonWrapperState#1", !prop_get(c, "UiButtonWrapperState#1", 0));
    } else if (kind(c, "UiToolBarPro")) {
        char k[32];
        if ((i = toolbar_slot(c, lx)) < 0) return;
        snprintf(k, sizeof k, "slotoff%d", i);
        if (prop_get(c, k, 0)) return;
    } else if (kind(c, "UiToolbar_Icon")) {
        if ((i = UiToolbar_IconCalcIndexOfPos(c, lx, ly)) < 0) return;
    } else if (kind(c, "UiButtonBar")) {
        if ((i = UiButtonBarCalcIndexOfPos(c, lx, ly)) < 0 || !UiButtonBarIsButtonEnabled(c, i)) return;
        prop_set(c, "UiButtonBarHighLightButton#1", i);
    } else if (kind(c, "UiAlphabetBarWrapper")) {
        if ((i = UiAlphabetBarWrapperCalcIndexOfPosition(c, lx, ly)) < 0) return;
        c->sel = i;
    } else if (kind(c, "UiStatusBar")) {
        c->value = c->min + (c->max - c->min) * lx / (c->w > 1 ? c->w - 1 : 1);
        deliver(w, WM_TRACKBAR_VALUE, (uint32_t)c->id, (uint32_t)c->value);
        return;
    } else if (kind(c, "UiSingleLineEdit")) {
        focused = c;
        return;
    } else return;
    deliver(w, MZ_WM_COMMAND, (uint32_t)c->id & 0xFFFF, i < 0 ? 0 : (uint32_t)i);
}

/* ---- what screen prints beside a control ---- */
static void describe(Obj *o, char *buf, size_t n)
{
    const wchar *s;
    char *t;
    buf[0] = 0;
    if (kind(o, "UiToolBarPro")) {
        size_t j = 0;
        for (int i = 0; i < 6; i++) {
            char k[32];
            snprintf(k, sizeof k, "slot%d", i);
            if (!prop_get(o, k, 0)) continue;
            snprintf(k, sizeof k, "slottext%d", i);
            t = utf8(prop_str(o, k));
            j += snprintf(buf + j, n - j, " [%d %d-%d \"%s\"]", i, slot_x[i][0], slot_x[i][1], t);
            free(t);
            if (j >= n) break;
        }
    } else if (kind2(o, "UiList", "UiList_2Wrapper"))
        snprintf(buf, n, "%s selected=%d top=%d", o->nitems ? "" : " items=0", o->sel, o->scroll / item_height(o));
    else if (kind2(o, "UiStatusBar", "UiProgressBar"))
        snprintf(buf, n, " value=%lld", (long long)o->value);
    else if (kind2(o, "UiButtonWrapper", "UiButton_GradientWrapper") && prop_get(o, "UiButtonWrapperButtonMode#1", 0) == 1)
        snprintf(buf, n, " state=%lld", (long long)prop_get(o, "UiButtonWrapperState#1", 0));
    else if (kind(o, "UiButtonBar"))
        snprintf(buf, n, " current=%lld", (long long)prop_get(o, "UiButtonBarHighLightButton#1", 0));
    else if (kind(o, "UiAlphabetBarWrapper") && o->sel >= 0)
        snprintf(buf, n, " letter=%c", 'A' + o->sel);
    else if (kind(o, "UiPicture2") && (s = prop_str(o, "image"))) {
        t = utf8(s);
        snprintf(buf, n, " image=%s %lldx%lld mode=%lld", t, (long long)prop_get(o, "imagew", 0),
                 (long long)prop_get(o, "imageh", 0), (long long)prop_get(o, "UiPicture2PaintMode#1", 0));
        free(t);
    } else if (kind(o, "UiHeadingBarWrapper") && (s = prop_str(o, "UiHeadingBarWrapperBarText#1"))) {
        t = utf8(s);
        snprintf(buf, n, " heading=%s", t);
        free(t);
    }
}

static void describe_window(Obj *w)
{
    if (kind2(w, "MzPopupDialog", "MzPopupProgress") && w->nitems) {
        for (int i = 0; i < w->nitems; i++) {
            char *t = utf8(w->items[i]);
            say("  button %d (%d,640 %dx80) \"%s\"", i, i * 480 / w->nitems, 480 / w->nitems, t);
            free(t);
        }
    }
    if (kind(w, "MzPopupProgress")) say("  progress %lld/%lld", (long long)w->value, (long long)w->max);
    if (kind(w, "MzGridMenu")) {
        for (int i = 0; i < w->nitems; i++) {
            char *t = utf8(w->items[i]);
            say("  item %d (%d,%lld 120x120) \"%s\"", w->itemids[i], i % 4 * 120, (long long)w->min + i / 4 * 120, t);
            free(t);
        }
    }
}

__attribute__((constructor)) static void hook_up(void)
{
    ui.tap_window = tap_window;
    ui.tap_command = tap_command;
    ui.describe = describe;
    ui.describe_window = describe_window;
}
