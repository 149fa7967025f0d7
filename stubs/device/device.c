/* Stand-in for the phone (not part of the SDK): the state that the phone's native libraries
 * share - objects and their values, the stack of open windows, posted messages and the input
 * loop that reads the user's taps and answers from standard input. Built as libdevicecore.so,
 * which the other stand-in libraries link. It draws nothing. */
#include "device.h"
#include <pthread.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <poll.h>
#include <time.h>
#include <unistd.h>
#include <dlfcn.h>

DeviceState device = { 2, 0xC101, 0, 0xC102, 1, 0, NULL, 0, 0, 0 };

static pthread_mutex_t big;
static pthread_once_t big_once = PTHREAD_ONCE_INIT;
static void big_init(void)
{
    pthread_mutexattr_t a;
    pthread_mutexattr_init(&a);
    pthread_mutexattr_settype(&a, PTHREAD_MUTEX_RECURSIVE);
    pthread_mutex_init(&big, &a);
}
void lock(void) { pthread_once(&big_once, big_init); pthread_mutex_lock(&big); }
void unlock(void) { pthread_mutex_unlock(&big); }

/* ---- strings ---- */
size_t wlen(const wchar *s) { size_t n = 0; if (s) while (s[n]) n++; return n; }
wchar *wdup(const wchar *s)
{
    size_t n = wlen(s);
    wchar *d = malloc((n + 1) * sizeof(wchar));
    if (s) memcpy(d, s, n * sizeof(wchar));
    d[n] = 0;
    return d;
}
char *utf8(const wchar *s)
{
    size_t n = wlen(s), j = 0;
    char *d = malloc(n * 4 + 1);
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n) c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) d[j++] = c;
        else if (c < 0x800) { d[j++] = 0xC0 | c >> 6; d[j++] = 0x80 | (c & 63); }
        else if (c < 0x10000) { d[j++] = 0xE0 | c >> 12; d[j++] = 0x80 | (c >> 6 & 63); d[j++] = 0x80 | (c & 63); }
        else { d[j++] = 0xF0 | c >> 18; d[j++] = 0x80 | (c >> 12 & 63); d[j++] = 0x80 | (c >> 6 & 63); d[j++] = 0x80 | (c & 63); }
    }
    d[j] = 0;
    return d;
}
wchar *wfrom(const char *s)
{
    size_t n = s ? strlen(s) : 0, j = 0;
    wchar *d = malloc((n + 1) * 2 * sizeof(wchar));
    const unsigned char *u = (const unsigned char *)s;
    for (size_t i = 0; i < n;) {
        uint32_t c = u[i];
        int k = c < 0x80 ? 0 : c < 0xE0 ? 1 : c < 0xF0 ? 2 : 3;
        c = k == 0 ? c : k == 1 ? c & 31 : k == 2 ? c & 15 : c & 7;
        i++;
        while (k-- > 0 && i < n) c = c << 6 | (u[i++] & 63);
        if (c >= 0x10000) { c -= 0x10000; d[j++] = 0xD800 + (c >> 10); d[j++] = 0xDC00 + (c & 1023); }
        else d[j++] = c;
    }
    d[j] = 0;
    return d;
}

/* ---- output: one line for each thing the user sees ---- */
void say(const char *fmt, ...)
{
    va_list ap;
    lock();
    va_start(ap, fmt);
    vprintf(fmt, ap);
    va_end(ap);
    putchar('\n');
    fflush(stdout);
    unlock();
}

void *gdiplus(const char *name)
{
    static void *lib;
    if (!lib && !(lib = dlopen("libgdiplus.so.0", RTLD_NOW))) return NULL;
    return dlsym(lib, name);
}

/* ---- objects ---- */
#define MAX_OBJS 65536
static Obj *objs[MAX_OBJS];
static int nobjs;

Obj *obj_new(const char *kind)
{
    Obj *o = calloc(1, sizeof(Obj));
    o->kind = kind;
    o->visible = 1;
    o->sel = -1;
    o->max = 100;
    lock();
    if (nobjs < MAX_OBJS) objs[nobjs++] = o;
    unlock();
    return o;
}

