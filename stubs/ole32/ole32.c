/*
 * Stand-in for Windows' ole32.dll, which is not on Linux: PropVariantClear only, as
 * DriverPackaging.PropVariant calls it. The test build compiles it to libole32.dll.so.
 * It frees the string of a VT_LPWSTR value, allocated by Marshal.StringToCoTaskMemUni
 * (malloc on Linux), zeroes the structure and returns S_OK.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define VT_LPWSTR 31

typedef struct
{
    uint16_t vt;
    uint16_t reserved[3];
    void *value[2];
} PROPVARIANT;

int PropVariantClear(PROPVARIANT *pvar)
{
    if (pvar->vt == VT_LPWSTR)
    {
        free(pvar->value[0]);
    }
    memset(pvar, 0, sizeof *pvar);
    return 0;
}
