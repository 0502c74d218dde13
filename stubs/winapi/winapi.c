/* Stand-in for the user32/kernel32 calls the program makes, done on the X display (Xlib, XTest,
 * XInput2) and on real INI files. Mono maps user32.dll, User32 and kernel32.dll here by dllmap. */
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <X11/Xutil.h>
#include <X11/keysym.h>
#include <X11/extensions/XTest.h>
#include <X11/extensions/XInput2.h>
#include <pthread.h>
#include <poll.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

#define API __attribute__((visibility("default")))

static pthread_key_t dkey;
static pthread_once_t donce = PTHREAD_ONCE_INIT;
static pthread_mutex_t gmu = PTHREAD_MUTEX_INITIALIZER;
static Display *mine[64];
static XErrorHandler prev_handler;
static int x_error;

static int on_error(Display *d, XErrorEvent *e)
{
	for (int i = 0; i < 64; i++)
		if (mine[i] == d) { x_error = e->error_code; return 0; }
	return prev_handler ? prev_handler(d, e) : 0;
}

/* Keeps our handler first (Mono installs its own later) and passes foreign errors on. */
static void guard(void)
{
	XErrorHandler h = XSetErrorHandler(on_error);
	if (h != on_error) prev_handler = h;
}

static void close_dpy(void *d)
{
	pthread_mutex_lock(&gmu);
	for (int i = 0; i < 64; i++) if (mine[i] == d) mine[i] = NULL;
	pthread_mutex_unlock(&gmu);
	XCloseDisplay(d);
}

static void init_key(void) { XInitThreads(); pthread_key_create(&dkey, close_dpy); }

static Display *open_mine(void)
{
	Display *d = XOpenDisplay(NULL);
	if (!d) return NULL;
	pthread_mutex_lock(&gmu);
	for (int i = 0; i < 64; i++) if (!mine[i]) { mine[i] = d; break; }
	pthread_mutex_unlock(&gmu);
	return d;
}

/* One connection per calling thread, closed when the thread ends. */
static Display *dpy(void)
{
	pthread_once(&donce, init_key);
	Display *d = pthread_getspecific(dkey);
	if (!d && (d = open_mine())) pthread_setspecific(dkey, d);
	guard();
	return d;
}

/* ---------- keyboard ---------- */
static const unsigned short vkmap[][2] = {
	{0x08, XK_BackSpace}, {0x09, XK_Tab}, {0x0D, XK_Return}, {0x10, XK_Shift_L}, {0x11, XK_Control_L},
	{0x12, XK_Alt_L}, {0x13, XK_Pause}, {0x14, XK_Caps_Lock}, {0x1B, XK_Escape}, {0x20, XK_space},
	{0x21, XK_Prior}, {0x22, XK_Next}, {0x23, XK_End}, {0x24, XK_Home}, {0x25, XK_Left}, {0x26, XK_Up},
	{0x27, XK_Right}, {0x28, XK_Down}, {0x2C, XK_Print}, {0x2D, XK_Insert}, {0x2E, XK_Delete},
	{0x5B, XK_Super_L}, {0x5C, XK_Super_R}, {0x5D, XK_Menu}, {0x6A, XK_KP_Multiply}, {0x6B, XK_KP_Add},
	{0x6D, XK_KP_Subtract}, {0x6E, XK_KP_Decimal}, {0x6F, XK_KP_Divide}, {0x90, XK_Num_Lock},
	{0x91, XK_Scroll_Lock}, {0xA0, XK_Shift_L}, {0xA1, XK_Shift_R}, {0xA2, XK_Control_L},
	{0xA3, XK_Control_R}, {0xA4, XK_Alt_L}, {0xA5, XK_Alt_R}, {0xBA, XK_semicolon}, {0xBB, XK_equal},
	{0xBC, XK_comma}, {0xBD, XK_minus}, {0xBE, XK_period}, {0xBF, XK_slash}, {0xC0, XK_grave},
	{0xDB, XK_bracketleft}, {0xDC, XK_backslash}, {0xDD, XK_bracketright}, {0xDE, XK_apostrophe},
	{0xE2, XK_backslash},
};

