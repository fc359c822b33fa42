/*
 * Stand-in for the desktop program's native Smui.dll (built by gcc into libSmui.so, which Mono finds
 * beside DbApi.dll through the dllmap in DbApi.dll.config). It answers the calls that
 * SmuiOrig.SmuiApi makes, as the desktop program would, with plain values.
 * Only the calls DbApi makes while it is created, asked for its assembly name and version, and
 * loads its resources are here so far; the rest of SmuiApi's imports come with the batch import jobs.
 */
#include <stdio.h>
#include <stdlib.h>
#include <stdint.h>

typedef int32_t BOOL; /* a DllImport bool is a 4-byte Win32 BOOL */

/* Branding.Type: 0 = Unspecified, which uses the Stamps resources. */
int32_t ShipperGetBranding(void) { return 0; }

BOOL ShipperIs32BitProcess(void) { return sizeof(void *) == 4; }

BOOL ShipperIs64BitProcess(void) { return sizeof(void *) == 8; }

/* Appends the message to the file named by SMUI_LOG, if set; 0 is LogReturnValue.LoggingSuccess. */
int32_t ShipperLogMessage(const char *msg, int32_t level)
{
    const char *path = getenv("SMUI_LOG");
    if (path != NULL && *path != '\0') {
        FILE *f = fopen(path, "a");
        if (f != NULL) {
            fprintf(f, "%d %s\n", level, msg != NULL ? msg : "");
            fclose(f);
        }
    }
    return 0;
}
