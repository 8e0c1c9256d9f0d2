/*
 * Result codes with PF_OK as zero and four other states numbered after it.
 */
namespace Norrimex
{
    public enum TAFErrorCode
    {
        PF_OK = 0,
        PF_ALREADYEXIST = 1,
        PF_TAF_NOTEXIST = 2,
        PF_NAME_NOTCORRECT = 3,
        PF_NOTFIND = 4
    }
}
