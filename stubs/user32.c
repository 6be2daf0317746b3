/* Stand-in for Windows' user32.dll: only the member the launcher calls.
 * There is no window manager to ask here, so it reports whether it was
 * handed a window at all (a non-zero handle).
 * Built as libuser32.so beside the launcher, where Mono binds
 * [DllImport("user32.dll")] to it. */
int SetForegroundWindow(void *hWnd)
{
    return hWnd != 0;
}