static KeySym vk_sym(unsigned vk)
{
	if (vk >= 0x30 && vk <= 0x39) return XK_0 + vk - 0x30;
	if (vk >= 0x41 && vk <= 0x5A) return XK_a + vk - 0x41;
	if (vk >= 0x60 && vk <= 0x69) return XK_KP_0 + vk - 0x60;
	if (vk >= 0x70 && vk <= 0x87) return XK_F1 + vk - 0x70;
	for (size_t i = 0; i < sizeof vkmap / sizeof *vkmap; i++)
		if (vkmap[i][0] == vk) return vkmap[i][1];
	return NoSymbol;
}

static KeySym spare_sym[16];
static KeyCode spare_kc[16];

/* Keycode whose unshifted symbol is sym; a free keycode is bound to sym when there is none. */
static KeyCode sym_kc(Display *d, KeySym sym)
{
	KeyCode kc = XKeysymToKeycode(d, sym);
	int n, lo, hi;
	if (kc) {
		KeySym *m = XGetKeyboardMapping(d, kc, 1, &n);
		int ok = m && (m[0] == sym || (n > 1 && m[1] == sym && IsKeypadKey(sym)));
		if (m) XFree(m);
		if (ok) return kc;
	}
	pthread_mutex_lock(&gmu);
	for (int i = 0; i < 16; i++) if (spare_sym[i] == sym) { kc = spare_kc[i]; goto out; }
	XDisplayKeycodes(d, &lo, &hi);
	KeySym *m = XGetKeyboardMapping(d, lo, hi - lo + 1, &n);
	for (int c = hi; c > lo && m; c--) {
		int used = 0;
		for (int j = 0; j < n; j++) used |= m[(c - lo) * n + j] != NoSymbol;
		for (int i = 0; i < 16; i++) used |= spare_kc[i] == c;
		if (used) continue;
		KeySym two[2] = {sym, sym};
		XChangeKeyboardMapping(d, c, 2, two, 1);
		XSync(d, False);
		for (int i = 0; i < 16; i++) if (!spare_sym[i]) { spare_sym[i] = sym; spare_kc[i] = c; break; }
		kc = c;
		break;
	}
	if (m) XFree(m);
out:
	pthread_mutex_unlock(&gmu);
	return kc;
}

API void keybd_event(unsigned char vk, unsigned char scan, unsigned flags, unsigned extra)
{
	Display *d = dpy();
	KeySym s = vk_sym(vk);
	KeyCode kc;
	Window w;
	int i;
	unsigned m = Mod2Mask;
	if (!d || s == NoSymbol || !(kc = sym_kc(d, s))) return;
	/* Keypad digits need Num Lock in X; Windows types them either way. */
	if (s >= XK_KP_0 && s <= XK_KP_9 && !(flags & 2))
		XQueryPointer(d, DefaultRootWindow(d), &w, &w, &i, &i, &i, &i, &m);
	KeyCode nl = m & Mod2Mask ? 0 : XKeysymToKeycode(d, XK_Num_Lock);
	if (nl) { XTestFakeKeyEvent(d, nl, True, 0); XTestFakeKeyEvent(d, nl, False, 0); }
	XTestFakeKeyEvent(d, kc, !(flags & 2), 0);
	if (nl) { XTestFakeKeyEvent(d, nl, True, 0); XTestFakeKeyEvent(d, nl, False, 0); }
	XSync(d, False);
}

/* ---------- mouse and screen ---------- */
API int GetSystemMetrics(int i)
{
	Display *d = dpy();
	if (!d) return 0;
	return i == 0 ? DisplayWidth(d, DefaultScreen(d)) : i == 1 ? DisplayHeight(d, DefaultScreen(d)) : 0;
}

API int SetCursorPos(int x, int y)
{
	Display *d = dpy();
	if (!d) return 0;
	XTestFakeMotionEvent(d, DefaultScreen(d), x, y, 0);
	XSync(d, False);
	return 1;
}

