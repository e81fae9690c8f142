using System;
using System.Reflection;

namespace DRARINIX.EnSuiteUIUtility
{
    public static class EnumUtility
    {
        /// <summary>
        /// The StringValue text of the enum value, or its name when the field has none.
        /// </summary>
        public static string StringValueOf(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            if (field != null)
            {
                StringValueAttribute[] attributes = (StringValueAttribute[])field.GetCustomAttributes(typeof(StringValueAttribute), false);
                if (attributes.Length > 0)
                {
                    return attributes[0].Value;
                }
            }
            return value.ToString();
        }
    }
}
