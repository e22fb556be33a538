/*
 * Converts values to and from a "TypeFullName:text" string. ConvertTo joins the value's full type
 * name and its ToString() result with a colon. ConvertFrom splits at the first colon, finds the
 * type through FindType, and hands the remaining text to that type's own TypeConverter.
 */
using System;

namespace DevExpress.Web.ASPxDataControls.Internal {
    using System.ComponentModel;
    using System.Globalization;

    public class ObjectConverter : TypeConverter {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            if (value != null) {
                if (value is String) {
                    string s = ((string)value).Trim();
                    char[] separator = { ':' };
                    // With a count of 2, only the first colon splits, so the text may contain
                    // colons: "System.String:a:b" gives type "System.String" and text "a:b". Input
                    // without a colon, including an empty string, returns null.
                    string[] strings = s.Split(separator, 2);
                    if (strings.Length == 2) {
                        Type type = FindType(strings[0]);
                        return TypeDescriptor.GetConverter(type).ConvertFrom(context, culture, strings[1]);
                    }
                    else
                        return null;
                }
                else
                    return base.ConvertFrom(context, culture, value);
            }
            else
                return null;
        }
        private static Type FindType(string typeName) {
            // Type.GetType resolves a plain full name only in this assembly and mscorlib, so the
            // other loaded assemblies are searched next, and the first match wins.
            Type type = Type.GetType(typeName);
            if (type != null)
                return type;
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies()) {
                type = assembly.GetType(typeName);
                if (type != null)
                    return type;
            }
            return null;
        }
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            if (destinationType == typeof(string)) {
                // Example: the integer 42 becomes "System.Int32:42", and null becomes an empty
                // string, which ConvertFrom turns back into null.
                if (value != null)
                    return value.GetType().FullName + ":" + value.ToString();
                else
                    return "";
            }
            else
                return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
