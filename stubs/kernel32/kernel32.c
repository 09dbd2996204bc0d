/* Stand-in for the two Windows kernel32 calls the product makes (CreateEventA, CloseHandle),
   built as libkernel32.so beside the programs so that DllImport("kernel32") resolves under Mono.
   Named events are only counted out as handles; nothing waits on them here. */
#include <stdio.h>

static int next_handle = 0;

int CreateEventA(int security, int manual_reset, int initial_state, const char *name)
{
    fprintf(stderr, "kernel32: CreateEventA %s\n", name ? name : "");
    return ++next_handle;
}

int CloseHandle(int handle)
{
    fprintf(stderr, "kernel32: CloseHandle %d\n", handle);
    return handle != 0;
}
