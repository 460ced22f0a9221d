/*
 * Converts the PackageHeader and PackageTailer enums to and from fixed display labels for designer
 * drop-downs. Each converter keeps a dictionary from enum value to label: GetStandardValues offers
 * its keys as the list, ConvertTo looks up a value's label, and ConvertFrom maps an exact label
 * back to its value. Anything else goes to the base TypeConverter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace OBDAFEN.TcpIp
{
    public class PackageHeaderConverter : TypeConverter
    {
        /// <summary>
        /// ConvertTo indexes this by key, so an enum value without an entry throws
        /// KeyNotFoundException; ConvertFrom searches by label, so labels must stay distinct.
        /// </summary>
        private Dictionary<PackageHeader, string> _dict;//to save values and display names

        /// <summary>
        /// constructor
        /// </summary>
        public PackageHeaderConverter()
            : base()
        {
            //add values & names
            _dict = new Dictionary<PackageHeader, string>()
            {
                {PackageHeader.None, "None"},
                {PackageHeader.STX, "STX(0x02)"},
            };
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Returning true makes the property grid show a drop-down list.
            return true;//true means combo box
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Only keys in the dictionary appear in the list, so a new enum member needs an entry
            // here too.
            return new StandardValuesCollection(_dict.Keys);
        }

        /// <summary>
        /// convert from customized value to class value
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // to string
            if (destinationType == typeof(string)
                && value != null && value.GetType() == typeof(PackageHeader)) return _dict[(PackageHeader)value];
            else return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Strings are accepted here; other source types only if the base converter accepts
            // them.
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// convert from class value to customized value
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // from string
            if (value != null && _dict.ContainsValue(value.ToString()))
            {
                // ContainsValue has already confirmed the label, and labels are distinct, so this
                // picks its single key; "STX(0x02)" yields PackageHeader.STX. The comparison is
                // exact and case-sensitive, so "stx(0x02)" falls to the base converter.
                return _dict.Where(x => x.Value == value.ToString()).FirstOrDefault().Key;
            }
            else return base.ConvertFrom(context, culture, value);
        }
    }


    /// <summary>
    /// Same scheme as PackageHeaderConverter with five labels, for example CRLF shown as
    /// "CR,LF(0x0D,0x0A)".
    /// </summary>
    public class PackageTailerConverter : TypeConverter
    {
        /// <summary>
        /// Keys must cover every PackageTailer value that is converted to string, and labels must
        /// stay unique for the reverse lookup.
        /// </summary>
        private Dictionary<PackageTailer, string> _dict;//to save values and display names

        /// <summary>
        /// constructor
        /// </summary>
        public PackageTailerConverter()
            : base()
        {
            //add values & names
            _dict = new Dictionary<PackageTailer, string>()
            {
                {PackageTailer.None, "None"},
                {PackageTailer.ETX, "ETX(0x03)"},
                {PackageTailer.CR, "CR(0x0D)"},
                {PackageTailer.LF, "LF(0x0A)"},
                {PackageTailer.CRLF, "CR,LF(0x0D,0x0A)"}
            };
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // True gives a drop-down list in the property grid.
            return true;//true means combo box
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The list consists of exactly this dictionary's keys.
            return new StandardValuesCollection(_dict.Keys);
        }

        /// <summary>
        /// convert from customized value to class value
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // to string
            if (destinationType == typeof(string)
                && value != null && value.GetType() == typeof(PackageTailer)) return _dict[(PackageTailer)value];
            else return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Strings are convertible; other types defer to the base converter.
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// convert from class value to customized value
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // from string
            if (value != null && _dict.ContainsValue(value.ToString()))
                return _dict.Where(x => x.Value == value.ToString()).FirstOrDefault().Key;
            else return base.ConvertFrom(context, culture, value);
        }

    }
}
