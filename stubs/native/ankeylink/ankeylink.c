/* Stand-in for ankeylink.dll (Eutron SmartKey network driver, entry AnKeylink): no key.
   Every call sets the KEY_NET status field to -1 (ST_NONE_KEY) and returns -1. With the Int16
   enums of SmartKey.cs and Pack=1 the status field sits at byte offset 108. */
#include <string.h>

short AnKeylink(unsigned char *key)
{
    short status = -1;
    if (key) memcpy(key + 108, &status, sizeof status);
    return -1;
}