API void mouse_event(int flags, int dx, int dy, int data, int extra)
{
	Display *d = dpy();
	if (!d) return;
	if (flags & 1) {
		if (flags & 0x8000) {
			long w = DisplayWidth(d, DefaultScreen(d)), h = DisplayHeight(d, DefaultScreen(d));
			XTestFakeMotionEvent(d, DefaultScreen(d), (dx * w + 32767) / 65535, (dy * h + 32767) / 65535, 0);
		} else
			XTestFakeRelativeMotionEvent(d, dx, dy, 0);
	}
	static const int bits[][2] = {{2, 1}, {4, 1}, {8, 3}, {16, 3}, {0x20, 2}, {0x40, 2}};
	for (int i = 0; i < 6; i++)
		if (flags & bits[i][0]) XTestFakeButtonEvent(d, bits[i][1], !(i & 1), 0);
	XSync(d, False);
}

/* ---------- windows ---------- */
/* Children of w, topmost first (Windows Z-order). */
static int kids(Display *d, Window w, Window **out)
{
	Window r, p, *c = NULL;
	unsigned n = 0;
	*out = NULL;
	if (!XQueryTree(d, w, &r, &p, &c, &n)) return 0;
	for (unsigned i = 0; i < n / 2; i++) { Window t = c[i]; c[i] = c[n - 1 - i]; c[n - 1 - i] = t; }
	*out = c;
	return n;
}

/* The child of the root that holds w. */
static Window top_of(Display *d, Window w)
{
	Window r, p, *c;
	unsigned n;
	while (w && XQueryTree(d, w, &r, &p, &c, &n)) {
		if (c) XFree(c);
		if (p == r || !p) return w;
		w = p;
	}
	return w;
}

/* The application window a root child stands for: under a reparenting window manager (openbox)
 * the root's children are frames and the client, the window with WM_STATE, sits inside. */
static int has_state(Display *d, Window w)
{
	Atom t; int f; unsigned long n, l; unsigned char *p = NULL;
	int ok = XGetWindowProperty(d, w, XInternAtom(d, "WM_STATE", False), 0, 1, False, AnyPropertyType, &t, &f, &n, &l, &p) == Success && t != None;
	if (p) XFree(p);
	return ok;
}

static Window client_of(Display *d, Window w)
{
	Window r, p, *c, res = 0;
	unsigned n;
	if (has_state(d, w) || !XQueryTree(d, w, &r, &p, &c, &n)) return w;
	for (unsigned i = 0; i < n && !res; i++) { Window k = client_of(d, c[i]); if (has_state(d, k)) res = k; }
	if (c) XFree(c);
	return res ? res : w;
}

API int GetWindow(int hwnd, int cmd)
{
	Display *d = dpy();
	Window *c, me, res = 0;
	if (!d) return 0;
	if (cmd == 5) { /* GW_CHILD */
		int n = kids(d, hwnd, &c);
		res = n ? c[0] : 0;
		if (c) XFree(c);
		return res;
	}
	me = top_of(d, hwnd);
	int n = kids(d, DefaultRootWindow(d), &c);
	for (int i = 0; i < n; i++) {
		if (cmd == 0) { res = c[0]; break; }
		if (cmd == 1) { res = c[n - 1]; break; }
		if (c[i] == me) { res = cmd == 2 ? (i + 1 < n ? c[i + 1] : 0) : cmd == 3 && i ? c[i - 1] : 0; break; }
	}
	if (c) XFree(c);
	return res ? client_of(d, res) : 0;
}

API int GetWindowLongA(int hwnd, int idx)
{
	Display *d = dpy();
	XWindowAttributes a;
	if (!d || idx != -16) return 0;
	x_error = 0;
	if (!XGetWindowAttributes(d, hwnd, &a) || x_error) return 0;
	return a.map_state == IsViewable ? 0x10000000 : 0;
}

/* The window name as UTF-8 (_NET_WM_NAME, else WM_NAME); free() it. */
static char *win_name(Display *d, Window w)
{
	Atom t;
	int f;
	unsigned long n, left;
	unsigned char *p = NULL;
	XTextProperty tp;
	char **l;
	char *s = NULL;
	x_error = 0;
	if (XGetWindowProperty(d, w, XInternAtom(d, "_NET_WM_NAME", False), 0, 4096, False,
	    XInternAtom(d, "UTF8_STRING", False), &t, &f, &n, &left, &p) == Success && p && n && !x_error)
		s = strndup((char *)p, n);
	if (p) XFree(p);
	if (!s && !x_error && XGetWMName(d, w, &tp)) {
		if (Xutf8TextPropertyToTextList(d, &tp, &l, &f) >= 0 && f) { s = strdup(l[0]); XFreeStringList(l); }
		XFree(tp.value);
	}
	return s ? s : strdup("");
}

