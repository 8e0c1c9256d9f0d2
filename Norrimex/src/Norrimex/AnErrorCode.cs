/*
 * Outcome codes with fixed integers, OK being zero and four other states after it.
 */
namespace Norrimex
{
    public enum AnErrorCode
    {
        OK = 0,
        ERROR = 1,
        TYPENOTFOUND = 2,
        STOP = 3,
        COMPLETED = 4,
    }
}
