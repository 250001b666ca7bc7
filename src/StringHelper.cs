/*
 * Text helpers for the generated script. Format fills only the numbered places {0}, {1}, ... of a
 * template, so the literal braces of the script in JavascriptFormats stay as they are.
 */
using System;
using System.Text.RegularExpressions;

namespace SiliverlightJavascriptIntelli
{
    public static class StringHelper
    {
        private static readonly Regex numberedPlace = new Regex(@"\{(\d+)\}");

        /// <summary>
        /// Puts each value in place of its number; a null value gives empty text.
        /// </summary>
        public static string Format(string template, params object[] values)
        {
            return numberedPlace.Replace(template, delegate(Match place)
            {
                return Convert.ToString(values[int.Parse(place.Groups[1].Value)]);
            });
        }

        /// <summary>
        /// Drops the line breaks, spaces and commas that the last generated function leaves behind.
        /// </summary>
        public static string RemoveFunctionTrailingChars(string text)
        {
            return text.TrimEnd('\r', '\n', ' ', ',');
        }

        public static string ConvertToJSBool(bool value)
        {
            return value ? "true" : "false";
        }

        public static string FirstLetterToLower(string name)
        {
            if (string.IsNullOrEmpty(name))
                return name;
            return char.ToLower(name[0]) + name.Substring(1);
        }
    }
}
