/*
 * Result codes: success is zero, a bad parameter one, other errors two.
 */
namespace AnGdalNet
{
    enum Status
    {
        SUCCESS = 0,
        BAD_PARAM = 1,
        ERROR = 2
    }
}
