/*
 * Stand-in for Windows' user32.dll under Mono (built as libuser32.so beside BrowseUI.exe).
 * It holds only the functions BrowseUI imports. There is no Windows window manager here:
 * the title-bar drag (ReleaseCapture, SendMessage) does nothing, and the hot key is
 * accepted but never delivered.
 */
#include <stdint.h>

int ReleaseCapture(void)
{
    return 1;
}

int SendMessage(void *hwnd, int msg, int wparam, int lparam)
{
    return 0;
}

int RegisterHotKey(void *hwnd, int id, int modifiers, int vk)
{
    return 1;
}

int UnregisterHotKey(void *hwnd, int id)
{
    return 1;
}
