/* Stand-in for the Windows kernel32 CloseHandle: the stand-in tokens hold nothing to close. */
#include <stdint.h>

int CloseHandle(intptr_t handle)
{
    return 1;
}
