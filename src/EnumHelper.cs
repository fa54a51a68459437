/*
 * Turns the members of an enum type into ListItem entries for web list controls. Each entry's
 * value is the member's number as text, and its display text is either the member name or its
 * DescriptionAttribute text.
 */
using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.Web.UI.WebControls;

namespace Tool.Form
{
    public class EnumHelper
    {

        public static List<ListItem> EnumToListItem<TEnum>()
        {
            // Display texts default to member names.
            return EnumToListItem<TEnum>(EnumText.Name);
        }

        public static List<ListItem> EnumToListItem<TEnum>(EnumText name)
        {
            Type type = typeof(TEnum);
            List<ListItem> list = new List<ListItem>();
            if (type.IsEnum)
            {
                switch (name)
                {
                    case EnumText.Name:
                        // Each value is unboxed as int, so TEnum must have int as its underlying
                        // type. A TEnum that is not an enum yields an empty list rather than an
                        // error.
                        foreach (int v in Enum.GetValues(type))
                        {
                            list.Add(new ListItem(Enum.GetName(type, v), v.ToString()));
                        }
                        break;
                    case EnumText.Description:
                        foreach (Int32 v in Enum.GetValues(type))
                        {
                            string description = GetEnumDescription<TEnum>(v);
                            // A member with no description falls back to its name.
                            list.Add(new ListItem(string.IsNullOrEmpty(description) ? Enum.GetName(type, v) : description, v.ToString()));
                        }
                        break;
                }
            }
            return list;
        }


        public static string GetEnumDescription<TEnum>(int value)
        {
            Type type = typeof(TEnum);
            if (!type.IsEnum)
            {
                throw new ArgumentException("不是枚举类型");
            }
            // An undefined value has no name and returns empty. So does a member without a
            // DescriptionAttribute, and only the first such attribute is read.
            string key = Enum.GetName(type, value);
            if (key == null)
            {
                return string.Empty;
            }
            object[] objArray = type.GetField(key).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (objArray.Length == 0)
            {
                return string.Empty;
            }
            return (objArray[0] as DescriptionAttribute)?.Description;
        }
    }
}
