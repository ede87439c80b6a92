/* Stand-in for the Win32 host (kernel32, user32, gdi32, Shcore) under Mono on Linux: the functions the
 * program imports, mapped here by dllmap entries in EVRALIXEE.dll.config. The kernel32 INI functions
 * read and write real INI files (UTF-8, or UTF-16LE where the file starts with that byte-order mark, as
 * Windows does; CRLF lines; names compare without case); the window functions
 * answer from the X server that Mono's Windows Forms draws on (a control's handle is its X11 client
 * window). Strings arrive as UTF-16, as Mono marshals LPWStr. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

typedef uint16_t WCHAR;
typedef int BOOL;
typedef struct { int32_t left, top, right, bottom; } RECT;
typedef struct { int32_t x, y; } POINT;

/* A NULL passed through a 32-bit integer parameter ([MarshalAs(U4)] int 0) may leave the upper half
   of the register undefined, so only the lower half counts. */
#define ISNULL(p) ((((uintptr_t)(p)) & 0xffffffffu) == 0)

/* ---------- UTF-16 <-> UTF-8 ---------- */

static char *to_utf8(const WCHAR *w)
{
    size_t n = 0, i, o = 0;
    while (w[n]) n++;
    char *s = malloc(n * 3 + 1);
    for (i = 0; i < n; i++) {
        uint32_t c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && w[i + 1] >= 0xDC00 && w[i + 1] < 0xE000) {
            c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
        }
        if (c < 0x80) s[o++] = (char)c;
        else if (c < 0x800) { s[o++] = 0xC0 | (c >> 6); s[o++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { s[o++] = 0xE0 | (c >> 12); s[o++] = 0x80 | ((c >> 6) & 0x3F); s[o++] = 0x80 | (c & 0x3F); }
        else { s[o++] = 0xF0 | (c >> 18); s[o++] = 0x80 | ((c >> 12) & 0x3F); s[o++] = 0x80 | ((c >> 6) & 0x3F); s[o++] = 0x80 | (c & 0x3F); }
    }
    s[o] = 0;
    return s;
}

/* Decodes len bytes of UTF-8 into out (room for cap units); a byte that is not valid UTF-8 stands
   for itself (Latin-1), as in files written by Windows in an ANSI code page. Returns units written. */
static size_t from_utf8(const char *s, size_t len, WCHAR *out, size_t cap)
{
    const unsigned char *u = (const unsigned char *)s;
    size_t i = 0, o = 0;
    while (i < len && o < cap) {
        uint32_t c = u[i];
        size_t step = 1;
        int k = c >= 0xF8 ? 0 : c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0, j;
        if (k && i + k < len) {
            uint32_t v = c & (0x3F >> k);
            for (j = 1; j <= k && (u[i + j] & 0xC0) == 0x80; j++)
                v = (v << 6) | (u[i + j] & 0x3F);
            if (j > k) { c = v; step = k + 1; }
        }
        if (c >= 0x10000) {
            if (o + 2 > cap) break;
            c -= 0x10000;
            out[o++] = 0xD800 + (c >> 10);
            out[o++] = 0xDC00 + (c & 0x3FF);
        } else out[o++] = (WCHAR)c;
        i += step;
    }
    return o;
}

static char *path_of(const WCHAR *w)
{
    char *p = to_utf8(w), *q;
    for (q = p; *q; q++)
        if (*q == '\\') *q = '/';
    return p;
}

/* ---------- INI files ---------- */

typedef struct { char **line; int n, cap, utf16; } Ini;

static void ini_add(Ini *ini, int at, const char *text, size_t len)
{
    if (ini->n == ini->cap) {
        ini->cap = ini->cap ? ini->cap * 2 : 32;
        ini->line = realloc(ini->line, ini->cap * sizeof(char *));
    }
    memmove(ini->line + at + 1, ini->line + at, (ini->n - at) * sizeof(char *));
    ini->line[at] = malloc(len + 1);
    memcpy(ini->line[at], text, len);
    ini->line[at][len] = 0;
    ini->n++;
}

static void ini_remove(Ini *ini, int at)
{
    free(ini->line[at]);
    memmove(ini->line + at, ini->line + at + 1, (ini->n - at - 1) * sizeof(char *));
    ini->n--;
}

static void ini_free(Ini *ini)
{
    int i;
    for (i = 0; i < ini->n; i++) free(ini->line[i]);
    free(ini->line);
}

/* Returns 0 when the file can't be read (an absent file reads as empty). */
static int ini_load(const char *path, Ini *ini)
{
    memset(ini, 0, sizeof *ini);
    FILE *f = fopen(path, "rb");
    if (!f) return 0;
    fseek(f, 0, SEEK_END);
    long size = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *buf = malloc(size + 1);
    size = (long)fread(buf, 1, size, f);
    fclose(f);
    char *p = buf, *end = buf + size;
    if (size >= 3 && memcmp(p, "\xEF\xBB\xBF", 3) == 0) p += 3;
    else if (size >= 2 && memcmp(p, "\xFF\xFE", 2) == 0) {
        /* UTF-16LE: decoded to UTF-8 lines here, written back as UTF-16LE by ini_save */
        size_t n = (size - 2) / 2, i;
        WCHAR *w = malloc((n + 1) * sizeof(WCHAR));
        for (i = 0; i < n; i++)
            w[i] = (WCHAR)((unsigned char)buf[2 + 2 * i] | ((unsigned char)buf[3 + 2 * i] << 8));
        w[n] = 0;
        free(buf);
        buf = p = to_utf8(w);
        end = buf + strlen(buf);
        free(w);
        ini->utf16 = 1;
    }
    while (p < end) {
        char *nl = memchr(p, '\n', end - p), *e = nl ? nl : end;
        size_t len = e - p;
        if (len && p[len - 1] == '\r') len--;
        ini_add(ini, ini->n, p, len);
        p = nl ? nl + 1 : end;
    }
    free(buf);
    return 1;
}

static BOOL ini_save(const char *path, Ini *ini)
{
    FILE *f = fopen(path, "wb");
    int i;
    if (!f) return 0;
    if (ini->utf16) {
        fwrite("\xFF\xFE", 1, 2, f);
        for (i = 0; i < ini->n; i++) {
            size_t len = strlen(ini->line[i]), n, j;
            WCHAR *w = malloc((len + 2) * sizeof(WCHAR));
            n = from_utf8(ini->line[i], len, w, len);
            w[n++] = '\r';
            w[n++] = '\n';
            for (j = 0; j < n; j++) {
                fputc(w[j] & 0xFF, f);
                fputc(w[j] >> 8, f);
            }
            free(w);
        }
    } else
        for (i = 0; i < ini->n; i++)
            fprintf(f, "%s\r\n", ini->line[i]);
    return fclose(f) == 0;
}

static const char *skip_ws(const char *s)
{
    while (*s == ' ' || *s == '\t') s++;
    return s;
}

static size_t trimmed_len(const char *s, size_t len)
{
    while (len && (s[len - 1] == ' ' || s[len - 1] == '\t')) len--;
    return len;
}

/* "[name]" lines: sets name and its length. */
static int is_section(const char *line, const char **name, size_t *len)
{
    const char *s = skip_ws(line), *e;
    if (*s != '[' || !(e = strchr(s, ']'))) return 0;
    s = skip_ws(s + 1);
    *name = s;
    *len = trimmed_len(s, e - s);
    return 1;
}

static int same(const char *a, size_t alen, const char *b)
{
    return strlen(b) == alen && strncasecmp(a, b, alen) == 0;
}

/* "key=value" lines: sets the key and the value (the value's blanks trimmed). */
static int is_entry(const char *line, const char **key, size_t *klen, const char **val, size_t *vlen)
{
    const char *s = skip_ws(line), *eq = strchr(s, '=');
    if (!eq || *s == '[') return 0;
    *key = s;
    *klen = trimmed_len(s, eq - s);
    *val = skip_ws(eq + 1);
    *vlen = trimmed_len(*val, strlen(*val));
    return 1;
}

static int find_section(Ini *ini, const char *section)
{
    const char *name;
    size_t len;
    int i;
    for (i = 0; i < ini->n; i++)
        if (is_section(ini->line[i], &name, &len) && same(name, len, section)) return i;
    return -1;
}

static int section_end(Ini *ini, int header)
{
    const char *name;
    size_t len;
    int i;
    for (i = header + 1; i < ini->n; i++)
        if (is_section(ini->line[i], &name, &len)) break;
    return i;
}

static int find_key(Ini *ini, int header, const char *key, const char **val, size_t *vlen)
{
    const char *k;
    size_t klen;
    int i, end = section_end(ini, header);
    for (i = header + 1; i < end; i++)
        if (is_entry(ini->line[i], &k, &klen, val, vlen) && same(k, klen, key)) return i;
    return -1;
}

/* Copies one string into buf (size units), truncating; returns the units copied, NUL left out. */
static int put_string(const char *s, size_t len, WCHAR *buf, int size)
{
    if (size <= 0) return 0;
    size_t n = from_utf8(s, len, buf, size - 1);
    buf[n] = 0;
    return (int)n;
}

/* A list of NUL-terminated strings closed by one more NUL, as the Win32 calls return them. When it
   does not fit, the last string is cut and the result is size - 2. */
typedef struct { WCHAR *buf; int size, used, full; } MultiString;

static void multi_add(MultiString *m, const char *s, size_t len)
{
    if (m->full) return;
    WCHAR *units = malloc((len + 1) * sizeof(WCHAR));
    int n = (int)from_utf8(s, len, units, len), room = m->size - 2 - m->used;
    if (n > room) {
        n = room > 0 ? room : 0;
        m->full = 1;
    }
    memcpy(m->buf + m->used, units, n * sizeof(WCHAR));
    m->used += n;
    free(units);
    if (!m->full) m->buf[m->used++] = 0;
}

static int multi_end(MultiString *m)
{
    if (m->size <= 0) return 0;
    if (m->full) {
        if (m->size >= 2) m->buf[m->size - 2] = 0;
        m->buf[m->size - 1] = 0;
        return m->size >= 2 ? m->size - 2 : 0;
    }
    m->buf[m->used] = 0;
    if (m->used == 0 && m->size > 1) m->buf[1] = 0;
    return m->used;
}

/* The value of key in section (quotes around it dropped), or NULL when absent. */
static char *ini_value(const WCHAR *file, const WCHAR *app, const WCHAR *key)
{
    char *path = path_of(file), *section = to_utf8(app), *k = to_utf8(key), *result = NULL;
    const char *val;
    size_t vlen;
    int header;
    Ini ini;
    ini_load(path, &ini);
    if ((header = find_section(&ini, section)) >= 0 && find_key(&ini, header, k, &val, &vlen) >= 0) {
        if (vlen >= 2 && (val[0] == '"' || val[0] == '\'') && val[vlen - 1] == val[0]) {
            val++;
            vlen -= 2;
        }
        result = strndup(val, vlen);
    }
    ini_free(&ini);
    free(path);
    free(section);
    free(k);
    return result;
}

int GetPrivateProfileStringW(const WCHAR *app, const WCHAR *key, const WCHAR *def, WCHAR *buf, int size,
                             const WCHAR *file)
{
    const char *name, *val;
    size_t len, vlen;
    int i, result, header;
    if (app && key) {
        char *v = ini_value(file, app, key), *d = v ? v : def ? to_utf8(def) : strdup("");
        /* a default loses its trailing blanks */
        result = put_string(d, v ? strlen(d) : trimmed_len(d, strlen(d)), buf, size);
        free(d);
        return result;
    }
    /* no section: the section names; no key: the keys of the section */
    char *path = path_of(file), *section = app ? to_utf8(app) : NULL;
    MultiString m = { buf, size, 0, 0 };
    Ini ini;
    ini_load(path, &ini);
    if (!section) {
        for (i = 0; i < ini.n; i++)
            if (is_section(ini.line[i], &name, &len)) multi_add(&m, name, len);
    } else if ((header = find_section(&ini, section)) >= 0) {
        int end = section_end(&ini, header);
        for (i = header + 1; i < end; i++)
            if (is_entry(ini.line[i], &name, &len, &val, &vlen)) multi_add(&m, name, len);
    }
    ini_free(&ini);
    free(path);
    free(section);
    return multi_end(&m);
}

int GetPrivateProfileSectionW(const WCHAR *app, WCHAR *buf, int size, const WCHAR *file)
{
    char *path = path_of(file), *section = to_utf8(app);
    MultiString m = { buf, size, 0, 0 };
    int i, header;
    Ini ini;
    ini_load(path, &ini);
    if ((header = find_section(&ini, section)) >= 0) {
        int end = section_end(&ini, header);
        for (i = header + 1; i < end; i++) {
            const char *s = skip_ws(ini.line[i]);
            size_t len = trimmed_len(s, strlen(s));
            if (len && *s != ';') multi_add(&m, s, len);
        }
    }
    ini_free(&ini);
    free(path);
    free(section);
    return multi_end(&m);
}

/* Leading decimal digits (or 0x and hex digits), signed; an absent key gives the default. */
unsigned int GetPrivateProfileIntW(const WCHAR *app, const WCHAR *key, int def, const WCHAR *file)
{
    char *v = ini_value(file, app, key);
    if (!v) return (unsigned int)def;
    const char *s = skip_ws(v);
    int neg = *s == '-';
    if (*s == '-' || *s == '+') s++;
    long n = (s[0] == '0' && (s[1] == 'x' || s[1] == 'X')) ? strtol(s + 2, NULL, 16) : strtol(s, NULL, 10);
    free(v);
    return (unsigned int)(neg ? -n : n);
}

BOOL WritePrivateProfileStringW(const WCHAR *app, const WCHAR *key, const WCHAR *str, const WCHAR *file)
{
    if (ISNULL(app)) return 1; /* flushes the (absent) cache */
    char *path = path_of(file), *section = to_utf8(app);
    char *k = ISNULL(key) ? NULL : to_utf8(key), *v = ISNULL(str) ? NULL : to_utf8(str);
    const char *val;
    size_t vlen;
    int header, line, ok = 1, changed = 0;
    Ini ini;
    ini_load(path, &ini);
    header = find_section(&ini, section);
    if (!k) {
        if (header >= 0) {
            int end = section_end(&ini, header);
            while (end-- > header) ini_remove(&ini, header);
            changed = 1;
        }
    } else if (!v) {
        if (header >= 0 && (line = find_key(&ini, header, k, &val, &vlen)) >= 0) {
            ini_remove(&ini, line);
            changed = 1;
        }
    } else {
        size_t len = strlen(k) + strlen(v) + 2;
        char *entry = malloc(len);
        snprintf(entry, len, "%s=%s", k, v);
        if (header < 0) {
            size_t hlen = strlen(section) + 3;
            char *h = malloc(hlen);
            snprintf(h, hlen, "[%s]", section);
            if (ini.n && *skip_ws(ini.line[ini.n - 1])) ini_add(&ini, ini.n, "", 0);
            ini_add(&ini, ini.n, h, strlen(h));
            ini_add(&ini, ini.n, entry, strlen(entry));
            free(h);
        } else if ((line = find_key(&ini, header, k, &val, &vlen)) >= 0) {
            free(ini.line[line]);
            ini.line[line] = strdup(entry);
        } else {
            int at = section_end(&ini, header);
            while (at - 1 > header && !*skip_ws(ini.line[at - 1])) at--;
            ini_add(&ini, at, entry, strlen(entry));
        }
        free(entry);
        changed = 1;
    }
    if (changed) ok = ini_save(path, &ini);
    ini_free(&ini);
    free(path);
    free(section);
    free(k);
    free(v);
    return ok;
}

/* ---------- windows (X11) ---------- */

static Display *display(void)
{
    static Display *dpy;
    if (!dpy) dpy = XOpenDisplay(NULL);
    return dpy;
}

BOOL SetProcessDPIAware(void) { return 1; }

void *MonitorFromPoint(POINT pt, uint32_t flags) { return (void *)1; }

/* One screen at the X server's usual 96 dots per inch. */
long GetDpiForMonitor(void *monitor, int type, uint32_t *dpiX, uint32_t *dpiY)
{
    *dpiX = *dpiY = 96;
    return 0;
}

int GetDeviceCaps(void *hdc, int index)
{
    Display *dpy = display();
    switch (index) {
    case 8: case 118: return dpy ? DisplayWidth(dpy, DefaultScreen(dpy)) : 0;    /* HORZRES, DESKTOPHORZRES */
    case 10: case 117: return dpy ? DisplayHeight(dpy, DefaultScreen(dpy)) : 0;  /* VERTRES, DESKTOPVERTRES */
    case 88: case 90: return 96;                                                 /* LOGPIXELSX, LOGPIXELSY */
    }
    return 0;
}

typedef BOOL (*EnumProc)(void *hwnd, void *lparam);

/* Each control is an X window holding its client window, whose id is the control's handle; the
   controls inside are children of that client window. Top of the stacking order comes first. */
static int enum_children(Display *dpy, Window client, EnumProc proc, void *lparam)
{
    Window root, parent, *whole = NULL, *inner;
    unsigned int n, m, i, j;
    int go = 1;
    if (!XQueryTree(dpy, client, &root, &parent, &whole, &n)) return 1;
    for (i = n; go && i-- > 0;) {
        if (!XQueryTree(dpy, whole[i], &root, &parent, &inner, &m)) continue;
        for (j = m; go && j-- > 0;) {
            go = proc((void *)inner[j], lparam) != 0;
            if (go) go = enum_children(dpy, inner[j], proc, lparam);
        }
        if (inner) XFree(inner);
    }
    if (whole) XFree(whole);
    return go;
}

BOOL EnumChildWindows(void *hwnd, EnumProc proc, void *lparam)
{
    Display *dpy = display();
    if (!dpy) return 0;
    XSync(dpy, False);
    enum_children(dpy, (Window)hwnd, proc, lparam);
    return 1;
}

static Window top_level(Display *dpy, Window w)
{
    Window root, parent, *children;
    unsigned int n;
    while (XQueryTree(dpy, w, &root, &parent, &children, &n)) {
        if (children) XFree(children);
        if (parent == root || parent == 0) break;
        w = parent;
    }
    return w;
}

int SetForegroundWindow(void *hwnd)
{
    Display *dpy = display();
    if (!dpy) return 0;
    XRaiseWindow(dpy, top_level(dpy, (Window)hwnd));
    XFlush(dpy);
    return 1;
}

void *ShowWindow(void *hwnd, int cmd)
{
    Display *dpy = display();
    XWindowAttributes a;
    if (!dpy || !XGetWindowAttributes(dpy, (Window)hwnd, &a)) return 0;
    if (cmd == 0) XUnmapWindow(dpy, (Window)hwnd); /* SW_HIDE */
    else XMapWindow(dpy, (Window)hwnd);
    XFlush(dpy);
    return (void *)(intptr_t)(a.map_state != IsUnmapped);
}

void *GetWindowRect(void *hwnd, RECT *rect)
{
    Display *dpy = display();
    XWindowAttributes a;
    Window child;
    int x, y;
    if (!dpy || !XGetWindowAttributes(dpy, (Window)hwnd, &a)) return 0;
    XTranslateCoordinates(dpy, (Window)hwnd, a.root, 0, 0, &x, &y, &child);
    rect->left = x;
    rect->top = y;
    rect->right = x + a.width;
    rect->bottom = y + a.height;
    return (void *)1;
}

/* Under Mono an HDC from Graphics.GetHdc is the libgdiplus Graphics itself, which refuses to draw
   until the HDC is released; it is taken again after drawing, for the caller's ReleaseHdc. */
extern int GdipCreateBitmapFromScan0(int w, int h, int stride, int format, void *scan0, void **bitmap);
extern int GdipDrawImageI(void *graphics, void *image, int x, int y);
extern int GdipDisposeImage(void *image);
extern int GdipReleaseDC(void *graphics, void *hdc);
extern int GdipGetDC(void *graphics, void **hdc);
#define PixelFormat32bppRGB 0x22009

static int ignore_error(Display *dpy, XErrorEvent *e) { return 0; }

/* Copies what the window shows into the device context. */
BOOL PrintWindow(void *hwnd, void *hdc, unsigned int flags)
{
    Display *dpy = display();
    XWindowAttributes a;
    XImage *img;
    void *bmp = NULL;
    int x, y, ok = 0;
    if (!dpy || !XGetWindowAttributes(dpy, (Window)hwnd, &a) || a.map_state != IsViewable) return 0;
    XSync(dpy, False);
    int (*old)(Display *, XErrorEvent *) = XSetErrorHandler(ignore_error);
    img = XGetImage(dpy, (Window)hwnd, 0, 0, a.width, a.height, AllPlanes, ZPixmap);
    XSync(dpy, False);
    XSetErrorHandler(old);
    if (!img) return 0;
    uint32_t *px = malloc((size_t)a.width * a.height * 4);
    for (y = 0; y < a.height; y++)
        for (x = 0; x < a.width; x++)
            px[(size_t)y * a.width + x] = (uint32_t)XGetPixel(img, x, y) | 0xFF000000u;
    XDestroyImage(img);
    if (GdipCreateBitmapFromScan0(a.width, a.height, a.width * 4, PixelFormat32bppRGB, px, &bmp) == 0) {
        void *again;
        GdipReleaseDC(hdc, hdc);
        ok = GdipDrawImageI(hdc, bmp, 0, 0) == 0;
        GdipGetDC(hdc, &again);
        GdipDisposeImage(bmp);
    }
    free(px);
    return ok;
}

/* Under Mono a metafile handle is the libgdiplus metafile, which the managed Metafile still owns and
   which libgdiplus cannot write as EMF: no file is written, and nothing is freed here. */
void *CopyEnhMetaFileW(void *hemf, const WCHAR *file) { return NULL; }
void *CopyEnhMetaFile(void *hemf, const WCHAR *file) { return NULL; }
BOOL DeleteEnhMetaFile(void *hemf) { return 1; }

/* Window messages go to Mono's own controls, which no native call reaches: nothing is done. */
intptr_t SendMessage(void *hwnd, unsigned int msg, uintptr_t wparam, intptr_t lparam) { return 0; }
intptr_t SendMessageW(void *hwnd, unsigned int msg, uintptr_t wparam, intptr_t lparam) { return 0; }
