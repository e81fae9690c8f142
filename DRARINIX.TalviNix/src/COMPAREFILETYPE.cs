namespace DRARINIX.TalviNix
{
    /// <summary>
    /// The kind of compare the compare dialogs choose and the parts compare tools run, handed between
    /// them as a number through the model compare document. The dialogs and the tools of the two
    /// versions name the same kinds differently; those names are one value.
    /// </summary>
    public enum COMPAREFILETYPE
    {
        INVALID_COMPARE = -1,
        PART_PART = 0,
        PART_TO_PART = PART_PART,
        CLOUD_PART,
        CP_PC = CLOUD_PART,
        PART_TO_POINTS = CLOUD_PART,
        TESSELATION_PART,
        TESS_PART = TESSELATION_PART,
        PART_TO_TESSELATION = TESSELATION_PART,
        TESSELATION_TESSELATION,
        TESS_TESS = TESSELATION_TESSELATION,
        PART_TO_TESSPOINT = TESSELATION_TESSELATION,
        TESS_PNTCLD,
        POINTCLOUD_TO_TESSELATION = TESS_PNTCLD,
        CC_CC,
        POINTCLOUD_TO_GEOMETRY = CC_CC,
        REVERSE_CC_CC,
        ASSM_ASSM,
        ASSEMBLY_TO_ASSEMBLY = ASSM_ASSM,
        ASSM_PART,
        ASSEMBLY_TO_PART = ASSM_PART,
        ASSEMBLY_TO_POINTCLOUD,
        PCF_PCF,
        PCF_PLT,
        PCF_ASSM,
        INCOMPATIBLE
    }
}
