/*
 * A public static field of a reflected type that the script exposes: an enum value, or a
 * dependency-property field such as FrameworkElement.WidthProperty. Fields compare equal by name
 * and type, so a subclass does not write again a field that its base type already has.
 */
using System;
using System.Reflection;

namespace SiliverlightJavascriptIntelli
{
    public class SilverlightStaticField : IJavascriptConvertable
    {
        private SilverlightType belongsTo;
        private string name;
        private string type;
        private bool isEnumValue;

        public static SilverlightStaticField ConvertFieldInfoToSilverlightStaticDependencyProperty(FieldInfo curFieldInfoToConvert, SilverlightType belongsTo)
        {
            SilverlightStaticField ReturnValue = new SilverlightStaticField();
            ReturnValue.belongsTo = belongsTo;
            ReturnValue.name = curFieldInfoToConvert.Name;
            ReturnValue.type = TypeHelper.ConvertTypeToString(curFieldInfoToConvert.FieldType);
            ReturnValue.isEnumValue = TypeHelper.IsEnum(curFieldInfoToConvert.FieldType);
            return ReturnValue;
        }

        public string ToJavascript()
        {
            if (isEnumValue)
                return StringHelper.Format(JavascriptFormats.StaticEnumValue, name, type);
            // The template adds the ending Property back after the name.
            string nameWithoutProperty = name.EndsWith("Property") ? name.Substring(0, name.Length - "Property".Length) : name;
            return StringHelper.Format(JavascriptFormats.StaticDependencyProperty, nameWithoutProperty, belongsTo.Name, type);
        }

        public override bool Equals(object obj)
        {
            if (obj is SilverlightStaticField)
                return this.name == ((SilverlightStaticField)obj).name && this.type == ((SilverlightStaticField)obj).type;
            else
                return base.Equals(obj);
        }
        public static bool operator ==(SilverlightStaticField x, SilverlightStaticField y)
        {
            return object.ReferenceEquals(x, null) ? object.ReferenceEquals(y, null) : x.Equals(y);
        }
        public static bool operator !=(SilverlightStaticField x, SilverlightStaticField y)
        {
            return !(x == y);
        }
    }
}