/* A handle is the object's address; anything else (a zero or foreign handle) gives NULL. */
Obj *obj_of(void *p)
{
    Obj *r = NULL;
    if (!p) return NULL;
    lock();
    for (int i = nobjs - 1; i >= 0; i--) if (objs[i] == p) { r = objs[i]; break; }
    unlock();
    return r;
}

void obj_add_child(Obj *o, Obj *c)
{
    if (!o || !c) return;
    lock();
    if (c->parent) obj_remove_child(c->parent, c);
    o->kids = realloc(o->kids, (o->nkids + 1) * sizeof(Obj *));
    o->kids[o->nkids++] = c;
    c->parent = o;
    unlock();
}

void obj_remove_child(Obj *o, Obj *c)
{
    if (!o || !c) return;
    lock();
    for (int i = 0; i < o->nkids; i++)
        if (o->kids[i] == c) {
            memmove(o->kids + i, o->kids + i + 1, (o->nkids - i - 1) * sizeof(Obj *));
            o->nkids--;
            c->parent = NULL;
            break;
        }
    unlock();
}

void obj_dispose(Obj *o)
{
    if (!o) return;
    lock();
    if (o->parent) obj_remove_child(o->parent, o);
    while (o->nkids) obj_remove_child(o, o->kids[0]);
    o->disposed = 1;
    o->visible = 0;
    unlock();
}

void obj_set_pos(Obj *o, int x, int y, int w, int h, uint32_t flags)
{
    if (!(flags & 2)) { o->x = x; o->y = y; }
    if (!(flags & 1)) { o->w = w; o->h = h; }
}

void obj_set_text(Obj *o, const wchar *s)
{
    if (!o) return;
    lock();
    free(o->text);
    o->text = s ? wdup(s) : NULL;
    unlock();
}

int obj_add_item(Obj *o, const wchar *s, int id)
{
    lock();
    o->items = realloc(o->items, (o->nitems + 1) * sizeof(wchar *));
    o->itemids = realloc(o->itemids, (o->nitems + 1) * sizeof(int));
    o->items[o->nitems] = wdup(s);
    o->itemids[o->nitems] = id;
    int n = o->nitems++;
    unlock();
    return n;
}

void obj_remove_item(Obj *o, int i)
{
    lock();
    if (i >= 0 && i < o->nitems) {
        free(o->items[i]);
        memmove(o->items + i, o->items + i + 1, (o->nitems - i - 1) * sizeof(wchar *));
        memmove(o->itemids + i, o->itemids + i + 1, (o->nitems - i - 1) * sizeof(int));
        o->nitems--;
    }
    unlock();
}

void obj_clear_items(Obj *o)
{
    lock();
    while (o->nitems) obj_remove_item(o, o->nitems - 1);
    o->scroll = 0;
    unlock();
}

Prop *prop(Obj *o, const char *key, int create)
{
    Prop *p;
    for (p = o->props; p; p = p->next) if (!strcmp(p->key, key)) return p;
    if (!create) return NULL;
    p = calloc(1, sizeof(Prop));
    p->key = strdup(key);
    p->next = o->props;
    o->props = p;
    return p;
}
int64_t prop_get(Obj *o, const char *key, int64_t def)
{
    if (!o) return def;
    lock();
    Prop *p = prop(o, key, 0);
    int64_t v = p ? p->num : def;
    unlock();
    return v;
}
void prop_set(Obj *o, const char *key, int64_t v)
{
    if (!o) return;
    lock();
    prop(o, key, 1)->num = v;
    unlock();
}
void prop_set_str(Obj *o, const char *key, const wchar *s)
{
    if (!o) return;
    lock();
    Prop *p = prop(o, key, 1);
    free(p->str);
    p->str = s ? wdup(s) : NULL;
    unlock();
}
const wchar *prop_str(Obj *o, const char *key)
{
    if (!o) return NULL;
    lock();
    Prop *p = prop(o, key, 0);
    unlock();
    return p ? p->str : NULL;
}

