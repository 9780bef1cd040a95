/*
 * Reads the DescriptionAttribute text of an enum value, falling back to the value's name.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace BrazilFootballGameDomainModel.Values
{
    public static class ReflectionHelpers
    {
        /// <summary>
        /// 获取枚举类的描述
        /// </summary>
        /// <param name="objEnum"></param>
        /// <returns></returns>
        public static string GetCustomDescription(object objEnum)
        {
            // The value must be a single named member, because its ToString name is looked up as a
            // field. For example, LuckyDrawRuleType.UserLimit finds the field UserLimit, while a
            // combined or undefined value has no such field.
            FieldInfo fi = objEnum.GetType().GetField(objEnum.ToString());
            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);  //获取描述属性

            return (attributes.Length > 0) ? attributes[0].Description : objEnum.ToString();
        }

        public static string Description(this Enum value)
        {
            return GetCustomDescription(value);
        }
    }
}