API int GetWindowText(int hwnd, char *buf, int max)
{
	Display *d = dpy();
	if (max <= 0) return 0;
	buf[0] = 0;
	if (!d) return 0;
	char *s = win_name(d, hwnd);
	int n = strlen(s);
	if (n > max - 1) {
		n = max - 1;
		while (n > 0 && (s[n] & 0xC0) == 0x80) n--;
	}
	memcpy(buf, s, n);
	buf[n] = 0;
	free(s);
	return n;
}

API int GetWindowTextLength(intptr_t hwnd)
{
	Display *d = dpy();
	if (!d) return 0;
	char *s = win_name(d, hwnd);
	int n = strlen(s);
	free(s);
	return n;
}

API intptr_t FindWindowEx(intptr_t parent, intptr_t after, const char *cls, const char *name)
{
	Display *d = dpy();
	Window *c;
	intptr_t res = 0;
	if (!d) return 0;
	int n = kids(d, parent ? (Window)parent : DefaultRootWindow(d), &c), go = !after;
	for (int i = 0; i < n && !res; i++) {
		if (!go) { go = c[i] == (Window)after; continue; }
		char *s = name ? win_name(d, c[i]) : NULL;
		if (!name || !strcmp(s, name)) res = c[i];
		free(s);
	}
	if (c) XFree(c);
	return res;
}

API int ShowWindow(int hwnd, int cmd)
{
	Display *d = dpy();
	XWindowAttributes a;
	if (!d) return 0;
	x_error = 0;
	if (!XGetWindowAttributes(d, hwnd, &a) || x_error) return 0;
	if (cmd == 0) XUnmapWindow(d, hwnd);
	else if (cmd == 2 || cmd == 6 || cmd == 7) XIconifyWindow(d, hwnd, DefaultScreen(d));
	else {
		/* SW_MAXIMIZE keeps the frame's place and the window's size in a property; SW_RESTORE gives them back. */
		Atom keep = XInternAtom(d, "_AUTOFILL_RESTORE", False), t;
		int f; unsigned long n = 0, l; unsigned char *p = NULL;
		XGetWindowProperty(d, hwnd, keep, 0, 4, False, XA_CARDINAL, &t, &f, &n, &l, &p);
		long *g = (long *)p;
		XMapRaised(d, hwnd);
		if (cmd == 3) {
			XWindowAttributes o;
			XGetWindowAttributes(d, top_of(d, hwnd), &o);
			long k[4] = {o.x, o.y, a.width, a.height};
			if (n != 4) XChangeProperty(d, hwnd, keep, XA_CARDINAL, 32, PropModeReplace, (unsigned char *)k, 4);
			XMoveResizeWindow(d, hwnd, 0, 0, DisplayWidth(d, DefaultScreen(d)), DisplayHeight(d, DefaultScreen(d)));
		} else if ((cmd == 1 || cmd == 9) && n == 4) {
			XMoveResizeWindow(d, hwnd, g[0], g[1], g[2], g[3]);
			XDeleteProperty(d, hwnd, keep);
		}
		if (p) XFree(p);
	}
	XSync(d, False);
	return a.map_state == IsViewable;
}

API int SetForegroundWindow(int hwnd)
{
	Display *d = dpy();
	if (!d) return 0;
	x_error = 0;
	Window t = top_of(d, hwnd);
	XRaiseWindow(d, t);
	XSetInputFocus(d, client_of(d, t), RevertToParent, CurrentTime);
	XSync(d, False);
	return !x_error;
}

API int ReleaseCapture(void) { return 1; }

/* WM_NCLBUTTONDOWN on the caption: the top-level window follows the pointer until the left
 * button is released, like the Windows move loop. Other messages are ignored. */
