/*
 * Assembles the complete generated script for a list of SilverlightType descriptions. The output
 * is, in order, the converter block, the TypeSafety helpers, the Host/Content/Settings wrappers,
 * and then each type's own JavaScript from ToJavascript(IsRunTime). The single-argument overload
 * passes IsRunTime as false.
 */
using System;
using System.Collections.Generic;

namespace SiliverlightJavascriptIntelli
{
    public static class SilverlightTypestoJavascriptConverter
    {
        public static String GetJavascriptTextForSilverlightTypes(List<SilverlightType> TypesToGenerateJavascriptFor, Boolean IsRunTime)
        {
            String returnValue = String.Empty;
            returnValue += JavaScriptConvertersGenerator.GetConverterJavascript(TypesToGenerateJavascriptFor);
            returnValue += JavascriptStaticFormats.TypeSafety;
            returnValue += JavascriptStaticFormats.HostTypes;
            returnValue += GetTypesJavascript(TypesToGenerateJavascriptFor, IsRunTime);

            return returnValue;
        }

        private static string GetTypesJavascript(List<SilverlightType> TypesToGenerateJavascriptFor, bool IsRunTime)
        {
            String returnValue = String.Empty;
            foreach (SilverlightType type in TypesToGenerateJavascriptFor)
            {
                // Concatenates each type's text in list order, passing the same IsRunTime value to
                // every type.
                returnValue += type.ToJavascript(IsRunTime);
            }

            return returnValue;
        }

        public static string GetJavascriptTextForSilverlightTypes(List<SilverlightType> TypesToGenerateJavascriptFor)
        {
            return GetJavascriptTextForSilverlightTypes(TypesToGenerateJavascriptFor, false);
        }
    }
}
