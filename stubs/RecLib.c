/* Stand-in for RecLib.dll, the CD recorder's library, built as libRecLib.so: only
 * Rec_IsDeviceReady and Rec_GetDiscInfoEx, the two calls of Interface.JudgeDisc. There is no
 * drive: its state is the setting RECLIB_DRIVE, one of
 *   blank     (the default) ready, a blank writable disc with 700 MB free
 *   notready  the drive is not ready (-15, "device not ready or busy")
 *   noinfo    the disc query fails (-305, "track information read error")
 *   full      a writable disc with no space left
 *   readonly  a disc that cannot be written */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

static const char *drive_state(void)
{
    const char *state = getenv("RECLIB_DRIVE");
    return state && *state ? state : "blank";
}

int Rec_IsDeviceReady(void)
{
    return strcmp(drive_state(), "notready") == 0 ? -15 : 1;
}

/* The bools are 4-byte Win32 BOOLs, as ref bool marshals them. */
int Rec_GetDiscInfoEx(int32_t *isDiscBlank, int32_t *isDiscWriteable, int32_t *discType, uint64_t *discRemainCapability)
{
    const char *state = drive_state();
    if (strcmp(state, "notready") == 0)
        return -15;
    if (strcmp(state, "noinfo") == 0)
        return -305;
    *isDiscBlank = strcmp(state, "blank") == 0;
    *isDiscWriteable = strcmp(state, "readonly") != 0;
    *discType = 1; /* CD-R */
    *discRemainCapability = strcmp(state, "full") == 0 ? 0 : 700ULL * 1024 * 1024;
    return 1;
}
