/*
 * Defines entity type codes and status codes; the extra names in each enum are aliases with the
 * same numeric value, so SUCCESS equals Ok and is 0.
 */
namespace OneGeomLib
{
    public enum OneEntType
    {
        LinearEnt = 3, //Type_Line, 直线
        ArcEnt = 4,////Type_Arc, 圆弧,
        OneLine = LinearEnt,
        OneArc = ArcEnt,
    }

    /// <summary>
    /// 定义返回的状态信息
    /// </summary>
    public enum OneStatus
    {
        Ok = 0,
        Fail = 1,
        BadParam = 6,
        FileNotFound = 3,   //文件不存在
        OK = Ok, SUCCESS = Ok, eCodeSuccess = Ok,
        eCodeFailure = Fail, Error = Fail, MISSED_TARGET = Fail,
        eCodeParameterIsNULL = BadParam, NULL_POINTER = BadParam, InputError = BadParam, InvalidInput = BadParam,

    }
}
