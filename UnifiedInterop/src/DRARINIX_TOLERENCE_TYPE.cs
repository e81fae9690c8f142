/*
 * Tolerance types with explicit codes 0 through 25, followed by a second run numbered implicitly
 * from 1000 up to 1008.
 */
using System.Runtime.InteropServices;
namespace UnifiedInterop
{
    [ComVisible(true)]
    public enum DRARINIX_TOLERENCE_TYPE
    {
        /// <summary>
        /// Value 0, distinct from DRARINIX_TOLERENCE_TYPE_NONE below, which is 1000 despite the
        /// similar name.
        /// </summary>
        DRARINIX_TOLERENCE_NONE = 0,
        DRARINIX_TOLERENCE_NUM2 = 1,
        DRARINIX_TOLERENCE_ANS_NUM2 = 2,
        DRARINIX_TOLERENCE_DIN_NUM2 = 3,
        DRARINIX_TOLERENCE_SGL_NUM2 = 4,
        DRARINIX_TOLERENCE_INC_NUM2 = 5,
        DRARINIX_TOLERENCE_ALP1 = 6,
        DRARINIX_TOLERENCE_ALP2 = 7,
        DRARINIX_TOLERENCE_ALP3 = 8,
        DRARINIX_TOLERENCE_0_7 = 9,
        DRARINIX_TOLERENCE_1_0 = 10,
        DRARINIX_TOLERENCE_ISO_NUM = 11,
        DRARINIX_TOLERENCE_ISO_ALPH1 = 12,
        DRARINIX_TOLERENCE_ISO_ALPH2 = 13,
        DRARINIX_TOLERENCE_CPL_FLA1 = 14,
        DRARINIX_TOLERENCE_CPL_FLA3 = 15,
        DRARINIX_TOLERENCE_CPL_50A1 = 16,
        DRARINIX_TOLERENCE_CPL_50A3 = 17,
        DRARINIX_TOLERENCE_CPL_75A1 = 18,
        DRARINIX_TOLERENCE_CPL_75A3 = 19,
        DRARINIX_TOLERENCE_MTL_A1N2 = 20,
        DRARINIX_TOLERENCE_ISO_COMB = 21,
        /// <summary>
        /// RES1 to RES4 take 22 to 25, the last of the explicit codes.
        /// </summary>
        DRARINIX_TOLERENCE_RES1 = 22,
        DRARINIX_TOLERENCE_RES2 = 23,
        DRARINIX_TOLERENCE_RES3 = 24,
        DRARINIX_TOLERENCE_RES4 = 25,

        // Further names the model tree (MelveTor) uses, values of their own.
        DRARINIX_TOLERENCE_TYPE_NONE = 1000,
        /// <summary>
        /// Value 1001; each later name adds one, so DM_BILATERALSIZE_PLUSMINUS is 1008.
        /// </summary>
        DRARINIX_TOLERENCE_TYPE_EQUAL_BILATTERAL,
        DM_UNILATERALDEVADD_PLUS,
        DM_UNILATERALDEVSUB_MINUS,
        DM_SYMMETRICALPOSITION_PLUS,
        DM_MMVS_NONMEASURED,
        DM_PLTT_PLUMIN,
        DM_PLTT_DEVPLUMIN,
        DM_BILATERALSIZE_PLUSMINUS,
    };
}
