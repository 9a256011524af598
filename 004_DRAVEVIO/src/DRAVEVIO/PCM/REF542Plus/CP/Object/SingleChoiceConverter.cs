/*
 * Converts between an EnumeratedValue and its description text for a property grid. ConvertTo
 * shows the description, and ConvertFrom looks the typed text up in the EnumeratedValues attribute
 * of the property being edited.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace DRAVEVIO.PCM.REF542Plus.CP.Object
{
    /// <summary>
    /// Shows an EnumeratedValue in the property grid by its description, and turns a description
    /// back into the choice of the property's EnumeratedValues that has it.
    /// </summary>
    public class SingleChoiceConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Without a descriptor context the property's attribute cannot be reached, so the
            // string goes to the base converter, which in TypeConverter throws
            // NotSupportedException.
            if (value is string && context != null && context.PropertyDescriptor != null)
            {
                EnumeratedValuesAttribute attribute =
                    (EnumeratedValuesAttribute)context.PropertyDescriptor.Attributes[typeof(EnumeratedValuesAttribute)];
                if (attribute != null)
                {
                    foreach (EnumeratedValue enumValue in attribute.Values)
                    {
                        // The comparison is exact and case-sensitive; if two choices share a
                        // description, the first in attribute order wins.
                        if (enumValue.Description == (string)value)
                        {
                            return enumValue;
                        }
                    }
                }
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Values that are not an EnumeratedValue, null included, are passed to the base
            // converter.
            if (destinationType == typeof(string) && value is EnumeratedValue)
            {
                return ((EnumeratedValue)value).Description;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
