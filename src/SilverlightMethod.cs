/*
 * Models one method of a reflected type and renders it as a script function wrapper. The
 * reflection factory or the parameter-taking constructor fills the name, return type, integer
 * flag, description and the owned parameter list, and links each parameter back to this method.
 * ToJavascript builds the wrapper in a fixed order from JavascriptFormats templates: function
 * header, one comment per parameter, a returns comment when a return type is set, the invocation
 * line, then the function end. Methods compare equal by name and parameter collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SiliverlightJavascriptIntelli
{
    public class SilverlightMethod : IJavascriptConvertable
    {

        public SilverlightMethod(SilverlightType belongTo, string Name, string Description, string ReturnValueType, string ReturnDescription , params SilverlightParameter[] parameters)
        {
            this.belongTo = belongTo;
            this.Name = Name;
            // The two descriptions are joined with no separator, and string concatenation treats a
            // null part as empty.
            this.Description = Description + ReturnDescription;
            this.ReturnValueType = ReturnValueType;
            this.IsReturnValueTypeInteger = TypeHelper.IsTypeInteger(ReturnValueType);
            foreach (SilverlightParameter param in parameters)
            {
                // Each parameter gets its back-reference here, because the parameter's own
                // three-argument constructor takes no owner.
                this.Parameters.Add(param);
                param.BelongsTo = this;
            }
        }

        public static SilverlightMethod ConvertMethodInfoToSilverlightMethod(MethodInfo curMethodInfoToConvert, SilverlightType typeToAddTo)
        {
            SilverlightMethod outSilverlightMethod = new SilverlightMethod(typeToAddTo);

            outSilverlightMethod.Name = curMethodInfoToConvert.Name;
            outSilverlightMethod.ReturnValueType = TypeHelper.ConvertTypeToString(curMethodInfoToConvert.ReturnType);
            outSilverlightMethod.IsReturnValueTypeInteger = TypeHelper.IsTypeInteger(curMethodInfoToConvert.ReturnType);

            // Unlike properties, the description is looked up by the lowered method name alone,
            // without the owning type's name.
            outSilverlightMethod.Description = ReferenceAnalyzer.GetDescrptionForMethod(outSilverlightMethod.Name);

            // Parameters are converted after Name is set because each parameter's description
            // lookup reads this method's Name and its owning type's Name; GetParameters returns
            // them in declaration order, which the generated signature keeps.
            foreach (ParameterInfo infoParam in curMethodInfoToConvert.GetParameters())
                outSilverlightMethod.Parameters.Add(SilverlightParameter.ConvertParameterInfoToSilverlightParameter(infoParam, outSilverlightMethod));

            return outSilverlightMethod;
        }

        private string name;
        /// <summary>
        /// The Xaml-Recognizeable (if valid) Name of this SilverlightMethod.
        /// </summary>
        public string Name
        {
            // Reads pass the stored name through StringHelper.FirstLetterToLower, so the header,
            // the invocation and the description lookups all use that form.
            get { return StringHelper.FirstLetterToLower(this.name); }
            set { this.name = value; }
        }

        private string returnValueType;
        /// <summary>
        /// The pure, Xaml-Usable return value type. Array and Generic Types get converted to 'array', any unknown type equals 'object'.
        /// </summary>
        public string ReturnValueType
        {
            get { return this.returnValueType; }
            set { this.returnValueType = value; }
        }


        /// <summary>
        /// The collection is created once and exposed without a setter, so callers add to it rather
        /// than replace it.
        /// </summary>
        private SilverlightParameterCollection parameters = new SilverlightParameterCollection();
        /// <summary>
        /// The collection of parameters that belong to this SilverlightMethod instance
        /// </summary>
        public SilverlightParameterCollection Parameters
        {
            get { return this.parameters; }
        }

        private bool isReturnValueTypeInteger;
        /// <summary>
        /// Indicates wheter the return value-type of this SilverlightMethod is an Integer-Type
        /// </summary>
        public bool IsReturnValueTypeInteger
        {
            get { return this.isReturnValueTypeInteger; }
            set { this.isReturnValueTypeInteger = value; }
        }

        private SilverlightType belongTo;
        /// <summary>
        /// The SilverlightType this method belongs to.
        /// </summary>
        public SilverlightType BelongTo
        {
            get { return this.belongTo; }
            set { this.belongTo = value; }
        }

        private string description;

        private string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        public SilverlightMethod(SilverlightType belongTo)
        {
            this.belongTo = belongTo;
        }

        /// <summary>
        /// Converts the current instance of the SilverlightMethod
        /// to javascript.
        /// </summary>
        /// <returns>Javascript code for the current SilverlightMethod</returns>
        public string ToJavascript()
        {
            string currentMethodJs = string.Empty;

            // The header receives the owning type name, the method name, the comma-joined
            // parameter names and the description, in that order.
            currentMethodJs +=  StringHelper.Format(  JavascriptFormats.FunctionHeader,BelongTo.Name, Name, GetAllParametersByNameForSignature(),Description);

            currentMethodJs += GetAllParametersComments();

            // Only a null ReturnValueType omits the returns comment, and the integer flag is
            // passed as the text "True" or "False".
            if (ReturnValueType != null)
                currentMethodJs += GetJavascriptReturnsCommentForType(ReturnValueType, IsReturnValueTypeInteger.ToString());


            // The invocation template gets five positional values: the comma-joined parameter
            // names, the convert prefix for the return type, each argument name followed by its
            // type's extract suffix, and an object literal that maps type strings to parameter
            // names.
            currentMethodJs += StringHelper.Format(JavascriptFormats.JavacriptFunctionInvocationFormat, 
                                                                Name,GetAllParametersByNameForSignature(), TypeHelper.GetConvertToPrefixForType(ReturnValueType),
                                                                GetAllParametersByNameForInvocation(), GetAllParametersWithNameAndTypeForTypeSafety()) 
                                                                + JavascriptFormats.OneBreakLine;

            currentMethodJs += JavascriptFormats.FunctionEnd;

            return currentMethodJs ;
        }

        private string GetAllParametersWithNameAndTypeForTypeSafety()
        {
                       List<string> concatedParams = Parameters.ConvertAll<string>(delegate(SilverlightParameter param)
            {
                // A parameter x with type string "number" and a parameter s with type string
                // "string" give {"number":x, "string":s}, and no parameters give {}.
                return "\"" + param.Type + "\":" + param.Name;
            });

            return "{" + string.Join(", ", concatedParams.ToArray()) + "}";
        }

        private string GetAllParametersByNameForInvocation()
        {
            List<string> concatedParams = Parameters.ConvertAll<string>(delegate(SilverlightParameter param)
               {
                   // The text from GetExtractFromPrefixFor is appended directly to the parameter
                   // name with no separator between them.
                   return param.Name + TypeHelper.GetExtractFromPrefixFor(param.Type);
               });

            return string.Join(", ", concatedParams.ToArray());
        }

        /// <summary>
        /// Returns the javascript comment for the return-type of this method
        /// </summary>
        /// <param name="type">The type the method returns</param>
        /// <param name="IsInteger">A flag indicating wheter the return-type is an integer</param>
        /// <returns>javascript snippet that can be used for type safety.</returns>
        public static string GetJavascriptReturnsCommentForType(string type , string IsInteger)
        {
        
            return StringHelper.Format(   JavascriptFormats.JavascriptReturnsCommentFormat , type, IsInteger);
        }

        /// <summary>
        /// Returns the Javascript comments of all parameters that belong to this method
        /// for typesafety and ease of use.
        /// </summary>
        public string GetAllParametersComments()
        {
            string paramComments = string.Empty;

            // Comments come out in collection order, joined with nothing but what each parameter's
            // template supplies.
            foreach (SilverlightParameter param in Parameters)
                paramComments += param.ToJavascript();

            return paramComments;
        }

        /// <summary>
        /// Returns a string containing comma-seperated parameter-names for this function
        /// </summary>
        public string GetAllParametersByNameForSignature()
        {
            List<string> concatedParams = Parameters.ConvertAll<string>(delegate(SilverlightParameter param)
            {
                return param.Name;
            });

            // Two parameters a and b give "a, b", and an empty list gives an empty string.
            return string.Join(", ", concatedParams.ToArray());
        }

        #region Overloads and Overrides
        public override bool Equals(object obj)
        {
            SilverlightMethod method = obj as SilverlightMethod;
            // Methods match on their lowered names and on whatever == gives for their two
            // parameter collections.
            if( method != null)
                return this.Name == method.Name && this.Parameters == method.Parameters;
            return base.Equals(obj);
        }

        public static bool operator ==(SilverlightMethod x, SilverlightMethod y)
        {
            // Null on the left equals only null; otherwise Equals decides, and a null or
            // non-method right side falls to object.Equals and gives false.
            if (Object.ReferenceEquals(x, null))
                if (Object.ReferenceEquals(y, null))
                    return true;
                else
                    return false;
            else
                return x.Equals(y);
        }

        public static bool operator !=(SilverlightMethod x, SilverlightMethod y)
        {
            return !(x == y);
        }
        #endregion
    }
}
