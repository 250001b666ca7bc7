/*
 * Holds text templates for generating JavaScript wrapper classes around an untyped XAML element
 * kept in this.element, each generated member carrying triple-slash XML documentation comments.
 * Numbered placeholders mark where class, member, type, flag and description text go. Most
 * templates end with BreakLine or OneBreakLine so that consecutive outputs stay separated. The
 * generated code calls the helper functions TypeSafety, IsPrimitive, CheckConvertIs and
 * HasElementProperty by name, and the converter templates rely on the global Convert object that
 * ConverterTypeJavascriptClassDeclaration sets up.
 */
using System;

namespace SiliverlightJavascriptIntelli
{
    public static class JavascriptFormats
    {
        /// <summary>
        /// Placeholders: {0} is the class name, {1} is the event name, used both as the method
        /// suffix and as the listener event string, and {2} is the summary. add_ returns the id
        /// from addEventListener, and remove_ expects that same id back.
        /// </summary>
        public static string JavascriptEventFormat
        {
            get
            {
                return @"{0}.prototype.add_{1} = function(handler) {
    /// <summary>{2}</summary>
    /// <param name=""handler"" type=""Function"" />
    /// <returns type=""Number"">eventId</returns>
    TypeSafety({""Function"" : handler});
    return this.element.addEventListener(""{1}"", handler);
}
    
{0}.prototype.remove_{1} = function(eventId) {
    /// <summary>{2}</summary>
    /// <param name=""eventId"" type=""Number"">eventId returned from add_{1}</param>
    TypeSafety({""Number"" : eventId});
    this.element.removeEventListener(""{1}"", eventId);
}" + BreakLine;
            }
        }

        /// <summary>
        /// Two CRLF pairs, which leaves one blank line between generated blocks.
        /// </summary>
        public static string BreakLine
        {
            get
            {
                return "\r\n\r\n";
            }
        }

        /// <summary>
        /// {0} is the class and {1} the property, {2} the documented type and {3} the integer flag,
        /// {5} the summary; {4} goes right before the parenthesised value, e.g. {4}=Convert.ToBrush
        /// with {1}=Fill gives return Convert.ToBrush(this.element.Fill).
        /// </summary>
        public static string JavascriptGetter
        {
            get
            {
                return @"{0}.prototype.get_{1} = function()
{
    /// <summary>{5}</summary>
    /// <returns type=""{2}"" integer=""{3}"" />   
    return {4}(this.element.{1});
}" + BreakLine;
            }
        }

        /// <summary>
        /// {4} is appended after value, e.g. ExtractFromWrapper turns it into value.element so that
        /// a wrapper is unwrapped before assignment; TypeSafety checks value against the type in
        /// {2}.
        /// </summary>
        public static string JavascriptSetter
        {
            get
            {
                return @"{0}.prototype.set_{1} = function(value)
{
    /// <summary>{5}</summary>
    /// <param name=""value"" type=""{2}"" integer=""{3}"" />
    TypeSafety({""{2}"" : value});   
    this.element.{1} = value{4};
}" + BreakLine;
            }
        }


        /// <summary>
        /// Uses {0}, {2}, {3} and {4} like JavascriptGetter; {1} and {5} do not appear, and the
        /// index is documented as an integer Number.
        /// </summary>
        public static string JavascriptIndexerGetter
        {
            get
            {
                return @"{0}.prototype.getItem = function(Index)
{
    /// <summary>Indexer</summary>
    /// <param name=""Index"" type=""Number"" integer=""true"" />
    /// <returns type=""{2}"" integer=""{3}"" />   
    return {4}(this.element.getItem(Index));
}" + BreakLine;
            }
        }

        /// <summary>
        /// {0} name, {1} type, {2} integer flag, {3} description; it ends in a single CRLF so
        /// several parameter lines stack under FunctionHeader.
        /// </summary>
        public static string JavascriptParamCommentFormat
        {
            get
            {
                return @"    /// <param name=""{0}"" type=""{1}"" integer=""{2}"" >{3}</param>   " + OneBreakLine;
            }
        }

        /// <summary>
        /// Closes the function opened by FunctionHeader and adds a blank line.
        /// </summary>
        public static string FunctionEnd
        {
            get
            {
                return "}" + BreakLine;
            }
        }

        /// <summary>
        /// Leaves the function body open; param lines, the returns line and the invocation go
        /// between it and FunctionEnd, and the doc lines come before the code.
        /// </summary>
        public static string FunctionHeader
        {
            get
            {
                return "{0}.prototype.{1} = function({2})\r\n{\r\n     /// <summary>{3}</summary>\r\n";
            }
        }

        public static string JavascriptReturnsCommentFormat
        {
            get
            {
                return @"    /// <returns type=""{0}"" integer=""{1}"" />   " + OneBreakLine;
            }
        }
        /// <summary>
        /// {0} method name, {2} conversion prefix, {3} argument list, {4} TypeSafety argument map;
        /// {1} is not used here.
        /// </summary>
        public static string JavacriptFunctionInvocationFormat
        {
            get
            {
                return @"    TypeSafety({4});
    return {2}(this.element.{0}({3}));";
            }
        }

        public static string OneBreakLine
        {
            get
            {
                return "\r\n";
            }
        }

