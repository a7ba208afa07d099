/* A stand-in for RegisterHotKey / UnregisterHotKey of Windows' user32.dll, which can't be had here.
   Built as libuser32.so into the program's output folder, where Mono finds it for "user32.dll".
   It only records the registered keys in a small table and returns true (1, a 4-byte int, as the
   C# bool return expects); no key press is watched, so WM_HOTKEY reaches the window only when
   something sends it. */

#define MAX_KEYS 16

static struct { void *hWnd; int id; int fsModifiers; int vk; int used; } keys[MAX_KEYS];

int RegisterHotKey(void *hWnd, int id, int fsModifiers, int vk)
{
    int i;
    for (i = 0; i < MAX_KEYS; i++)
        if (keys[i].used && keys[i].hWnd == hWnd && keys[i].id == id)
            return 0;
    for (i = 0; i < MAX_KEYS; i++)
        if (!keys[i].used)
        {
            keys[i].hWnd = hWnd;
            keys[i].id = id;
            keys[i].fsModifiers = fsModifiers;
            keys[i].vk = vk;
            keys[i].used = 1;
            return 1;
        }
    return 0;
}

int UnregisterHotKey(void *hWnd, int id)
{
    int i;
    for (i = 0; i < MAX_KEYS; i++)
        if (keys[i].used && keys[i].hWnd == hWnd && keys[i].id == id)
        {
            keys[i].used = 0;
            return 1;
        }
    return 0;
}
