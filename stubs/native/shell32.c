/* Stand-in for the Windows shell's change notification: writes the event and, for a narrow path
   (SHCNF_PATHA), the path to stderr. */
#include <stdio.h>

#define SHCNF_PATHA 0x0001

void SHChangeNotify(int wEventId, unsigned int uFlags, const void *dwItem1, const void *dwItem2)
{
    const char *path = (uFlags & 0xFF) == SHCNF_PATHA && dwItem1 ? (const char *)dwItem1 : "";
    fprintf(stderr, "SHChangeNotify 0x%x %s\n", wEventId, path);
}
