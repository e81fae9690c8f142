/*
 * COM interface for a design variant. Properties, keyed by PROPERTY or by a name string, are
 * written with a value, unit and value type. They are read back either by key or by walking a
 * count plus an indexed getter.
 */
using System;
using System.Runtime.InteropServices;

namespace UnifiedInterop
{
    [ComVisible(true)]
    [Guid("69B13CA8-E8F0-46B5-9D4B-9ABEA53962B3")]
    public interface IDesignVariant
    {
        unsafe void AddVariantProperty(PROPERTY Property_in, sbyte* Value_in, UNITS ValueUnit_in,VALUE_TYPE ValueType);

        unsafe void AddVariantMetaProperty(sbyte* PropertyName, sbyte* Value_in, UNITS ValueUnit_in, VALUE_TYPE ValueType);

        void SetActive();

        string GetVariantName();

        /// <summary>
        /// The active state comes back as a short rather than a bool.
        /// </summary>
        short IsActive();

        void GetVariantProperty(PROPERTY Property_in, out string PropertyValue_out, out UNITS PropertyValueUnit_out, out VALUE_TYPE PropertyValueType_out);

        int GetVariantPropertiesCount(); 

        /// <summary>
        /// Pairs with GetVariantPropertiesCount; name, value, unit and type all return as out
        /// parameters.
        /// </summary>
        void GetVariantPropertyAt(int Index_in ,out string PropertyName_out, out string PropertyValue_out, out UNITS PropertyValueUnit_out, out VALUE_TYPE PropertyValueType_out);

        int GetVariantMetaPropertiesCount(); 

        void GetVariantMetaPropertyAt(int Index_in, out string PropertyName_out, out string PropertyValue_out,out UNITS PropertyValueUnit_out, out VALUE_TYPE PropertyValueType_out);
    }
}
