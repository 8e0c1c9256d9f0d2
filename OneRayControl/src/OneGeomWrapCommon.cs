namespace OneRayControl
{
    /// <summary>
    /// Values 3 and 4 are unused, and the values are explicit, so adding a member does not renumber
    /// the others.
    /// </summary>
    public enum AnEntityType
    {
        None                = 0,
        /////////////////////////////////////////
        // NURBS Curve Types
        // These need to be singular.
        /////////////////////////////////////////
        NurbsCurve            = 1,
        Brep                = 2,
        PolyBrep            = 5,

        VcgMesh             = 6,
    }

    public enum AnBooleanOperatorType
    {
        None                = 0,
        Sum                    = 1,
        Difference            = 2,
        Intersection        = 3,
    }

    /// <summary>
    /// Values run from 0 to 4, from real-time to high-quality global illumination.
    /// default(RenderMode) is RenderRealTime.
    /// </summary>
    public enum RenderMode
    {
        RenderRealTime       = 0,    //RealTime mode:
        RenderRealTimeShadow = 1,    //RealTime shadow mode:
        RenderRaiTrace       = 2,    //Traditional ray-trace mode
        RenderRaiTraceGI     = 3,    //Ray Tracing with Global Illumination
        RenderRaiTraceGIHQ   = 4     //Ray Tracing with GI HighQuality

    }

    /// <summary>
    /// default(OneRayVisibility) is Hide, so an unset field means hidden.
    /// </summary>
    public enum OneRayVisibility
    {
        Hide             = 0, //Hide object
        Show             = 1, //Show object
    }

    public enum NodeType
    {
        //1D System transform Group
        Type_SYSTEM = 1,
        //2D 图形数据库结点
        Type_DB     = 2,
        //3D ROOT，Scene manager帮助保留模型说明
        Type_ROOT   = 512,
        //FOLDER CLASS 对象的目录定义，标记为FOLDER的就是folder了
        Type_FOLDER = 1024,
    }

    // Units.
    public enum OneRayUnit
    {
        //No units
        None          = 0,
        //Meter
        Meter         = 1,
        //Decimeter
        Decimeter     = 2,
        //Centimeter
        Centimeter    = 3
    }
}
