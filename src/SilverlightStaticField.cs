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
        #region Constructors
        public SilverlightStaticField(SilverlightType belongsTo)
        {
            this.belongsTo = belongsTo;
        }

        public static SilverlightStaticField ConvertFieldInfoToSilverlightStaticDependencyProperty(FieldInfo curFieldInfoToConvert, SilverlightType belongsTo)
        {
            SilverlightStaticField ReturnValue = new SilverlightStaticField(belongsTo);
            ReturnValue.Name = curFieldInfoToConvert.Name;
            ReturnValue.Type = TypeHelper.ConvertTypeToString(curFieldInfoToConvert.FieldType);
            ReturnValue.IsEnumValue = TypeHelper.IsEnum(curFieldInfoToConvert.FieldType);
            return ReturnValue;
        }
        #endregion

        #region Members
        private SilverlightType belongsTo;

        public SilverlightType BelongsTo
        {
            get { return belongsTo; }
            set { belongsTo = value; }
        }
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string type;

        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        private bool isEnumValue;

        public bool IsEnumValue
        {
            get { return isEnumValue; }
            set { isEnumValue = value; }
        }
        #endregion

        #region ToJavascript
        public string ToJavascript()
        {
            if (IsEnumValue)
                return StringHelper.Format(JavascriptFormats.StaticEnumValue, Name, Type);
            // The template adds the ending Property back after the name.
            string nameWithoutProperty = Name.EndsWith("Property") ? Name.Substring(0, Name.Length - "Property".Length) : Name;
            return StringHelper.Format(JavascriptFormats.StaticDependencyProperty, nameWithoutProperty, BelongsTo.Name, Type);
        }
        #endregion

        public override bool Equals(object obj)
        {
            if (obj is SilverlightStaticField)
                return this.Name == ((SilverlightStaticField)obj).Name && this.Type == ((SilverlightStaticField)obj).Type;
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