/* ---- windows and messages ---- */
#define MAX_WINS 64
static Obj *wins[MAX_WINS];
static int nwins;
static int quit;

void win_push(Obj *w)
{
    lock();
    win_pop(w);
    if (nwins < MAX_WINS) wins[nwins++] = w;
    unlock();
}
void win_pop(Obj *w)
{
    lock();
    for (int i = 0; i < nwins; i++)
        if (wins[i] == w) { memmove(wins + i, wins + i + 1, (nwins - i - 1) * sizeof(Obj *)); nwins--; break; }
    unlock();
}
Obj *win_top(void) { return nwins ? wins[nwins - 1] : NULL; }
int quitting(void) { return quit; }
void quit_all(void) { quit = 1; }

void deliver(Obj *w, uint32_t msg, uint32_t wp, uint32_t lp)
{
    if (!w || w->disposed) return;
    if (msg == MZ_WM_COMMAND && w->command) w->command(wp, lp);
    else if (w->wndproc) w->wndproc(msg, wp, lp);
}

typedef struct { Obj *w; uint32_t msg, wp, lp; } Msg;
static Msg queue[256];
static int nqueue;

void post(Obj *w, uint32_t msg, uint32_t wp, uint32_t lp)
{
    lock();
    if (w && nqueue < 256) queue[nqueue++] = (Msg){ w, msg, wp, lp };
    unlock();
}
void post_all(uint32_t msg, uint32_t wp, uint32_t lp)
{
    lock();
    for (int i = 0; i < nwins; i++) if (wins[i]->wndproc) post(wins[i], msg, wp, lp);
    unlock();
}
static void pump(void)
{
    for (;;) {
        lock();
        if (!nqueue) { unlock(); return; }
        Msg m = queue[0];
        memmove(queue, queue + 1, --nqueue * sizeof(Msg));
        unlock();
        deliver(m.w, m.msg, m.wp, m.lp);
    }
}

/* ---- hit testing ---- */
static int is_scroll_container(Obj *o) { return !strcmp(o->kind, "UiScrollWin"); }

/* The topmost visible control under (x, y), given in the coordinates of o's parent. A control
 * is clipped to its parent unless the parent scrolls and nothing else is hit (see tap). */
static Obj *hit(Obj *o, int x, int y, int clip, int *ox, int *oy)
{
    if (!o->visible || o->disposed) return NULL;
    int inside = x >= o->x && y >= o->y && x < o->x + o->w && y < o->y + o->h;
    if (clip && !inside && !(is_scroll_container(o) && clip == 2)) return NULL;
    for (int i = o->nkids - 1; i >= 0; i--) {
        Obj *r = hit(o->kids[i], x - o->x, y - o->y + o->scroll, clip == 2 && is_scroll_container(o) ? 0 : clip, ox, oy);
        if (r) { if (r == o->kids[i]) { *ox = x - o->x + r->x; *oy = y - o->y + o->scroll + r->y; } return r; }
    }
    if (!inside) return NULL;
    *ox = x; *oy = y;
    return o;
}

/* Absolute origin of a control inside its window. */
static void origin(Obj *c, int *x, int *y)
{
    *x = 0; *y = 0;
    for (Obj *p = c; p && !p->is_window; p = p->parent) { *x += p->x; *y += p->y; if (p != c) *y -= p->scroll; }
}

Obj *focused;
UiHooks ui;
static int host_tap(Obj *w, int x, int y);

