/*
 * Stand-in for the one user32.dll call DbApi makes itself (HideCaret, in its read-only text box),
 * built into libSmui.so and reached through the user32.dll dllmap in DbApi.dll.config.
 * Mono's Windows Forms draw their own caret, which this cannot reach: it answers that
 * the call failed, as HideCaret does for a window whose caret it does not own.
 */
#include <stdint.h>

int32_t HideCaret(void *hWnd)
{
    (void)hWnd;
    return 0;
}
