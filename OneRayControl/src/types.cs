namespace OneRayControl
{
    /// <summary>
    /// default(IwFileType) is IW_ASCII.
    /// </summary>
    public enum IwFileType
    {
        IW_ASCII  = 0,
        IW_BINARY = 1
    }

    /// <summary>
    /// default(IwPolyBooleanOperationType) is IW_PBO_UNION. PARTIAL_MERGE differs from MERGE only
    /// in reporting intersection curves.
    /// </summary>
    public enum IwPolyBooleanOperationType
    {
        IW_PBO_UNION            = 0, // Creates a unified outer shell.  Does not report intersection curves.
        IW_PBO_INTERSECTION     = 1, // Creates the intersection of all shells.
        IW_PBO_DIFFERENCE       = 2, // Subtracts all subsequent polymeshes.
        IW_PBO_MERGE            = 3, // Creates a joined unit containing all polymeshes.  Does not report intersection curves.
        IW_PBO_PARTIAL_MERGE    = 4, // Creates a joined unit containing all polymeshes.  Reports intersection curves.
        IW_PBO_EXTRACT_SEPARATE = 5  // Separates two enclosed volumes.  Reports relation and intersection curves.
    }
}
