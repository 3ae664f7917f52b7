/*
 * Stand-in for the Win32 calls that Mono lacks (gdi32 / user32 region and
 * animation functions). Mono has no window regions or window animation, so
 * these only hand out region handles and report success; windows stay
 * rectangular and appear without animation. Loaded through the dllmap
 * entries in ElreNor.dll.config and the program's App.config.
 */
static int next_region = 0;

/* Each call gives a new, non-zero region handle. */
int CreatePolygonRgn(const void *points, int count, int mode)
{
    (void)points; (void)count; (void)mode;
    return ++next_region;
}

int CreateRoundRectRgn(int left, int top, int right, int bottom, int width, int height)
{
    (void)left; (void)top; (void)right; (void)bottom; (void)width; (void)height;
    return ++next_region;
}

int SetWindowRgn(void *hwnd, int region, int redraw)
{
    (void)hwnd; (void)region; (void)redraw;
    return 1;
}

int AnimateWindow(void *hwnd, int time, int flags)
{
    (void)hwnd; (void)time; (void)flags;
    return 1;
}
