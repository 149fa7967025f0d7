/* Stand-in for the phone (not part of the SDK): shared state of the phone's native libraries.
 * It keeps what the managed code hands it, reads the user's input from standard input and
 * prints what the user would see on standard output, one line a thing. It draws nothing. */
#ifndef DEVICE_H
#define DEVICE_H
#include <stdint.h>
#include <stddef.h>

typedef uint16_t wchar;
typedef struct { int left, top, right, bottom; } RECT;

typedef void (*CommandFunc)(uint32_t wParam, uint32_t lParam);
typedef uint32_t (*WndProcFunc)(uint32_t msg, uint32_t wParam, uint32_t lParam);
typedef int (*MouseFunc)(uint32_t keys, int x, int y);
typedef void (*ButtonClickFunc)(uint32_t id);

#define MZ_WM_COMMAND 0xFE010001u
#define WM_MOUSEMISC 0xFFF10002u
#define WM_TRACKBAR_VALUE 0xFFF10048u

typedef struct Prop { char *key; int64_t num; wchar *str; struct Prop *next; } Prop;

typedef struct Obj Obj;
struct Obj {
    const char *kind;          /* the native class, e.g. "UiButtonWrapper" */
    int id, x, y, w, h, visible, notify, disposed;
    wchar *text;
    Obj *parent, **kids;
    int nkids;
    Prop *props;               /* values kept by the plain setters */
    MouseFunc down, up, dblclk, move;
    CommandFunc command;       /* windows: MZ_WM_COMMAND */
    WndProcFunc wndproc;       /* windows: every other message */
    ButtonClickFunc buttonclick;
    wchar **items;             /* list items, menu entries, buttons */
    int *itemids, nitems;
    int itemh, scroll, sel;
    int64_t value, min, max;
    /* windows */
    int is_window, shown, modal, done, autoexit;
    uint32_t result;
    Obj *owner, *view;
    /* a window of the host program (a Windows Forms control) shown in this window */
    unsigned long hosted;
    int hx, hy, hw, hh;
};

/* objects */
Obj *obj_new(const char *kind);
Obj *obj_of(void *p);
void obj_add_child(Obj *o, Obj *c);
void obj_remove_child(Obj *o, Obj *c);
void obj_dispose(Obj *o);
/* flags as the phone's: 1 keeps the size, 2 keeps the place */
void obj_set_pos(Obj *o, int x, int y, int w, int h, uint32_t flags);
void obj_set_text(Obj *o, const wchar *s);
int obj_add_item(Obj *o, const wchar *s, int id);
void obj_remove_item(Obj *o, int i);
void obj_clear_items(Obj *o);
Prop *prop(Obj *o, const char *key, int create);
int64_t prop_get(Obj *o, const char *key, int64_t def);
void prop_set(Obj *o, const char *key, int64_t v);
void prop_set_str(Obj *o, const char *key, const wchar *s);
const wchar *prop_str(Obj *o, const char *key);

/* strings */
wchar *wdup(const wchar *s);
wchar *wfrom(const char *utf8);
size_t wlen(const wchar *s);
char *utf8(const wchar *s);          /* malloc'ed */
void lock(void);
void unlock(void);

/* output */
void say(const char *fmt, ...);
/* a function of libgdiplus, which System.Drawing draws with under Mono; NULL without it */
void *gdiplus(const char *name);

/* windows, messages and the input loop */
void win_push(Obj *w);
void win_pop(Obj *w);
Obj *win_top(void);
void post(Obj *w, uint32_t msg, uint32_t wp, uint32_t lp);
void post_all(uint32_t msg, uint32_t wp, uint32_t lp);
void run_loop(Obj *modal);
/* the answer to a box or menu on screen: 'y', 'n', 'o', 1000 + a number, or 0 at the end */
int read_answer(void);
/* runs one input line that has already arrived, without waiting */
int poll_input(void);
void close_all(void);
extern Obj *focused;
void quit_all(void);
int quitting(void);
void deliver(Obj *w, uint32_t msg, uint32_t wp, uint32_t lp);
/* what the program does while it waits for the user (its own message queue) */
void set_idle(void (*idle)(void));
/* windows of the host program placed in a window of the phone */
void host_window(Obj *w, unsigned long xid);
int host_place(unsigned long xid, int x, int y, int width, int height);

/* what the UI layer adds: how a window takes a tap, the command a tapped control sends and
 * what screen prints of a control; set by libMZFCWrapper when it loads */
typedef struct {
    int (*tap_window)(Obj *w, int x, int y);
    void (*tap_command)(Obj *w, Obj *c, int lx, int ly);
    void (*describe)(Obj *o, char *buf, size_t n);
    void (*describe_window)(Obj *w);
} UiHooks;
extern UiHooks ui;

/* the device's own values, changed by setters and by input */
typedef struct {
    int usb_status, usb_msg, ir_near, ir_msg, ir_level, ir_open;
    void *ir_hwnd;
    int8_t gx, gy, gz;
} DeviceState;
extern DeviceState device;
#endif
