/* Stand-in for SentinelKey.dll (Sentinel hardware-key driver): no key is attached.
   ExistKey returns 0 and GetKeyId returns 0 with a null id. 001 reads ExistKey != 0 as "key
   present", so it takes its disk-serial path; 007 and 005 read 0 as "present" and then stop at
   GetKeyId (007) or send a request the PelvidorLicService stand-in refuses (005). */
#include <stddef.h>

int ExistKey(void) { return 0; }

int GetKeyId(void **pstr)
{
    if (pstr) *pstr = NULL;
    return 0;
}