static void tap(int x, int y)
{
    Obj *w = win_top();
    if (!w) return;
    if (host_tap(w, x, y)) return;
    int took = ui.tap_window ? ui.tap_window(w, x, y) : 0;
    if (took > 0) return;
    /* a window under a menu overlay gets the taps outside the overlay */
    if (took < 0) w = w->owner;
    if (!w) return;
    int ox, oy;
    Obj *c = NULL;
    lock();
    for (int i = w->nkids - 1; i >= 0 && !c; i--) c = hit(w->kids[i], x, y, 1, &ox, &oy);
    /* nothing shown there: a scrolling panel's content below its edge, as if dragged into view */
    for (int i = w->nkids - 1; i >= 0 && !c; i--) c = hit(w->kids[i], x, y, 2, &ox, &oy);
    unlock();
    if (!c) return;
    int ax, ay;
    origin(c, &ax, &ay);
    int lx = x - ax, ly = y - ay;
    if (c->notify) {
        deliver(w, WM_MOUSEMISC, 1u << 16 | (c->id & 0xFFFF), (uint32_t)ly << 16 | (lx & 0xFFFF));
        deliver(w, WM_MOUSEMISC, 2u << 16 | (c->id & 0xFFFF), (uint32_t)ly << 16 | (lx & 0xFFFF));
    } else {
        if (c->down) c->down(0, lx, ly);
        if (c->up) c->up(0, lx, ly);
    }
    if (ui.tap_command) ui.tap_command(w, c, lx, ly);
}

/* ---- screen ---- */
static void print_obj(Obj *o, int depth)
{
    if (!o->visible || o->disposed) return;
    char *t = utf8(o->text);
    char extra[128] = "";
    if (o->nitems) snprintf(extra, sizeof extra, " items=%d", o->nitems);
    if (ui.describe) ui.describe(o, extra + strlen(extra), sizeof extra - strlen(extra));
    say("%*s%s id=%d (%d,%d %dx%d) \"%s\"%s", depth * 2, "", o->kind, o->id, o->x, o->y, o->w, o->h, t, extra);
    free(t);
    for (int i = 0; i < o->nkids; i++) print_obj(o->kids[i], depth + 1);
}
static void screen(void)
{
    Obj *w = win_top();
    if (!w) { say("screen: no window"); return; }
    lock();
    char *t = utf8(w->text);
    say("window %s \"%s\"", w->kind, t);
    free(t);
    if (ui.describe_window) ui.describe_window(w);
    for (int i = 0; i < w->nkids; i++) print_obj(w->kids[i], 1);
    unlock();
}

/* ---- input ---- */
static int eof;
static char inbuf[65536];
static size_t inlen;
/* The buffer is the main thread's, and held_input's while the program's own loop holds it. */
static pthread_mutex_t input = PTHREAD_MUTEX_INITIALIZER;
static int in_idle;                 /* the main thread's innermost wait is the program's loop */
static struct timespec idle_at;     /* since when in_idle is what it is */
static void set_in_idle(int v)
{
    in_idle = v;
    clock_gettime(CLOCK_MONOTONIC, &idle_at);
}

/* Moves the next line out of the buffer; 0 when no whole line is there. */
static int take_line(char *buf, size_t n)
{
    char *nl = memchr(inbuf, '\n', inlen);
    if (!nl && !(eof && inlen)) return 0;
    size_t len = nl ? (size_t)(nl - inbuf) : inlen;
    size_t copy = len < n - 1 ? len : n - 1;
    memcpy(buf, inbuf, copy);
    buf[copy] = 0;
    buf[strcspn(buf, "\r")] = 0;
    len += nl ? 1 : 0;
    memmove(inbuf, inbuf + len, inlen - len);
    inlen -= len;
    return 1;
}
static int fill(int wait)
{
    struct pollfd pf = { 0, POLLIN, 0 };
    if (eof || inlen == sizeof inbuf) return 0;
    if (!wait && poll(&pf, 1, 0) <= 0) return 0;
    ssize_t r = read(0, inbuf + inlen, sizeof inbuf - inlen);
    if (r <= 0) { eof = 1; return 0; }
    inlen += r;
    return 1;
}
static void (*idle)(void);
void set_idle(void (*f)(void)) { idle = f; }
static void start_held_input(void);
static void run_idle(void)
{
    static pthread_once_t once = PTHREAD_ONCE_INIT;
    pthread_once(&once, start_held_input);
    pthread_mutex_lock(&input);
    int was = in_idle;
    set_in_idle(1);
    pthread_mutex_unlock(&input);
    idle();
    pthread_mutex_lock(&input);
    set_in_idle(was);
    pthread_mutex_unlock(&input);
}

