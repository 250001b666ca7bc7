/*
 * Models one method parameter for the generated script and renders it as a single parameter
 * comment through JavascriptParamCommentFormat. A parameter is built either from a reflected
 * ParameterInfo, which links it to its method and looks up its description, or from an explicit
 * name, type and description. In the second case SilverlightMethod's constructor attaches the
 * owner afterwards. Unlike methods and properties, the name is kept exactly as given, and equality
 * compares name and type.
 */
using System;

namespace SiliverlightJavascriptIntelli
{
    public class SilverlightParameter : IJavascriptConvertable
    {
        #region Constructors

        public SilverlightParameter(SilverlightMethod belongsTo)
        {
            this.belongsTo = belongsTo;
        }

        /// <summary>
        /// Takes no owner, so BelongsTo must be set by whoever adds the parameter to a method, as
        /// SilverlightMethod's params constructor does.
        /// </summary>
        public SilverlightParameter(  string Name, string ParameterType, string Descritpion)
        {
            this.BelongsTo = belongsTo;
            this.Name = Name;
            this.Type = ParameterType;
            this.IsInteger = TypeHelper.IsTypeInteger(ParameterType);
            this.Descritpion = Descritpion;
        }
        #endregion

        public static SilverlightParameter ConvertParameterInfoToSilverlightParameter(System.Reflection.ParameterInfo curParameterInfoToConvertToSilverlightParam, SilverlightMethod methodToAddTo)
        {
            // The owner must be set before the description lookup below, which reads both the
            // method's name and its owning type's name; a method whose BelongTo is null makes that
            // lookup throw.
            SilverlightParameter outSilverlightParam = new SilverlightParameter(methodToAddTo);

            outSilverlightParam.Name = curParameterInfoToConvertToSilverlightParam.Name;
            outSilverlightParam.Type = TypeHelper.ConvertTypeToString(curParameterInfoToConvertToSilverlightParam.ParameterType);
            outSilverlightParam.IsInteger = TypeHelper.IsTypeInteger(curParameterInfoToConvertToSilverlightParam.ParameterType);

            // The lookup key is the owning type's name, the method name as lowered by its getter,
            // and the parameter's raw name.
            outSilverlightParam.Descritpion = ReferenceAnalyzer.GetDescriptionForParam(outSilverlightParam.BelongsTo.BelongTo.Name, outSilverlightParam.BelongsTo.Name, outSilverlightParam.Name);

            return outSilverlightParam;
        }

        private string name;
        /// <summary>
        /// The pure, Xaml usable Name of this Parameter
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        private string type;
        /// <summary>
        /// The pure, Xaml usable type of this Parameter.
        /// Array and Generic Types get converted to 'array', any unknown type to 'object'
        /// </summary>
        public string Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        private bool isInteger;
        /// <summary>
        /// A flag indicating wheter this Parameter is an Integer-Type
        /// </summary>
        public bool IsInteger
        {
            get { return this.isInteger; }
            set { this.isInteger = value; }
        }

        private SilverlightMethod belongsTo;
        /// <summary>
        /// The method where this parameter belongs to.
        /// </summary>
        public SilverlightMethod BelongsTo
        {
            get { return this.belongsTo; }
            set { this.belongsTo = value; }
        }

        private string descritpion;

        private string Descritpion
        {
            get { return this.descritpion; }
            set { this.descritpion = value; }
        }


        /// <summary>
        /// Converts the current instance of the SilverlightParameter
        /// to javascript.
        /// </summary>
        /// <returns>Javascript code for the current SilverlightParameter</returns>
        public string ToJavascript()
        {
            // The template receives positional values in this order: name, type string, the
            // integer flag as "True" or "False", and then the description.
            return StringHelper.Format(JavascriptFormats.JavascriptParamCommentFormat, Name, Type, IsInteger.ToString(), Descritpion);
        }

        #region Overrides and Overloads


        public override bool Equals(object obj)
        {
            if (obj is SilverlightParameter)
            {
                // Two parameters with the same name and type are equal no matter which method they
                // belong to.
                return this.Name == ((SilverlightParameter)obj).Name && this.Type == ((SilverlightParameter)obj).Type;
            }
            return base.Equals(obj);
        }

        public static bool operator ==(SilverlightParameter x, SilverlightParameter y)
        {
            // Null equals only null; a non-null left side defers to Equals, which gives false for
            // null or non-parameter objects through object.Equals.
            if (Object.ReferenceEquals(x, null))
                if (Object.ReferenceEquals(y, null))
                    return true;
                else
                    return false;
            else
                return x.Equals(y);
        }

        public static bool operator !=(SilverlightParameter x, SilverlightParameter y)
        {
            return !(x == y);
        }

        #endregion
    }
}