        /// <summary>
        /// {0} is both the class name and the prefix of the parameter name; the constructor only
        /// stores the raw element that every other template reads through this.element.
        /// </summary>
        public static string Constructor
        {
            get
            {
                return @"{0} = function({0}XamlElement) 
{
        /// <summary>{1}</summary>
        /// <param name=""{0}XamlElement"">Non strongly typed Xaml Element</param>
        this.element = {0}XamlElement;
}" + OneBreakLine;
            }
        }

        /// <summary>
        /// Adds only a blank line after a class.
        /// </summary>
        public static string ClassEnd
        {
            get
            {
                return String.Empty + BreakLine;
            }
        }

        /// <summary>
        /// Tries to create the element through Host.content; any exception there is swallowed and
        /// the code falls back to calling itself on Host.getHost(). It returns undefined for a
        /// falsy Host or when neither path applies.
        /// </summary>
        public static string InitlizeFromhost
        {
            get
            {
                return @"{0}.createFromXaml = function(Host)
{
    /// <returns type=""{0}"" />
    if (!Host)
        return;
    try { 
    if (Host.content)
        return new {0}(Host.content.createFromXaml(""<{0} />""));
    } catch (ex) {}
    if (Host.getHost)
        return {0}.createFromXaml(Host.getHost());
    return;
}" + OneBreakLine;
            }
        }

        /// <summary>
        /// {0} child, {1} parent; setting the prototype to a parent instance lets the child reach
        /// the parent's prototype methods.
        /// </summary>
        public static string ClassPrototypeForInehrit
        {
            get
            {
                return @"{0}.prototype = new {1};" + BreakLine;
            }
        }
        /// <summary>
        /// Fits the {4} slot of the getter templates, e.g. {0}=Brush gives Convert.ToBrush.
        /// </summary>
        public static string ConvertToPrefix
        {
            get
            {
                return "Convert.To{0}";
            }
        }

        public static string ConverterTypeJavascriptClassEndDeclaration
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// {0} wrapper class, {1} first CheckConvertIs argument, {2} third argument expression. ToX
        /// returns undefined when IsX fails, and it rewraps a wrapper's .element so that wrappers
        /// are not nested.
        /// </summary>
        public static string ConverterFunctions
        {
            get
            {
                return @"Convert.Is{0} = function(javascriptObject)
{
    /// <param name=""javascriptObject"">object to check if is {0}</param>
    return CheckConvertIs(""{1}"", javascriptObject, {2});
}

Convert.To{0} = function(javascriptObject)
{
    /// <param name=""javascriptObject"">object to convert to {0}</param>
    /// <returns type=""{0}"" />
    if (!Convert.Is{0}(javascriptObject))
        return;
    else
    {
        if (HasElementProperty(javascriptObject))
            return new {0}(javascriptObject.element)
        else
            return new {0}(javascriptObject);
    }
}
";
            }
        }

        /// <summary>
        /// The try/catch is needed because reading an undeclared variable throws a ReferenceError,
        /// so Convert is created in either case.
        /// </summary>
        public static string ConverterTypeJavascriptClassDeclaration
        {
            get
            {
                return "try\r\n{\r\n    if (!Convert) \r\n\t    Convert = {};\r\n}\r\ncatch(ex)\r\n{\r\n    Convert = {};\r\n}\r\n\t";
            }
        }

        public static string ExtractFromWrapper
        {
            get
            {
                return ".element";
            }            
        }

        /// <summary>
        /// Starts with || so it must be appended to an existing boolean expression.
        /// </summary>
        public static string IsPrimitive
        {
            get
            {
                return " || IsPrimitive(javascriptObject)";
            }
        }

        /// <summary>
        /// {0} value name, {1} enum type; get_ wraps the bare string, and is_ compares a wrapper's
        /// element to that string.
        /// </summary>
        public static string StaticEnumValue
        {
            get
            {
                return @"{1}.get_{0} = function()
{
    /// <returns type=""{1}"" />
    return Convert.To{1}(""{0}"");
}

{1}.is_{0} = function(valueToCompare)
{
    /// <returns type=""bool"" />
    /// <param name=""valueToCompare"" type=""{1}"" />
    return valueToCompare.element == ""{0}"";
}" + BreakLine;
            }
        }

        /// <summary>
        /// {0} property, {1} owner class, {2} returned wrapper type; the wrapped value is the
        /// string "Owner.Property".
        /// </summary>
        public static string StaticDependencyProperty
        {
            get
            {
                return @"{1}.get_{0}Property = function()
{
    /// <returns type=""{2}"" />
    return Convert.To{2}(""{1}.{0}"");
}" + BreakLine;


            }
        }

        /// <summary>
        /// Wraps the raw host in the Host wrapper class.
        /// </summary>
        public static string GetHostForDependencyObject
        {
            get
            {
                return @"{0}.prototype.getHost = function()
{
    /// <returns type=""Host"" />
    return new Host(this.element.getHost());
}" + BreakLine;
            }
        }

        /// <summary>
        /// Gives access to the unwrapped element for code the generated members do not cover.
        /// </summary>
        public static string GetElementForTopOfHierachy
        {
            get
            {
                return "{0}.prototype.get_innerElement = function()\r\n{\r\n    /// <returns>Non intellisensed XAML object</returns>\r\n    return this.element; \r\n}" + BreakLine;
            }

        }
    }
}
