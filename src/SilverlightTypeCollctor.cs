/*
 * Builds SilverlightType descriptions by reflection over the types of TypeHelper.agClrAssembly.
 * GetTypesToGenerateJavascriptFor fills a new list through
 * IterateOverAllTypesInAgclrAndConvertToSilverlightType, which keeps only public types and passes
 * each one to ConvertCLRTypeToSilverlightType. That method sets the name, hierarchy, primitive
 * flag and base type name first. It then collects static fields, properties, methods and events,
 * handing the owning SilverlightType to each member converter.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace SiliverlightJavascriptIntelli
{
    public static class SilverlightTypeCollctor
    {
        public static List<SilverlightType> GetTypesToGenerateJavascriptFor()
        {
            List<SilverlightType> ReturnValues = new List<SilverlightType>();
            IterateOverAllTypesInAgclrAndConvertToSilverlightType(ReturnValues);
            return ReturnValues;
        }

        /// <summary>
        /// Appends to the caller's list rather than replacing it, so calling it twice on one list
        /// adds every type twice. Type.IsPublic is false for nested types, so publicly nested types
        /// are skipped as well.
        /// </summary>
        public static void IterateOverAllTypesInAgclrAndConvertToSilverlightType(List<SilverlightType> ReturnValues)
        {
            foreach (Type curCLRTypeToExtractTypeDataFrom in TypeHelper.agClrAssembly.GetTypes())
            {
                if (curCLRTypeToExtractTypeDataFrom.IsPublic)
                    ReturnValues.Add(ConvertCLRTypeToSilverlightType(curCLRTypeToExtractTypeDataFrom));
            }
        }
        
        public static SilverlightType ConvertCLRTypeToSilverlightType(Type curCLRTypeToExtractTypeDataFrom)
        {
            SilverlightType newSilverlightType = new SilverlightType();
            newSilverlightType.Name = TypeHelper.ConvertTypeToString(curCLRTypeToExtractTypeDataFrom);
            newSilverlightType.SetTypeHierhcy(curCLRTypeToExtractTypeDataFrom);
            // The flag is the negation of IsFromDependencyObject and later becomes the third
            // template argument in GetConverterForType.
            newSilverlightType.CanBePrimitiveType = !TypeHelper.IsFromDependencyObject(curCLRTypeToExtractTypeDataFrom);
            newSilverlightType.BaseTypeName = TypeHelper.ConvertTypeToString(curCLRTypeToExtractTypeDataFrom.BaseType);
            // Members are gathered after the type-level values are set, so each member converter
            // receives newSilverlightType with those values already filled.
            IterateAndAddStaticFields(curCLRTypeToExtractTypeDataFrom, newSilverlightType);
            IterateAndAddProperties(curCLRTypeToExtractTypeDataFrom, newSilverlightType);
            IterateAndAddMethods(curCLRTypeToExtractTypeDataFrom, newSilverlightType);
            IterateAndAddEvents(curCLRTypeToExtractTypeDataFrom, newSilverlightType);
            return newSilverlightType;
        }

        private static void IterateAndAddStaticFields(Type curCLRTypeToExtractTypeDataFrom, SilverlightType newSilverlightType)
        {
            foreach (FieldInfo curFieldInfo in curCLRTypeToExtractTypeDataFrom.GetFields(BindingFlags.Static | BindingFlags.Public))
            {
                // Keeps only public static fields whose type passes IsFromDependencyProperty or
                // IsEnum; all other public static fields are ignored.
                if (TypeHelper.IsFromDependencyProperty(curFieldInfo.FieldType) || TypeHelper.IsEnum(curFieldInfo.FieldType))
                    newSilverlightType.StaticFields.Add(SilverlightStaticField.ConvertFieldInfoToSilverlightStaticDependencyProperty(curFieldInfo, newSilverlightType));
            }
        } 



        private static void IterateAndAddEvents(Type curCLRTypeToExtractTypeDataFrom, SilverlightType newSilverlightType)
        {
            foreach (EventInfo curEventInfo in curCLRTypeToExtractTypeDataFrom.GetEvents())
            {
                newSilverlightType.Events.Add(SilverlightEvent.ConvertEventInfoToSilverlightEvent(curEventInfo, newSilverlightType));
            }
        }

        public static void IterateAndAddMethods(Type curCLRTypeToExtractTypeDataFrom, SilverlightType newSilverlightType)
        {
            foreach (MethodInfo curMethodInfo in curCLRTypeToExtractTypeDataFrom.GetMethods())
            {
                // IsSpecialName excludes compiler-marked methods such as property get_/set_
                // accessors, event add_/remove_ accessors and operators; properties and events are
                // collected separately.
                if (!curMethodInfo.IsSpecialName)
                    newSilverlightType.Methods.Add(SilverlightMethod.ConvertMethodInfoToSilverlightMethod(curMethodInfo, newSilverlightType));
            }
        }

        public static void IterateAndAddProperties(Type curCLRTypeToExtractTypeDataFrom, SilverlightType newSilverlightType)
        {
            // GetProperties() with no flags returns public instance and static properties,
            // inherited ones included.
            foreach (PropertyInfo curPropertyInfo in curCLRTypeToExtractTypeDataFrom.GetProperties())
            {
                newSilverlightType.Properties.Add(SilverlightProperty.ConvertPropertyInfoToSilverlightProperty(curPropertyInfo, newSilverlightType));
            }
        }

    }
}