/* Waits for the next line; meanwhile the program's own message queue runs. */
static int read_line(char *buf, size_t n)
{
    int got;
    pthread_mutex_lock(&input);
    int was = in_idle;
    set_in_idle(0);
    while (!(got = take_line(buf, n)) && !eof) {
        struct pollfd pf = { 0, POLLIN, 0 };
        if (!idle || poll(&pf, 1, 50) > 0) fill(1);
        else { pthread_mutex_unlock(&input); run_idle(); pthread_mutex_lock(&input); }
    }
    set_in_idle(was);
    pthread_mutex_unlock(&input);
    return got;
}

/* ---- windows of the host program (Windows Forms under X) ---- */
typedef void *(*XOpenDisplayFn)(const char *);
static void *x11, *xtst, *dpy;
static int x11_open(void)
{
    if (dpy) return 1;
    if (!(x11 = dlopen("libX11.so.6", RTLD_NOW)) || !(xtst = dlopen("libXtst.so.6", RTLD_NOW))) return 0;
    dpy = ((XOpenDisplayFn)dlsym(x11, "XOpenDisplay"))(NULL);
    return dpy != NULL;
}

void host_window(Obj *w, unsigned long xid)
{
    if (w) w->hosted = xid;
}

/* The host's window is lifted out of its hidden parent onto the screen, where the phone's
 * window shows it. */
int host_place(unsigned long xid, int x, int y, int width, int height)
{
    Obj *w = NULL;
    lock();
    for (int i = 0; i < nobjs; i++) if (objs[i]->hosted == xid) w = objs[i];
    unlock();
    if (!w || !x11_open()) return 0;
    unsigned long root, parent, *kids = NULL;
    unsigned int n;
    int (*query)(void *, unsigned long, unsigned long *, unsigned long *, unsigned long **, unsigned int *) = dlsym(x11, "XQueryTree");
    int (*reparent)(void *, unsigned long, unsigned long, int, int) = dlsym(x11, "XReparentWindow");
    int (*raise)(void *, unsigned long) = dlsym(x11, "XMapRaised");
    int (*sync)(void *, int) = dlsym(x11, "XSync");
    if (!query(dpy, xid, &root, &parent, &kids, &n)) return 0;
    ((int (*)(void *))dlsym(x11, "XFree"))(kids);
    w->hx = x; w->hy = y; w->hw = width; w->hh = height;
    reparent(dpy, parent != root ? parent : xid, root, w->x + x, w->y + y);
    raise(dpy, parent != root ? parent : xid);
    sync(dpy, 0);
    return 1;
}

/* A click of the pointer at a point of the X screen, which the host's own loop takes. */
static void x_click(int x, int y)
{
    int (*motion)(void *, int, int, int, unsigned long) = dlsym(xtst, "XTestFakeMotionEvent");
    int (*button)(void *, unsigned int, int, unsigned long) = dlsym(xtst, "XTestFakeButtonEvent");
    int (*sync)(void *, int) = dlsym(x11, "XSync");
    motion(dpy, -1, x, y, 0);
    button(dpy, 1, 1, 0);
    button(dpy, 1, 0, 0);
    sync(dpy, 0);
}
/* A tap on a host window is a click there. */
static int host_tap(Obj *w, int x, int y)
{
    if (!w->hosted || x < w->hx || y < w->hy || x >= w->hx + w->hw || y >= w->hy + w->hh || !x11_open()) return 0;
    x_click(w->x + x, w->y + y);
    for (int i = 0; i < 10 && idle; i++) { usleep(20000); run_idle(); }
    return 1;
}

/* Once a host window is on the screen, the host's own loop may hold the program in a modal
 * dialog of its own (a Windows Forms file dialog): after half a second there, the taps that
 * arrive are clicks on the X screen, where that dialog is, and the end of input ends the
 * program. Other lines wait for the program's own input loop. */
