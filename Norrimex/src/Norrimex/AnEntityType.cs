/*
 * Drawing entity kinds, with explicit values 0 to 6 fixing their integer form.
 */
namespace Norrimex
{
    public enum AnEntityType
    {
        LINE = 0,
        LWPOLYLINE = 1,
        POLYLINE = 2,
        CIRCLE = 3,
        TEXT = 4,
        POINT = 5,
        IMAGE = 6,
    }
}
