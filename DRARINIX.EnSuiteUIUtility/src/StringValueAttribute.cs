using System;

namespace DRARINIX.EnSuiteUIUtility
{
    /// <summary>The text shown for an enum value in settings lists (read by EnumUtility.StringValueOf).</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StringValueAttribute : Attribute
    {
        public StringValueAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }
}
