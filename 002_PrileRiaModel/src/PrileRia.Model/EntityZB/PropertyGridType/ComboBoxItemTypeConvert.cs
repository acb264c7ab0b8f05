using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;

namespace PrileRia.Model.EntityZB.PropertyGridType
{
    /// <summary>
    /// PropertyGrid下拉列表转换器基类：子类在GetConvertHash()中向_hash添加（值, 显示文字）
    /// </summary>
    public abstract class ComboBoxItemTypeConvert : TypeConverter
    {
        /// <summary>
        /// 值 → 显示文字（按添加顺序）
        /// </summary>
        protected OrderedDictionary _hash = new OrderedDictionary();

        public ComboBoxItemTypeConvert()
        {
            GetConvertHash();
        }

        /// <summary>
        /// 填充下拉项
        /// </summary>
        public abstract void GetConvertHash();

        #region 下拉列表
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ArrayList values = new ArrayList();
            foreach (DictionaryEntry de in _hash) values.Add(ToPropertyType(context, de.Key));
            return new StandardValuesCollection(values);
        }
        #endregion

        #region 值与显示文字的转换
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// 显示文字 → 值
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                foreach (DictionaryEntry de in _hash)
                    if (de.Value.ToString() == (string)value) return ToPropertyType(context, de.Key);
                return ToPropertyType(context, value);
            }
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// 值 → 显示文字
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null)
            {
                foreach (DictionaryEntry de in _hash)
                    if (de.Key.ToString() == value.ToString()) return de.Value.ToString();
                return value.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// 把值换成属性自身的类型（如string属性存"1"）
        /// </summary>
        private static object ToPropertyType(ITypeDescriptorContext context, object key)
        {
            if (context != null && context.PropertyDescriptor != null && context.PropertyDescriptor.PropertyType == typeof(string))
                return key.ToString();
            return key;
        }
        #endregion
    }
}