API int SendMessage(intptr_t hwnd, int msg, int wp, int lp)
{
	Display *d = dpy();
	Window r, ch, t;
	int rx, ry, px, py, wx, wy, i;
	unsigned m;
	XWindowAttributes a;
	if (!d || msg != 0xA1 || wp != 2) return 0;
	t = top_of(d, hwnd);
	x_error = 0;
	if (!XGetWindowAttributes(d, t, &a) || x_error) return 0;
	wx = a.x; wy = a.y;
	XQueryPointer(d, t, &r, &ch, &px, &py, &i, &i, &m);
	for (int k = 0; k < 12000 && (m & Button1Mask); k++) {
		XQueryPointer(d, t, &r, &ch, &rx, &ry, &i, &i, &m);
		if (rx != px || ry != py) {
			wx += rx - px; wy += ry - py; px = rx; py = ry;
			XMoveWindow(d, t, wx, wy);
			XSync(d, False);
		}
		usleep(5000);
	}
	return 0;
}

/* ---------- clipboard and hotkeys: one thread with its own connection ---------- */
static pthread_mutex_t emu = PTHREAD_MUTEX_INITIALIZER;
static Display *ed;
static Window ewin;
static char *clip;
static struct { Window hwnd; unsigned id, mods, kc; } hk[32];

static void serve(XSelectionRequestEvent *q)
{
	Atom utf8 = XInternAtom(ed, "UTF8_STRING", False), targets = XInternAtom(ed, "TARGETS", False);
	Atom ok[] = {targets, utf8, XA_STRING, XInternAtom(ed, "TEXT", False),
		XInternAtom(ed, "text/plain;charset=utf-8", False), XInternAtom(ed, "text/plain", False)};
	XSelectionEvent ev = {SelectionNotify, 0, True, ed, q->requestor, q->selection, q->target, None, q->time};
	Atom prop = q->property ? q->property : q->target;
	int good = 0;
	for (int i = 1; i < 6; i++) good |= q->target == ok[i];
	if (clip && q->target == targets)
		XChangeProperty(ed, q->requestor, prop, XA_ATOM, 32, PropModeReplace, (unsigned char *)ok, 6);
	else if (clip && good)
		XChangeProperty(ed, q->requestor, prop, q->target == XA_STRING ? XA_STRING : utf8, 8,
		    PropModeReplace, (unsigned char *)clip, strlen(clip));
	else
		prop = None;
	ev.property = prop;
	XSendEvent(ed, q->requestor, False, 0, (XEvent *)&ev);
	XFlush(ed);
}

static void hotkey(XKeyEvent *k)
{
	unsigned mods = k->state & (ShiftMask | ControlMask | Mod1Mask | Mod4Mask);
	for (int i = 0; i < 32; i++) {
		if (!hk[i].hwnd || hk[i].kc != k->keycode || hk[i].mods != mods) continue;
		XClientMessageEvent c = {ClientMessage, 0, True, ed, hk[i].hwnd};
		c.message_type = XInternAtom(ed, "_SWF_PostMessageAtom", False);
		c.format = 32;
		c.data.l[0] = hk[i].hwnd;
		c.data.l[1] = 786;
		c.data.l[2] = hk[i].id;
		XSendEvent(ed, hk[i].hwnd, False, 0, (XEvent *)&c);
		XFlush(ed);
	}
}

static void *ev_loop(void *arg)
{
	XEvent e;
	struct pollfd pf = {ConnectionNumber(ed), POLLIN};
	for (;;) {
		pthread_mutex_lock(&emu);
		while (XPending(ed)) {
			XNextEvent(ed, &e);
			if (e.type == SelectionRequest) serve(&e.xselectionrequest);
			/* a clear queued by EmptyClipboard must not drop the text set after it */
			else if (e.type == SelectionClear && XGetSelectionOwner(ed, e.xselectionclear.selection) != ewin) { free(clip); clip = NULL; }
			else if (e.type == KeyPress) hotkey(&e.xkey);
		}
		pthread_mutex_unlock(&emu);
		poll(&pf, 1, 20);
	}
	return arg;
}

/* Locks the event thread's connection, starting the thread on first use. */
static Display *elock(void)
{
	dpy();
	pthread_mutex_lock(&emu);
	if (!ed && (ed = open_mine())) {
		pthread_t t;
		ewin = XCreateSimpleWindow(ed, DefaultRootWindow(ed), 0, 0, 1, 1, 0, 0, 0);
		pthread_create(&t, NULL, ev_loop, NULL);
		pthread_detach(t);
	}
	if (!ed) pthread_mutex_unlock(&emu);
	return ed;
}

