/*
 * Stands in for the few Windows API entry points (user32: RegisterHotKey, UnregisterHotKey,
 * PostMessage, RegisterWindowMessage, SystemParametersInfo; kernel32: SetThreadExecutionState)
 * that viewerlp calls through P/Invoke, for running it under Mono on Linux, where the Windows API
 * is absent. The App.config dllmap sends those calls to this library (libwinapistub.so). State is
 * kept per process: hotkey registrations, the screen-saver settings and the execution state.
 * Nothing is delivered to windows: PostMessage only reports success, and no WM_HOTKEY is sent.
 */
#include <ctype.h>
#include <stddef.h>
#include <stdint.h>

#define SPI_GETSCREENSAVETIMEOUT 14
#define SPI_SETSCREENSAVETIMEOUT 15
#define SPI_GETSCREENSAVEACTIVE 16
#define SPI_SETSCREENSAVEACTIVE 17
#define ES_CONTINUOUS 0x80000000u
#define MAX_HOTKEYS 256

struct hotkey {
    void *hwnd;
    int id;
    unsigned int modifiers;
    unsigned int vk;
    int used;
};

static struct hotkey hotkeys[MAX_HOTKEYS];
static int screensaveactive = 1;
static int screensavetimeout = 600;
static unsigned int executionstate = ES_CONTINUOUS;

/* Fails when this hwnd already holds the id or the same key combination is taken. */
int RegisterHotKey(void *hwnd, int id, unsigned int modifiers, unsigned int vk)
{
    int i, slot = -1;
    for (i = 0; i < MAX_HOTKEYS; i++) {
        if (!hotkeys[i].used) {
            if (slot < 0)
                slot = i;
            continue;
        }
        if ((hotkeys[i].hwnd == hwnd && hotkeys[i].id == id)
            || (hotkeys[i].modifiers == modifiers && hotkeys[i].vk == vk))
            return 0;
    }
    if (slot < 0)
        return 0;
    hotkeys[slot].hwnd = hwnd;
    hotkeys[slot].id = id;
    hotkeys[slot].modifiers = modifiers;
    hotkeys[slot].vk = vk;
    hotkeys[slot].used = 1;
    return 1;
}

int UnregisterHotKey(void *hwnd, int id)
{
    int i;
    for (i = 0; i < MAX_HOTKEYS; i++) {
        if (hotkeys[i].used && hotkeys[i].hwnd == hwnd && hotkeys[i].id == id) {
            hotkeys[i].used = 0;
            return 1;
        }
    }
    return 0;
}

int PostMessage(void *hwnd, unsigned int msg, intptr_t wparam, intptr_t lparam)
{
    return 1;
}

/* FNV-1a of the name, case-folded like Windows atoms, folded into 0xC000..0xFFFF. */
unsigned int RegisterWindowMessage(const char *name)
{
    uint32_t hash = 2166136261u;
    if (name == NULL || *name == '\0')
        return 0;
    for (; *name; name++) {
        hash ^= (unsigned char)tolower((unsigned char)*name);
        hash *= 16777619u;
    }
    return 0xC000u + (hash % 0x4000u);
}

int SystemParametersInfo(unsigned int action, unsigned int param, void *pvparam, unsigned int winini)
{
    switch (action) {
    case SPI_GETSCREENSAVEACTIVE:
        if (pvparam == NULL)
            return 0;
        *(int *)pvparam = screensaveactive;
        return 1;
    case SPI_SETSCREENSAVEACTIVE:
        screensaveactive = param != 0;
        return 1;
    case SPI_GETSCREENSAVETIMEOUT:
        if (pvparam == NULL)
            return 0;
        *(int *)pvparam = screensavetimeout;
        return 1;
    case SPI_SETSCREENSAVETIMEOUT:
        screensavetimeout = (int)param;
        return 1;
    }
    return 0;
}

/* A call without ES_CONTINUOUS only resets idle timers, so the kept state changes only with it. */
unsigned int SetThreadExecutionState(unsigned int flags)
{
    unsigned int previous = executionstate;
    if (flags & ES_CONTINUOUS)
        executionstate = flags;
    return previous;
}