static void *held_input(void *unused)
{
    char line[4096];
    int x, y;
    for (;;) {
        usleep(100000);
        pthread_mutex_lock(&input);
        struct timespec now;
        clock_gettime(CLOCK_MONOTONIC, &now);
        if (dpy && in_idle && (now.tv_sec - idle_at.tv_sec) * 1000 + (now.tv_nsec - idle_at.tv_nsec) / 1000000 > 500) {
            while (fill(0)) ;
            if (inlen > 4 && !memcmp(inbuf, "tap ", 4) && memchr(inbuf, '\n', inlen) && take_line(line, sizeof line)
                && sscanf(line, "tap %d %d", &x, &y) == 2)
                x_click(x, y);
            else if (eof) {
                close_all();
                _exit(0);
            }
        }
        pthread_mutex_unlock(&input);
    }
    return NULL;
}
static void start_held_input(void)
{
    pthread_t t;
    pthread_create(&t, NULL, held_input, NULL);
    pthread_detach(t);
}

/* Closes every open window, as when the program ends. */
void close_all(void)
{
    quit = 1;
    lock();
    while (nwins) {
        Obj *w = wins[nwins - 1];
        char *t = utf8(w->text);
        if (w->shown) say("window closed: %s", t);
        free(t);
        w->shown = 0;
        w->done = 1;
        nwins--;
    }
    unlock();
}
static void end_of_input(void) { close_all(); }

static int usb_status_of(const char *s)
{
    static const char *names[] = { "MassStorage", "ActiveSync", "Detached" };
    for (int i = 0; i < 3; i++) if (!strcmp(s, names[i])) return i;
    if (!strcmp(s, "Error")) return -1;
    return atoi(s);
}

/* Runs one command that is not an answer; returns 0 when the line was an answer. */
static int command(char *line)
{
    int x, y, a, b, c;
    char word[64];
    if (sscanf(line, "tap %d %d", &x, &y) == 2) tap(x, y);
    else if (!strncmp(line, "type ", 5)) {
        if (focused) {
            wchar *s = wfrom(line + 5);
            obj_set_text(focused, s);
            free(s);
        }
    } else if (sscanf(line, "usb %63s", word) == 1) {
        device.usb_status = usb_status_of(word);
        post_all(device.usb_msg, (uint32_t)device.usb_status, 0);
    } else if (sscanf(line, "ir %63s", word) == 1) {
        device.ir_near = !strcmp(word, "near");
        if (device.ir_hwnd) post(obj_of(device.ir_hwnd), device.ir_msg, device.ir_near, 0);
    } else if (sscanf(line, "gravity %d %d %d", &a, &b, &c) == 3) {
        device.gx = a; device.gy = b; device.gz = c;
    } else if (!strcmp(line, "screen")) screen();
    else return 0;
    return 1;
}

void run_loop(Obj *modal)
{
    char line[4096];
    for (;;) {
        pump();
        if (quit || (modal && modal->done)) return;
        if (!read_line(line, sizeof line)) { end_of_input(); return; }
        command(line);
    }
}

/* The answer to a message box or menu on screen; other commands in between still run. */
int read_answer(void)
{
    char line[4096];
    for (;;) {
        if (quit || !read_line(line, sizeof line)) { if (!quit) end_of_input(); return 0; }
        if (!strcmp(line, "yes")) return 'y';
        if (!strcmp(line, "no")) return 'n';
        if (!strcmp(line, "ok")) return 'o';
        if (line[0] >= '0' && line[0] <= '9') return 1000 + atoi(line);
        /* the box on screen is modal: taps and typing do not reach the windows under it */
        if (strncmp(line, "tap ", 4) && strncmp(line, "type ", 5)) command(line);
    }
}

/* Runs one command line if it has already arrived, without waiting for one. */
int poll_input(void)
{
    char line[4096];
    int got;
    pthread_mutex_lock(&input);
    while (!(got = take_line(line, sizeof line)) && fill(0)) ;
    pthread_mutex_unlock(&input);
    return got && command(line);
}
