namespace OneRayControl
{
    /// <summary>
    /// Core types use 1 to 5 and user-level types start at 100. Because every value is explicit,
    /// adding members does not shift the others.
    /// </summary>
    public enum OneRayType
    {
        None       = 0,

        Light      = 1,
        Mesh       = 2,
        Material   = 3,
        Transform  = 4,
        Triangle   = 5,

        UserGroup  = 100,
        UserTransform = 110,
        UserInstance = 120,
        UserGroupTransform = 130,
    }

    public enum OneRayTransform
    {
        Translate   = 1, // translation component
        Scale       = 2, // scaling component
        RotateX     = 3, // rotation around x axis
        RotateY     = 4, // rotation around y axis
        RotateZ     = 5  // rotation around z axis
    }

    public enum OneRayLightType
    {
        Undef       = 0,
        Physic      = 1,
        Point       = 2,  //Point light source
        Area        = 3,  //Area light source
        Spot        = 4,  //Spotlight
        Directional = 5,  //Directional light
        Beam        = 6,  //Light spot-beam
        Ambient     = 7,  //Ambient light
        Sky         = 8,  //The sky dome
        Sun         = 9   //Directional light from the sun
    }

    /// <summary>
    /// Option codes are explicit hex values and are not listed in numeric order.
    /// </summary>
    public enum OneRayOption
    {
        RAY_GI_EMISSIVE_BACKGROUND = 0x005C, // Emissive background for global 
                                             // illumination - a constant background color
        RAY_ENABLE_GLOSSY_EFFECTS = 0x000D, // Whether glossy specular lighting effects are enabled
                                            // TRUE = spherical area light sources are used and glossy
                                            //        brdfs are evaluated.

        OPTIONS_POLYGON_FILL_MODE = 0x0022, // Draws polygons in fill mode, as oposed to edge mode.
    }

    /// <summary>
    /// COUNT gets the implicit value 9, the number of modes before it. It stays correct only while
    /// new modes are added before it and the numbering stays contiguous from 0.
    /// </summary>
    public enum OneRayRenderMode
    {
        SHADOW_CASTER = 0,                // Shadow casting

        TEX_INTENSITY_RAMP_RES = 1,       // Texture resolution for intensity ramp
        TEX_CUBEMAP_SPOT_RES = 2,         // Texture resolution for spot light cubemaps
        TEX_RADIAL_BEAM_RES = 3,          // Texture resolution for light spot-beams
        SHADOW_MAP = 4,                   // Enable shadow map for a light

        ACTIVATED = 5,                    // The light is activated or not
        DOUBLE_SIDED = 6,                 // The surface is double sided or not
        CAUSTICS = 7,                     // Enable caustics from a light
        VISIBLE_GEOMETRY = 8,             // Also render light as regular geometry

        COUNT
    };

    /// <summary>
    /// Ids are explicit and not sequential (AssignMaterial 82 comes after Regen 83), so the order
    /// of declaration has no effect on the values.
    /// </summary>
    public enum OneRayCommand
    {
        NoCommand = 0,
        EraseMesh = 15,
        Hide = 22,
        ShowAll = 23,
        ActivateTreePanel = 27,
        ViewResourceBrowser = 35,
        CmdBreak = 76, //Break a dynamic joint
        BuildCatalog = 77, //Build joint catalog for a dynamic model
        Regen = 83,
        AssignMaterial = 82,

        SelectEntity = 84,
        MoveEntity = 85,
        RotateEntity = 86,
        ScaleEntity = 87,
        DynamicInsertBlock = 88,
    }

    /// <summary>
    /// Implicit values: fStl 0, fObj 1, f3Ds 2. Inserting a member shifts every later value.
    /// </summary>
    public enum OneRayFormat
    {
        fStl = 0,
        fObj,
        f3Ds
    };

}
