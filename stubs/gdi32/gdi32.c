/* Stand-in for the one entry of Windows' GDI that the editor calls, GetDeviceCaps. Under Mono the
 * program's config maps gdi32.dll here. Index 117 (DESKTOPVERTRES) answers the X display's height,
 * read through libX11 when it is there; anything else answers 0. */
#include <dlfcn.h>
#include <stddef.h>

typedef void *(*open_display_fn)(const char *);
typedef int (*screen_fn)(void *);
typedef int (*height_fn)(void *, int);
typedef int (*close_fn)(void *);

static int display_height(void)
{
    void *x11 = dlopen("libX11.so.6", RTLD_LAZY);
    if (x11 == NULL)
        return 0;
    open_display_fn open_display = (open_display_fn)dlsym(x11, "XOpenDisplay");
    screen_fn default_screen = (screen_fn)dlsym(x11, "XDefaultScreen");
    height_fn height = (height_fn)dlsym(x11, "XDisplayHeight");
    close_fn close_display = (close_fn)dlsym(x11, "XCloseDisplay");
    int result = 0;
    if (open_display && default_screen && height && close_display) {
        void *display = open_display(NULL);
        if (display != NULL) {
            result = height(display, default_screen(display));
            close_display(display);
        }
    }
    dlclose(x11);
    return result;
}

int GetDeviceCaps(void *hdc, int index)
{
    (void)hdc;
    if (index == 117)
        return display_height();
    return 0;
}