API int OpenClipboard(intptr_t owner) { return 1; }
API int CloseClipboard(void) { return 1; }

API int EmptyClipboard(void)
{
	if (!elock()) return 0;
	free(clip);
	clip = NULL;
	Atom cb = XInternAtom(ed, "CLIPBOARD", False);
	if (XGetSelectionOwner(ed, cb) == ewin) XSetSelectionOwner(ed, cb, None, CurrentTime);
	XSync(ed, False);
	pthread_mutex_unlock(&emu);
	return 1;
}

/* CF_UNICODETEXT (13): the UTF-16 text becomes the CLIPBOARD selection, owned by our thread. */
API intptr_t SetClipboardData(int fmt, intptr_t mem)
{
	const uint16_t *w = (const uint16_t *)mem;
	size_t n = 0, o = 0;
	if (fmt != 13 || !w) return 0;
	while (w[n]) n++;
	char *s = malloc(n * 3 + 1);
	for (size_t i = 0; i < n; i++) {
		unsigned c = w[i];
		if (c >= 0xD800 && c < 0xDC00 && w[i + 1] >= 0xDC00 && w[i + 1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
		if (c < 0x80) s[o++] = c;
		else if (c < 0x800) { s[o++] = 0xC0 | c >> 6; s[o++] = 0x80 | (c & 63); }
		else if (c < 0x10000) { s[o++] = 0xE0 | c >> 12; s[o++] = 0x80 | (c >> 6 & 63); s[o++] = 0x80 | (c & 63); }
		else { s[o++] = 0xF0 | c >> 18; s[o++] = 0x80 | (c >> 12 & 63); s[o++] = 0x80 | (c >> 6 & 63); s[o++] = 0x80 | (c & 63); }
	}
	s[o] = 0;
	if (!elock()) { free(s); return 0; }
	free(clip);
	clip = s;
	XSetSelectionOwner(ed, XInternAtom(ed, "CLIPBOARD", False), ewin, CurrentTime);
	XSync(ed, False);
	pthread_mutex_unlock(&emu);
	return mem;
}

static void grab(int on, unsigned kc, unsigned mods)
{
	static const unsigned extra[] = {0, LockMask, Mod2Mask, LockMask | Mod2Mask};
	for (int i = 0; i < 4; i++)
		if (on) XGrabKey(ed, kc, mods | extra[i], DefaultRootWindow(ed), False, GrabModeAsync, GrabModeAsync);
		else XUngrabKey(ed, kc, mods | extra[i], DefaultRootWindow(ed));
}

API unsigned RegisterHotKey(intptr_t hwnd, unsigned id, unsigned mods, int vk)
{
	KeySym s = vk_sym(vk & 0xFFFF);
	unsigned xm = (mods & 1 ? Mod1Mask : 0) | (mods & 2 ? ControlMask : 0) | (mods & 4 ? ShiftMask : 0) | (mods & 8 ? Mod4Mask : 0);
	int ok = 0;
	if (s == NoSymbol || !elock()) return 0;
	KeyCode kc = sym_kc(ed, s);
	for (int i = 0; i < 32 && kc; i++)
		if (hk[i].hwnd == (Window)hwnd && hk[i].id == id) goto done;
	for (int i = 0; i < 32 && kc; i++) {
		if (hk[i].hwnd) continue;
		x_error = 0;
		grab(1, kc, xm);
		XSync(ed, False);
		if (x_error) { grab(0, kc, xm); break; }
		hk[i].hwnd = hwnd; hk[i].id = id; hk[i].mods = xm; hk[i].kc = kc;
		ok = 1;
		break;
	}
done:
	pthread_mutex_unlock(&emu);
	return ok;
}

API unsigned UnregisterHotKey(intptr_t hwnd, unsigned id)
{
	int ok = 0;
	if (!elock()) return 0;
	for (int i = 0; i < 32; i++) {
		if (hk[i].hwnd != (Window)hwnd || hk[i].id != id) continue;
		hk[i].hwnd = 0;
		int still = 0;
		for (int j = 0; j < 32; j++) still |= hk[j].hwnd && hk[j].kc == hk[i].kc && hk[j].mods == hk[i].mods;
		if (!still) grab(0, hk[i].kc, hk[i].mods);
		XSync(ed, False);
		ok = 1;
	}
	pthread_mutex_unlock(&emu);
	return ok;
}

/* ---------- low-level mouse hook: XInput2 raw button events on the root window ---------- */
typedef intptr_t (*hookproc)(int, intptr_t, intptr_t);
typedef struct { int x, y; unsigned data, flags, time; void *extra; } MSLL;
static hookproc hooks[16];
static int hook_thread;

static void *hook_loop(void *arg)
{
	Display *d = open_mine();
	int op, ev, er, maj = 2, min = 2;
	if (!d || !XQueryExtension(d, "XInputExtension", &op, &ev, &er) || XIQueryVersion(d, &maj, &min)) {
		pthread_mutex_lock(&gmu); hook_thread = 0; pthread_mutex_unlock(&gmu);
		return arg;
	}
	unsigned char bits[XIMaskLen(XI_LASTEVENT)] = {0};
	XIEventMask em = {XIAllMasterDevices, sizeof bits, bits};
	XISetMask(bits, XI_RawButtonPress);
	XISetMask(bits, XI_RawButtonRelease);
	XISelectEvents(d, DefaultRootWindow(d), &em, 1);
	XSync(d, False);
	struct pollfd pf = {ConnectionNumber(d), POLLIN};
	for (;;) {
		while (XPending(d)) {
			XEvent e;
			XNextEvent(d, &e);
			XGenericEventCookie *c = &e.xcookie;
			if (c->type != GenericEvent || c->extension != op || !XGetEventData(d, c)) continue;
			XIRawEvent *r = c->data;
			int b = r->detail, up = c->evtype == XI_RawButtonRelease;
			MSLL st = {0, 0, 0, 0, (unsigned)r->time, NULL};
			XFreeEventData(d, c);
			if (b < 1 || b > 3) continue;
			Window w;
			int i;
			unsigned m;
			XQueryPointer(d, DefaultRootWindow(d), &w, &w, &st.x, &st.y, &i, &i, &m);
			intptr_t msg = (b == 1 ? 0x201 : b == 3 ? 0x204 : 0x207) + up;
			hookproc p[16];
			pthread_mutex_lock(&gmu);
			memcpy(p, hooks, sizeof p);
			pthread_mutex_unlock(&gmu);
			for (int k = 15; k >= 0; k--) if (p[k]) p[k](0, msg, (intptr_t)&st);
		}
		poll(&pf, 1, 100);
		/* the last hook is gone: the thread ends, so it keeps no process alive */
		int any = 0;
		pthread_mutex_lock(&gmu);
		for (int k = 0; k < 16; k++) any |= hooks[k] != NULL;
		if (!any) hook_thread = 0;
		pthread_mutex_unlock(&gmu);
		if (!any) break;
	}
	close_dpy(d);
	return arg;
}

API intptr_t SetWindowsHookEx(int id, hookproc fn, intptr_t mod, unsigned tid)
{
	intptr_t h = 0;
	pthread_t t;
	if (id != 14 || !fn) return 0;
	dpy();
	pthread_mutex_lock(&gmu);
	for (int i = 0; i < 16; i++) if (!hooks[i]) { hooks[i] = fn; h = i + 1; break; }
	if (h && !hook_thread && !pthread_create(&t, NULL, hook_loop, NULL)) { hook_thread = 1; pthread_detach(t); }
	pthread_mutex_unlock(&gmu);
	return h;
}

API intptr_t CallNextHookEx(intptr_t h, int code, intptr_t wp, intptr_t lp) { return 0; }

API int UnhookWindowsHookEx(intptr_t h)
{
	if (h < 1 || h > 16) return 0;
	pthread_mutex_lock(&gmu);
	int ok = hooks[h - 1] != NULL;
	hooks[h - 1] = NULL;
	pthread_mutex_unlock(&gmu);
	return ok;
}

API unsigned SetThreadExecutionState(unsigned f)
{
	static __thread unsigned cur = 0x80000000u;
	unsigned old = cur;
	if (f & 0x80000000u) cur = f;
	return old;
}

/* ---------- INI files ---------- */
static char *ini_path(const char *p)
{
	char *s = strdup(p);
	for (char *c = s; *c; c++) if (*c == '\\') *c = '/';
	return s;
}

static char *slurp(const char *path)
{
	FILE *f = fopen(path, "rb");
	long n = 0;
	char *s;
	if (f && !fseek(f, 0, SEEK_END)) n = ftell(f);
	s = calloc(n + 2, 1);
	if (f) { rewind(f); n = fread(s, 1, n, f); s[n] = 0; fclose(f); }
	return s;
}

/* Trimmed span [*b, *e) of the text from b to e. */
static void trim(const char **b, const char **e)
{
	while (*b < *e && (**b == ' ' || **b == '\t')) (*b)++;
	while (*e > *b && ((*e)[-1] == ' ' || (*e)[-1] == '\t' || (*e)[-1] == '\r')) (*e)--;
}

static int same(const char *b, const char *e, const char *s)
{
	return (size_t)(e - b) == strlen(s) && !strncasecmp(b, s, e - b);
}

/* Finds key in section of the text: sets *line and *lend to the key line (NULL when absent),
 * *ins to where a new key line goes (NULL when the section is absent). */
static void ini_find(const char *t, const char *sec, const char *key, const char **line,
    const char **lend, const char **ins)
{
	int in = 0;
	*line = *lend = *ins = NULL;
	for (const char *p = t; *p;) {
		const char *e = strchr(p, '\n'), *b = p, *q;
		e = e ? e : p + strlen(p);
		const char *next = *e ? e + 1 : e, *te = e;
		trim(&b, &te);
		if (b < te && *b == '[') {
			q = memchr(b, ']', te - b);
			const char *sb = b + 1, *se = q ? q : te;
			trim(&sb, &se);
			if (in) return;
			in = same(sb, se, sec);
			if (in) *ins = next;
		} else if (in && (q = memchr(b, '=', te - b))) {
			const char *kb = b, *ke = q;
			trim(&kb, &ke);
			if (key && same(kb, ke, key)) { *line = p; *lend = next; return; }
		}
		if (in && b < te) *ins = next;
		p = next;
	}
}

API int GetPrivateProfileString(const char *sec, const char *key, const char *def, char *buf, int size, const char *file)
{
	const char *line, *lend, *ins, *v = def ? def : "", *ve;
	char *path = ini_path(file), *t = slurp(path);
	if (size <= 0) { free(path); free(t); return 0; }
	ini_find(t, sec ? sec : "", key, &line, &lend, &ins);
	if (line) {
		v = strchr(line, '=') + 1;
		ve = memchr(line, '\n', lend - line) ? lend - 1 : lend;
		trim(&v, &ve);
		if (ve - v > 1 && (*v == '"' || *v == '\'') && ve[-1] == *v) { v++; ve--; }
	} else
		ve = v + strlen(v);
	int n = ve - v < size - 1 ? ve - v : size - 1;
	while (n > 0 && n < ve - v && (v[n] & 0xC0) == 0x80) n--;
	memcpy(buf, v, n);
	buf[n] = 0;
	free(path);
	free(t);
	return n;
}

API int64_t WritePrivateProfileString(const char *sec, const char *key, const char *val, const char *file)
{
	const char *line, *lend, *ins;
	char *path = ini_path(file), *t = slurp(path);
	if (!sec || !key) { free(path); free(t); return 0; }
	ini_find(t, sec, key, &line, &lend, &ins);
	FILE *f = fopen(path, "wb");
	if (!f) { free(path); free(t); return 0; }
	const char *cut = line ? line : ins ? ins : t + strlen(t), *rest = line ? lend : cut;
	fwrite(t, 1, cut - t, f);
	if (!ins) fprintf(f, "%s[%s]\r\n", cut > t && cut[-1] != '\n' ? "\r\n" : "", sec);
	else if (cut > t && cut[-1] != '\n') fputs("\r\n", f);
	if (val) fprintf(f, "%s=%s\r\n", key, val);
	fputs(rest, f);
	fclose(f);
	free(path);
	free(t);
	return 1;
}
