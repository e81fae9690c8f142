/*
 * COM-visible layouts for a material: a name pointer, one property count, and two raw arrays
 * holding property info entries and property kinds.
 */
using System.Runtime.InteropServices;

namespace UnifiedInterop
{
    [ComVisible(true)]
    public struct MATERIAL
    {
        public unsafe char* m_bstrMaterialName;
        /// <summary>
        /// This single count is the only length given for both arrays below.
        /// </summary>
        public int m_iMaterialPropertiesCount;
        public unsafe MATERIAL_PROPERTY_INFO *m_arrayMaterialProperties;
        public unsafe MATERIAL_PROPERTY      *m_arrayPropertyTypes;
    } ;

    [ComVisible(true)]
    public enum MATERIAL_PROPERTY
    {
        DENSITY,
        POISSONS_RATIO,
        ELASTIC_MODULUS,
        SHEAR_MODULUS,
        TENSILE_STRENGTH,
        COMPRESSIVE_STRENGTH,
        YIELD_STRENGTH,
        THERMAL_EXPANSION_COEFFICIENT,
        THERMAL_CONDUCTIVITY,
        SPECIFIC_HEAT,
        MATERIAL_DUMPING_RATIO
    } ;

    [ComVisible(true)]
    public struct MATERIAL_PROPERTY_INFO
    {
        /// <summary>
        /// Name and value are raw char pointers, with the value's type given separately.
        /// </summary>
        public unsafe char *    m_bstrPropertyName;
        public unsafe char *    m_bstrPropertyValue;
        public VALUE_TYPE       m_enumValueType;
    } ;
}
