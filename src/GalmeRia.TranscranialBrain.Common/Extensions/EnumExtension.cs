/*
 * Extension methods that turn enum values into EnumExpand items for lists and drop-downs.
 * GetHasEnumList checks every defined member against a flags value, and GetEnumList takes all
 * members. Both pass each member through ConvertEnumExpand. That method reads the member's name
 * and integer value, and gets its DisplayAttribute name by reflection through GetAttribute and
 * ToDisplayName.
 */
using GalmeRia.TranscranialBrain.Common.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace GalmeRia.TranscranialBrain.Common.Extensions
{
    public static class EnumExtension
    {
        public static IEnumerable<T> GetHasEnumList<T>(this T e) where T : Enum
        {
            foreach (T value in Enum.GetValues(typeof(T)).Cast<T>())
            {
                // HasFlag is true when all of the member's bits are set in e, so a member with
                // value 0 is always yielded. For example, with None=0, A=1, B=2 and e=A|B, the
                // result is None, A, B.
                if (e.HasFlag(value))
                    yield return value;
            }
        }
        public static IEnumerable<EnumExpand> GetHasExpandEnumList<T>(this T e) where T : Enum
        {
            return GetHasEnumList(e).Select(p => ConvertEnumExpand(p, true));
        }

        /// <summary>
        /// Enum Attribute
        /// </summary>
        private static T GetAttribute<T, E>(this E value) where T : Attribute
        {
            // Looks up the field named by ToString, so value must be a single named member. A
            // combined flags value such as A|B has no field of that name, and indexing [0] throws.
            return (T)value.GetType().GetMember(value.ToString())[0].GetCustomAttributes(typeof(T), false).FirstOrDefault();
        }
        private static string ToDisplayName<T>(this T value)
        {
            DisplayAttribute displayAttribute = value.GetAttribute<DisplayAttribute, T>();

            // Falls back to the member name when the member has no DisplayAttribute.
            if (displayAttribute != null) return displayAttribute.Name;
            else return value.ToString();
        }
        public static IEnumerable<EnumExpand> GetEnumList<T>(this T value, bool toStringMethodIsDisplayName = true) where T : Enum
        {
            return Enum.GetValues(typeof(T)).Cast<T>().Select(p => ConvertEnumExpand(p, toStringMethodIsDisplayName));
        }
        /// <param name="toStringMethodIsDisplayName">ToString methodu enumun ToStringi mi, DisplayAttribute adı mı dönsün</param>
        public static EnumExpand ConvertEnumExpand<T>(this T value, bool toStringMethodIsDisplayName) where T : Enum
        {
            // Convert.ToInt32 throws OverflowException for an enum whose underlying value lies
            // outside the int range.
            return new EnumExpand(toStringMethodIsDisplayName) { Text = value.ToString(), Value = Convert.ToInt32(value), DisplayName = value.ToDisplayName<T>() };
        }

    }
}
