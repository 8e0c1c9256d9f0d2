/* Stand-in for PelvidorLicService.dll (the licence-service client): it refuses every request.
   PelvidorExecuteCommand returns 0 (failure) with no reply; PelvidorCalcCrc returns 0 (failure),
   so no activation code is ever accepted. */
#include <stddef.h>

int PelvidorExecuteCommand(const char *csCommand, const char *csParam, void **csResult)
{
    (void)csCommand; (void)csParam;
    if (csResult) *csResult = NULL;
    return 0;
}

int PelvidorCalcCrc(const char *csValue, unsigned short *cOut)
{
    (void)csValue;
    if (cOut) *cOut = 0;
    return 0;
}
