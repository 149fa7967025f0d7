/* Stand-in for the phone's operating system, coredll.dll (not part of the SDK): window calls on
 * the stand-in's windows, posted messages, the clock and timers. There is no screen to draw
 * on, so no device context is given out. A device context that the program takes from a
 * System.Drawing Graphics (under Mono, the GDI+ graphics itself) gets gradient fills drawn for
 * real through libgdiplus; blits draw nothing.
 * libCoredll.so is the same library under the other spelling. */
#include "device.h"
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))

EXPORT void *GetDC(void *hWnd) { return NULL; }
EXPORT void *GetWindowDC(void *hWnd) { return NULL; }
EXPORT int32_t ReleaseDC(void *hWnd, void *hdc) { return hdc != NULL; }
EXPORT void *CreateCompatibleDC(void *hdc) { return NULL; }
EXPORT int32_t DeleteObject(void *h) { return h != NULL; }
/* 96 pixels an inch, 16 bits a pixel, a 480 x 720 screen */
EXPORT int32_t GetDeviceCaps(void *hdc, int index)
{
    switch (index) {
    case 0x58: case 0x5a: return 96;
    case 8: return 480;
    case 10: return 720;
    case 12: return 16;
    default: return 0;
    }
}
EXPORT uint32_t SetBkColor(void *hdc, int color) { return hdc ? 0 : 0xFFFFFFFFu; }
EXPORT int32_t SetBkMode(void *hdc, int mode) { return hdc ? 1 : 0; }
EXPORT int32_t AlphaBlend(void *d, int x, int y, int w, int h, void *s, int sx, int sy, int sw, int sh, uint32_t blend) { return d && s; }
EXPORT int32_t BitBlt(void *d, int x, int y, int w, int h, void *s, int sx, int sy, uint32_t rop) { return d && s; }
typedef struct { int32_t x, y; uint16_t red, green, blue, alpha; } TriVertex;
typedef struct { uint32_t upper_left, lower_right; } GradientRect;
typedef struct { int x, y; } PointI;
/* Rectangles only (mode 0 across, 1 down); each colour channel's high byte is the colour. */
EXPORT int32_t GradientFill(void *hdc, TriVertex *v, uint32_t nv, GradientRect *m, uint32_t nm, uint32_t mode)
{
    int (*line_brush)(PointI *, PointI *, uint32_t, uint32_t, int, void **);
    int (*fill)(void *, void *, int, int, int, int);
    int (*free_brush)(void *);
    /* the graphics is held by the caller for as long as it holds the device context */
    int (*release_dc)(void *, void *), (*get_dc)(void *, void **);
    if (!hdc || nv < 2 || nm < 1 || mode > 1) return 0;
    line_brush = gdiplus("GdipCreateLineBrushI");
    fill = gdiplus("GdipFillRectangleI");
    free_brush = gdiplus("GdipDeleteBrush");
    release_dc = gdiplus("GdipReleaseDC");
    get_dc = gdiplus("GdipGetDC");
    if (!line_brush || !fill || !free_brush || !release_dc || !get_dc) return 0;
    if (release_dc(hdc, hdc)) return 0;
    int ok = 1;
    for (uint32_t i = 0; i < nm; i++) {
        if (m[i].upper_left >= nv || m[i].lower_right >= nv) { ok = 0; break; }
        TriVertex *a = &v[m[i].upper_left], *b = &v[m[i].lower_right];
        PointI p1 = { a->x, a->y }, p2 = { mode ? a->x : b->x, mode ? b->y : a->y };
        uint32_t c1 = 0xFF000000u | (a->red >> 8) << 16 | (a->green >> 8) << 8 | a->blue >> 8;
        uint32_t c2 = 0xFF000000u | (b->red >> 8) << 16 | (b->green >> 8) << 8 | b->blue >> 8;
        void *brush = NULL;
        if (line_brush(&p1, &p2, c1, c2, 0, &brush) || !brush) { ok = 0; break; }
        ok = !fill(hdc, brush, a->x, a->y, b->x - a->x, b->y - a->y);
        free_brush(brush);
        if (!ok) break;
    }
    void *again;
    get_dc(hdc, &again);
    return ok;
}
EXPORT int32_t SetBitmapBits(void *bmp, uint32_t n, void *bits) { return bmp ? (int32_t)n : 0; }

