/* Stand-in for the phone's radio, ril.dll (not part of the SDK): a line opened by
 * RIL_Initialize dials the number it is given, and the stand-in prints it. */
#include "device.h"
#include <stdlib.h>

#define EXPORT __attribute__((visibility("default")))

typedef struct { uint32_t index; void *result, *notify; } Line;

EXPORT int32_t RIL_Initialize(uint32_t index, void *result, void *notify, uint32_t classes, uint32_t param, void **line)
{
    Line *l = calloc(1, sizeof(Line));
    l->index = index;
    l->result = result;
    l->notify = notify;
    *line = l;
    return 0;
}
/* The number arrives as zero-terminated ASCII. */
EXPORT int32_t RIL_Dial(void *line, const char *number, uint32_t type, uint32_t options)
{
    if (!line || !*number) return -1;
    say("dialling: %s", number);
    return 1;
}
EXPORT int32_t RIL_Deinitialize(void *line) { free(line); return line ? 0 : -1; }
