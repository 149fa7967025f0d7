/* Stand-in for the phone's licence checker, LicenseWrapper.dll (not part of the SDK). There is
 * no licence server here, so it always refuses: the context is marked not valid and the answer
 * is Illegal (3). */
#include <stdint.h>

#define EXPORT __attribute__((visibility("default")))

typedef struct { uint32_t ver, valid, expired, expire_date; int32_t tolling, official; } VerifyContext;

EXPORT uint32_t MyStoreVerifyWrapper(const uint16_t *file, VerifyContext *context)
{
    context->valid = 0;
    context->official = 0;
    return 3;
}