EXPORT void QueryPerformanceFrequency(int64_t *f) { *f = 1000000000; }
EXPORT void QueryPerformanceCounter(int64_t *c)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    *c = (int64_t)t.tv_sec * 1000000000 + t.tv_nsec;
}

typedef struct { uint16_t year, month, dow, day, hour, minute, second, ms; } SystemTime;
/* The phone's clock: only a valid date is taken. */
EXPORT int32_t SetSystemTime(SystemTime *t)
{
    if (t->month < 1 || t->month > 12 || t->day < 1 || t->day > 31 || t->hour > 23 || t->minute > 59 || t->second > 59) return 0;
    say("clock set: %04u-%02u-%02u %02u:%02u:%02u", t->year, t->month, t->day, t->hour, t->minute, t->second);
    return 1;
}

EXPORT int32_t GetCurrentThreadId(void) { return (int32_t)(intptr_t)pthread_self(); }
EXPORT int32_t GetWindowThreadProcessId(void *hWnd, uint32_t *pid) { *pid = getpid(); return obj_of(hWnd) ? 1 : 0; }

/* Timers tick on a thread of their own until killed. */
typedef void (*TimerProc)(void *hWnd, uint32_t msg, uint32_t id, uint32_t time);
typedef struct { void *hWnd; uint32_t id, ms; TimerProc proc; int live; } Timer;
static Timer timers[64];
static void *tick(void *arg)
{
    Timer *t = arg;
    while (t->live) {
        usleep(t->ms * 1000);
        if (t->live && t->proc) t->proc(t->hWnd, 0x0113, t->id, (uint32_t)time(NULL));
    }
    return NULL;
}
EXPORT uint32_t SetTimer(void *hWnd, uint32_t id, uint32_t ms, TimerProc proc)
{
    for (int i = 0; i < 64; i++)
        if (!timers[i].live) {
            pthread_t th;
            timers[i] = (Timer){ hWnd, id ? id : (uint32_t)i + 1, ms ? ms : 1, proc, 1 };
            pthread_create(&th, NULL, tick, &timers[i]);
            pthread_detach(th);
            return timers[i].id;
        }
    return 0;
}
EXPORT int32_t KillTimer(void *hWnd, uint32_t id)
{
    for (int i = 0; i < 64; i++)
        if (timers[i].live && timers[i].hWnd == hWnd && timers[i].id == id) { timers[i].live = 0; return 1; }
    return 0;
}

/* ---- windows ---- */
EXPORT int32_t PostQuitMessage(int code) { close_all(); return 1; }
EXPORT int32_t PostMessage(void *hWnd, uint32_t msg, uint32_t wp, uint32_t lp)
{
    Obj *w = obj_of(hWnd);
    if (!w) return 0;
    post(w, msg, wp, lp);
    return 1;
}
EXPORT int32_t SendMessage(void *hWnd, uint32_t msg, uint32_t wp, uint32_t lp)
{
    Obj *w = obj_of(hWnd);
    if (!w) return 0;
    deliver(w, msg, wp, lp);
    return 1;
}
EXPORT int32_t ShowWindow(void *hWnd, int cmd)
{
    Obj *w = obj_of(hWnd);
    if (!w) return 0;
    int was = w->visible;
    w->visible = cmd != 0;
    return was;
}
EXPORT int32_t SetForegroundWindow(void *hWnd)
{
    Obj *w = obj_of(hWnd);
    if (!w || !w->shown) return 0;
    win_push(w);
    return 1;
}
EXPORT void *SetActiveWindow(void *hWnd)
{
    Obj *old = win_top();
    return SetForegroundWindow(hWnd) ? old : NULL;
}
/* A window of the host program (a Windows Forms control, under X) can be given one of the
 * stand-in's windows as parent: it is then shown at its place in that window. */
EXPORT int32_t SetWindowPos(void *hWnd, void *after, int x, int y, int w, int h, uint32_t flags)
{
    Obj *o = obj_of(hWnd);
    if (!o) return host_place((unsigned long)hWnd, x, y, w, h);
    obj_set_pos(o, x, y, w, h, flags);
    return 1;
}
EXPORT void *SetParent(void *child, void *parent)
{
    Obj *c = obj_of(child), *p = obj_of(parent);
    void *old = c ? c->parent : NULL;
    if (c && p) obj_add_child(p, c);
    else if (!c && p) host_window(p, (unsigned long)child);
    return old;
}
