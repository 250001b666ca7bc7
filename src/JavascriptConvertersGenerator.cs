/*
 * Produces JavaScript text, partly fixed and partly generated, that models the Silverlight plug-in
 * objects. JavascriptStaticFormats holds two hand-written script blocks: runtime type-checking
 * helpers, and wrapper classes for the plug-in's Host, Content and Settings objects.
 * JavaScriptConvertersGenerator builds a converter block from a list of SilverlightType
 * descriptions, with one formatted entry per type carrying its name, a comma-delimited hierarchy
 * string and a primitive flag. The wrappers call TypeSafety, and through it Convert.Is..., along
 * with Convert.To... functions, so these names must be defined in the same emitted script for the
 * wrappers to run.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SiliverlightJavascriptIntelli
{
    /// <summary>
    /// Holds script text that is emitted verbatim. Each block is a private static string exposed
    /// through a read-only property, so its content is fixed at compile time and identical on every
    /// call.
    /// </summary>
    public static class JavascriptStaticFormats
    {

        /// <summary>
        /// TypeSafety takes an object literal whose keys are type names and whose values are the
        /// arguments to check, e.g. {"String": objectType}. For each key it looks up
        /// Convert.Is&lt;key&gt; through eval and, when that resolves to something truthy, requires
        /// it to accept the value. String, Number, Double, Function and Boolean are also checked
        /// with the local Is helpers. The first failing entry throws an Error naming the value and
        /// type. Because type names are object keys, a single call checks at most one value per
        /// type name.
        /// </summary>
        private static string typeSafety = 
                "function TypeSafety(paramsToValidate)\r\n" + 
                "{\r\n" +
                "    var isValid = true;\r\n" +
                "    for(var paramType  in paramsToValidate)\r\n" +
                "    {\r\n" +
                "        var paramValue = paramsToValidate[paramType];\r\n" +
                "        var ConvertIs = eval(\"Convert.Is\" + paramType);\r\n" +
                "        if (ConvertIs)\r\n" +
                "        {\r\n" +
                "           if (!ConvertIs(paramValue))\r\n" +
                "           {\r\n" +
                "                isValid = false;\r\n" +
                "           }\r\n" +
                "        }\r\n" + 
                "        \r\n" +
                "        if ((paramType == \"String\") && !IsString(paramValue))\r\n" +
                "            isValid = false;\r\n" +
                "       \r\n" +
                "        if (((paramType == \"Number\") || (paramType == \"Double\")) && !IsNumber(paramValue))\r\n" +
                "            isValid = false;\r\n" +
                "            \r\n" +
                "        if ((paramType == \"Function\") && !IsFunction(paramValue))\r\n" +
                "            isValid = false;\r\n" +
                "              \r\n" +
                "        if ((paramType == \"Boolean\") && !IsBoolean(paramValue))\r\n" +
                "            isValid = false;\r\n" +
                "                  \r\n" +
                "        if (!isValid)\r\n" +
                "            throw new Error(paramValue + \" is not of type \" + paramType);\r\n" +
                "    }\r\n" +
                "}\r\n" +
                "\r\n" +
                "function IsPrimitive(value) \r\n" +
                "{ \r\n" +
                "    return IsString(value) || IsNumber(value) || IsFunction(value) || IsBoolean(value); \r\n" +
                "}\r\n" +
                "\r\n" +
                "function IsString(value) \r\n" +
                "{ \r\n" +
                "    return (value  != null) && (value.toLowerCase != null); \r\n" +
                "}\r\n" +
                "\r\n" +
                "function IsNumber(value) \r\n" +
                "{\r\n" +
                "    return (value != null) && (value.toPrecision != null);\r\n" +
                "}\r\n" +
                "\r\n" +
                "function IsFunction(value) \r\n" +
                "{\r\n" +
                "    return  (value != null) && (value.apply != null); \r\n" +
                "}\r\n" +
                "\r\n" +
                "function IsBoolean(value) \r\n" +
                "{ \r\n" +
                "    return (value != null) && ((value === true) || (value === false)); \r\n" +
                "}\r\n" +
                "\r\n" +
                "function HasElementProperty(value)\r\n" +
                "{\r\n" +
                "    try {  return (value != null) && (value.element != null); }\r\n" +
                "    catch(ex) { return false;  }\r\n" + 
                "}\r\n" +
                "\r\n" +
                "function CheckConvertIs(typeHierchy, javascriptObject, canBePrimitive)\r\n" +
                "{\r\n" +
                "        if (!javascriptObject)\r\n" +
                "            return false;\r\n" +
                "        if (!javascriptObject.toString())\r\n" +
                "            return false;\r\n" +
                "        var IsInTypeHierchy = typeHierchy.indexOf(',' + javascriptObject.toString() + ',') != -1;\r\n" +
                "        if (IsInTypeHierchy)\r\n" +
                "            return true;\r\n" +
                "        if (canBePrimitive)\r\n" +
                "        {\r\n" +
                "            if (HasElementProperty(javascriptObject))\r\n" +
                "                return IsPrimitive(javascriptObject.element);\r\n" +
                "            else\r\n" +
                "                return IsPrimitive(javascriptObject);\r\n" +
                "        }\r\n" +
                "                \r\n" +
                "}\r\n" +
                "";
       

    /// <summary>
    /// The helpers duck-type: IsString looks for toLowerCase, IsNumber for toPrecision and
    /// IsFunction for apply, while IsBoolean needs strict true or false; null and undefined fail
    /// each one. CheckConvertIs returns false for any falsy object (so 0, false and empty strings
    /// fail before the primitive test) or an empty toString result. It returns true when ',' +
    /// toString() + ',' occurs in the hierarchy string. Otherwise, when primitives are allowed, it
    /// tests the wrapped element if HasElementProperty finds one, else the value itself. With
    /// primitives disallowed it falls through and returns undefined.
    /// </summary>
    public static string TypeSafety
    {
	    get 
	    { 
		    // Appends JavascriptFormats.BreakLine after the script text; HostTypes adds no such
		    // suffix, but its own text begins and ends with CR-LF pairs.
		    return typeSafety + JavascriptFormats.BreakLine;
	    }
    }

    private static string hostTypes =
    "\r\n" +
    "Host = function(HostXamlElement) \r\n" +
    "{\r\n" +
    "        /// <summary></summary>\r\n" +
    "        /// <param name=\"HostXamlElement\">Non strongly typed Xaml Element</param>\r\n" +
    "        this.element = HostXamlElement;\r\n" +
    "}\r\n" +
    "\r\n" +
    "Host.prototype.get_initParams = function()\r\n" +
    "{\r\n" +
    "    /// <summary>Specifies a string that represents a set of user-defined initialization parameters. The string format of the params value is user-defined.</summary>\r\n" +
    "    /// <returns type=\"String\" integer=\"False\" />   \r\n" +
    "    return (this.element.initParams);\r\n" +
    "}\r\n" +
    "\r\n" +
    "Host.prototype.get_isLoaded = function()\r\n" +
    "{\r\n" +
    "    /// <summary>true if the Silverlight control is loaded; otherwise, false. The IsLoaded property is set to true after the XAML content in the Silverlight control has completely loaded, but before the OnLoad event occurs.</summary>\r\n" +
    "    /// <returns type=\"Boolean\" integer=\"False\" />   \r\n" +
    "    return (this.element.isLoaded);\r\n" +
    "}\r\n" +
    "\r\n" +
    "Host.prototype.get_source = function()\r\n" +
    "{\r\n" +
    "    /// <summary>Specifies the XAML content to render.</summary>\r\n" +
    "    /// <returns type=\"String\" integer=\"False\" />   \r\n" +
    "    return (this.element.source);\r\n" +
    "}\r\n" +
    "\r\n" +
    "Host.prototype.get_content = function()\r\n" +
    "{\r\n" +
    "    /// <summary></summary>\r\n" +
    "    /// <returns type=\"Content\" integer=\"False\" />   \r\n" +
    "    return new Content(this.element.content);\r\n" +
    "}\r\n" +
    "\r\n" +
    "Host.prototype.get_settings = function()\r\n" +
    "{\r\n" +
    "    /// <summary></summary>\r\n" +
    "    /// <returns type=\"Settings\" integer=\"False\" />   \r\n" +
    "    return new Settings(this.element.settings);\r\n" +
    "}\r\n" +
    "\r\n" +
    "Host.prototype.createObject = function(objectType)\r\n" +
    "{\r\n" +
    "     /// <summary>The Downloader object is the only object that can by specified as the objectType parameter for the CreateObject method. If you specify an invalid objectType parameter, the CreateObject method throws an exception.An object reference if the object was successfully created.</summary>\r\n" +
    "    /// <param name=\"objectType\" type=\"String\" integer=\"False\" >The type of object to create.</param>   \r\n" +
    "    /// <returns type=\"Downloader\" integer=\"False\" />   \r\n" +
    "    TypeSafety({\"String\":objectType});\r\n" +
    "    return Convert.ToDownloader(this.element.createObject(objectType));\r\n" +
    "}\r\n" +
    "\r\n" +
    "Host.prototype.add_OnError = function(handler) {\r\n" +
    "    /// <summary>Occurs when the Silverlight control generates a runtime error.</summary>\r\n" +
    "    /// <param name=\"handler\" type=\"Function\" />\r\n" +
    "    /// <returns type=\"Number\">eventId</returns>\r\n" +
    "    TypeSafety({\"Function\" : handler});\r\n" +
    "    this.element.OnError = handler;\r\n" +
    "}\r\n" +
    "\r\n" +
    "Host.prototype.get_element = function()\r\n" +
    "{\r\n" +
    "    /// <returns>Non intellisensed XAML object</returns>\r\n" +
    "    return this.element; \r\n" +
    "}\r\n" +
    "\r\n" +
    "Content = function(ContentXamlElement) \r\n" +
    "{\r\n" +
    "        /// <summary></summary>\r\n" +
    "        /// <param name=\"ContentXamlElement\">Non strongly typed Xaml Element</param>\r\n" +
    "        this.element = ContentXamlElement;\r\n" +
    "}\r\n" +
    "\r\n" +
    "Content.prototype.get_actualHeight = function()\r\n" +
    "{\r\n" +
    "    /// <summary>Specifies the height of the rendering area of the Silverlight control.</summary>\r\n" +
    "    /// <returns type=\"Number\" integer=\"True\" />   \r\n" +
    "    return (this.element.actualHeight);\r\n" +
    "}\r\n" +
    "\r\n" +
    "Content.prototype.get_actualWidth = function()\r\n" +
    "{\r\n" +
    "    /// <summary>Specifies the width of the rendering area of the Silverlight control.</summary>\r\n" +
    "    /// <returns type=\"Number\" integer=\"True\" />   \r\n" +
    "    return (this.element.actualWidth);\r\n" +
    "}\r\n" +
    "\r\n" +
    "Content.prototype.set_fullScreen = function(value)\r\n" +
    "{\r\n" +
    "    /// <summary>Determines whether the Silverlight control displays as a full-screen control.</summary>\r\n" +
    "    /// <param name=\"value\" type=\"Boolean\" integer=\"False\" />\r\n" +
    "    TypeSafety({\"Boolean\" : value});   \r\n" +
    "    this.element.fullScreen = value;\r\n" +
    "}\r\n" +
    "\r\n" +
    "Content.prototype.get_fullScreen = function()\r\n" +
    "{\r\n" +
    "    /// <summary>Determines whether the Silverlight control displays as a full-screen control.</summary>\r\n" +
    "    /// <returns type=\"Boolean\" integer=\"False\" />   \r\n" +
    "    return (this.element.fullScreen);\r\n" +
    "}\r\n" +
    "\r\n" +
    "Content.prototype.findName = function(objectName)\r\n" +
    "{\r\n" +
    "     /// <summary>Gets any object in the Silverlight object hierarchy by referencing the object's x:Name attribute value.A reference to the specified object if the object was successfully found; otherwise, returns null.</summary>\r\n" +
    "    /// <param name=\"objectName\" type=\"String\" integer=\"False\" >The name of the object to get.</param>   \r\n" +
    "    /// <returns type=\"DependencyObject\" integer=\"False\" />   \r\n" +
    "    TypeSafety({\"String\":objectName});\r\n" +
    "    return Convert.ToDependencyObject(this.element.findName(objectName));\r\n" +
    "}\r\n" +
    "\r\n" +
    "Content.prototype.createFromXaml = function(xamlContent, nameScope)\r\n" +
    "{\r\n" +
    "     /// <summary>Creates XAML content dynamically.An object reference if the XAML content was successfully created; otherwise, returns null.</summary>\r\n" +
    "    /// <param name=\"xamlContent\" type=\"String\" integer=\"False\" >The XAML content to add to the existing Silverlight object hierarchy.</param>   \r\n" +
    "    /// <param name=\"nameScope\" type=\"Boolean\" integer=\"False\" >Determines whether to create x:Name references in XAML content that do not conflict with other named elements. The nameScope parameter is optional, and its value defaults to false if not specified.</param>   \r\n" +
    "    /// <returns type=\"DependencyObject\" integer=\"False\" />   \r\n" +
    "    if (nameScope == null) nameScope = false;\r\n" +
    "    TypeSafety({\"String\":xamlContent, \"Boolean\":nameScope});\r\n" +
    "    return Convert.ToDependencyObject(this.element.createFromXaml(xamlContent, nameScope));\r\n" +
    "}\r\n" +
    "\r\n" +
    "Content.prototype.createFromXamlDownloader = function(downloader, part)\r\n" +
    "{\r\n" +
    "     /// <summary>Creates XAML content dynamically using downloader content.An object reference if the XAML content was successfully created; otherwise, returns null.</summary>\r\n" +
    "    /// <param name=\"downloader\" type=\"Downloader\" integer=\"False\" >The object containing the downloaded content</param>   \r\n" +
    "    /// <param name=\"part\" type=\"String\" integer=\"False\" >The name of the specific part of the downloaded content package. When the downloaded content package is a Zip file, part refers to the contents of a filename within downloader. If the downloaded content does not represent packaged content, set part to an empty string.</param>   \r\n" +
    "    /// <returns type=\"DependencyObject\" integer=\"False\" />   \r\n" +
    "    TypeSafety({\"Downloader\":downloader, \"String\":part});\r\n" +
    "    return Convert.ToDependencyObject(this.element.createFromXamlDownloader(downloader.element, part));\r\n" +
    "}\r\n" +
    "\r\n" +
    "\r\n" +
    "Content.prototype.add_OnResize = function(handler) {\r\n" +
    "    /// <summary>Occurs whenever the ActualHeight or ActualWidth property of the Silverlight control changes.</summary>\r\n" +
    "    /// <param name=\"handler\" type=\"Function\" />\r\n" +
    "    TypeSafety({\"Function\" : handler});\r\n" +
    "    this.element.OnResize = handler;\r\n" +
    "}\r\n" +
    "\r\n" +
    "Content.prototype.add_OnFullScreenChange = function(handler) {\r\n" +
    "    /// <summary>Occurs whenever the FullScreen property of the Silverlight control changes.</summary>\r\n" +
    "    /// <param name=\"handler\" type=\"Function\" />\r\n" +
    "    TypeSafety({\"Function\" : handler});\r\n" +
    "    this.element.OnFullScreenChange = handler;\r\n" +
    "}\r\n" +
    "    \r\n" +
    "Content.prototype.get_element = function()\r\n" +
    "{\r\n" +
    "    /// <returns>Non intellisensed XAML object</returns>\r\n" +
    "    return this.element; \r\n" +
    "}\r\n" +
    "\r\n" +
    "Settings = function(SettingsXamlElement) \r\n" +
    "{\r\n" +
    "        /// <summary></summary>\r\n" +
    "        /// <param name=\"SettingsXamlElement\">Non strongly typed Xaml Element</param>\r\n" +
    "        this.element = SettingsXamlElement;\r\n" +
    "}\r\n" +
    "\r\n" +
    "Settings.prototype.set_background = function(value)\r\n" +
    "{\r\n" +
    "    /// <summary>Specifies the background color of the rectangular region that display XAML content.</summary>\r\n" +
    "    /// <param name=\"value\" type=\"String\" integer=\"False\" />\r\n" +
    "    TypeSafety({\"String\" : value});   \r\n" +
    "    this.element.background = value;\r\n" +
    "}\r\n" +
    "\r\n" +
    "Settings.prototype.get_background = function()\r\n" +
    "{\r\n" +
    "    /// <summary>Specifies the background color of the rectangular region that display XAML content.</summary>\r\n" +
    "    /// <returns type=\"String\" integer=\"False\" />   \r\n" +
    "    return (this.element.background);\r\n" +
    "}\r\n" +
    "\r\n" +
    "Settings.prototype.set_enableFramerateCounter = function(value)\r\n" +
    "{\r\n" +
    "    /// <summary>Gets or sets a value that determines whether to display the current framerate in the hosting browser's status bar. (Microsoft Internet Explorer only)</summary>\r\n" +
    "    /// <param name=\"value\" type=\"Boolean\" integer=\"False\" />\r\n" +
    "    TypeSafety({\"Boolean\" : value});   \r\n" +
    "    this.element.enableFramerateCounter = value;\r\n" +
    "}\r\n" +
    "\r\n" +
    "Settings.prototype.get_enableFramerateCounter = function()\r\n" +
    "{\r\n" +
    "    /// <summary>Gets or sets a value that determines whether to display the current framerate in the hosting browser's status bar. (Microsoft Internet Explorer only)</summary>\r\n" +
    "    /// <returns type=\"Boolean\" integer=\"False\" />   \r\n" +
    "    return (this.element.enableFramerateCounter);\r\n" +
    "}\r\n" +
    "\r\n" +
    "Settings.prototype.set_enableRedrawRegions = function(value)\r\n" +
    "{\r\n" +
    "    /// <summary>Shows the areas of the plug-in that are being redrawn each frame.</summary>\r\n" +
    "    /// <param name=\"value\" type=\"Boolean\" integer=\"False\" />\r\n" +
    "    TypeSafety({\"Boolean\" : value});   \r\n" +
    "    this.element.enableRedrawRegions = value;\r\n" +
    "}\r\n" +
    "\r\n" +
    "Settings.prototype.get_enableRedrawRegions = function()\r\n" +
    "{\r\n" +
    "    /// <summary>Shows the areas of the plug-in that are being redrawn each frame.</summary>\r\n" +
    "    /// <returns type=\"Boolean\" integer=\"False\" />   \r\n" +
    "    return (this.element.enableRedrawRegions);\r\n" +
    "}\r\n" +
    "\r\n" +
    "Settings.prototype.set_enableHtmlAccess = function(value)\r\n" +
    "{\r\n" +
    "    /// <summary>Determines whether the hosted content in the Silverlight control has access to the browser Document Object Model (DOM).</summary>\r\n" +
    "    /// <param name=\"value\" type=\"Boolean\" integer=\"False\" />\r\n" +
    "    TypeSafety({\"Boolean\" : value});   \r\n" +
    "    this.element.enableHtmlAccess = value;\r\n" +
    "}\r\n" +
    "\r\n" +
    "Settings.prototype.get_enableHtmlAccess = function()\r\n" +
    "{\r\n" +
    "    /// <summary>Determines whether the hosted content in the Silverlight control has access to the browser Document Object Model (DOM).</summary>\r\n" +
    "    /// <returns type=\"Boolean\" integer=\"False\" />   \r\n" +
    "    return (this.element.enableHtmlAccess);\r\n" +
    "}\r\n" +
    "\r\n" +
    "Settings.prototype.set_maxFrameRate = function(value)\r\n" +
    "{\r\n" +
    "    /// <summary>Specifies the maximum number of frames to render per second.</summary>\r\n" +
    "    /// <param name=\"value\" type=\"Number\" integer=\"True\" />\r\n" +
    "    TypeSafety({\"Number\" : value});   \r\n" +
    "    this.element.maxFrameRate = value;\r\n" +
    "}\r\n" +
    "\r\n" +
    "Settings.prototype.get_maxFrameRate = function()\r\n" +
    "{\r\n" +
    "    /// <summary>Specifies the maximum number of frames to render per second.</summary>\r\n" +
    "    /// <returns type=\"Number\" integer=\"True\" />   \r\n" +
    "    return (this.element.maxFrameRate);\r\n" +
    "}\r\n" +
    "\r\n" +
    "Settings.prototype.get_version = function()\r\n" +
    "{\r\n" +
    "    /// <summary>Gets the version of the Silverlight control.</summary>\r\n" +
    "    /// <returns type=\"String\" integer=\"False\" />   \r\n" +
    "    return (this.element.version);\r\n" +
    "}\r\n" +
    "\r\n" +
    "Settings.prototype.get_windowless = function()\r\n" +
    "{\r\n" +
    "    /// <summary>Determines whether the Silverlight control displays as a window-less control.</summary>\r\n" +
    "    /// <returns type=\"Boolean\" integer=\"False\" />   \r\n" +
    "    return (this.element.windowless);\r\n" +
    "}\r\n" +
    "\r\n" +
    "Settings.prototype.get_element = function()\r\n" +
    "{\r\n" +
    "    /// <returns>Non intellisensed XAML object</returns>\r\n" +
    "    return this.element; \r\n" +
    "}\r\n" +
    "\r\n" +
    "\r\n" + 
    "";

    /// <summary>
    /// Returns the wrapper script unchanged. The /// lines inside each emitted function body are
    /// XML documentation comments that JavaScript editors can read, and they are part of the output
    /// text.
    /// </summary>
    public static string HostTypes
    {
	    get 
	    { 
		    return hostTypes;
	    }
    }

}
    /// <summary>
    /// Builds the converter block from type descriptions; SilverlightTypestoJavascriptConverter
    /// places its output ahead of both static script blocks.
    /// </summary>
    public static class JavaScriptConvertersGenerator
    {
        /// <summary>
        /// Places one formatted converter entry per type, in list order, between the converter
        /// class opening and closing declarations, each piece followed by a BreakLine. An empty
        /// list still yields the opening and closing declarations. A null list throws in the
        /// foreach.
        /// </summary>
        public static string GetConverterJavascript(List<SilverlightType> TypesToGenerateJavascriptFor)
        {
            String returnValue = String.Empty;
            returnValue += JavascriptFormats.ConverterTypeJavascriptClassDeclaration + JavascriptFormats.BreakLine;
            foreach (SilverlightType type in TypesToGenerateJavascriptFor)
            {
                // Duplicate types in the list produce duplicate entries, since nothing here
                // filters them.
                returnValue += GetConverterForType(type) + JavascriptFormats.BreakLine;
            }
            // Runs once on the whole accumulated text, after the last entry and before the closing
            // declaration is appended, so the closing text is never passed through it.
            returnValue = StringHelper.RemoveFunctionTrailingChars(returnValue);
            returnValue += JavascriptFormats.ConverterTypeJavascriptClassEndDeclaration + JavascriptFormats.BreakLine;

            return returnValue;
        }

        /// <summary>
        /// Fills the JavascriptFormats.ConverterFunctions template with three values: the type's
        /// name, its hierarchy as a comma-joined list with a comma added at both ends, and the
        /// CanBePrimitiveType flag rendered through StringHelper.ConvertToJSBool.
        /// </summary>
        private static String GetConverterForType(SilverlightType TypeToGenerateJavascriptFor)
        {

            // The surrounding commas match the shape CheckConvertIs searches for, ',' + name +
            // ','. For a hierarchy of Canvas, Panel and UIElement the string is
            // ',Canvas,Panel,UIElement,'. 'Panel' matches as a whole entry, while 'Pane' finds no
            // ',Pane,' and fails. An empty hierarchy gives ',,', which no non-empty name can
            // match.
            return StringHelper.Format(JavascriptFormats.ConverterFunctions, TypeToGenerateJavascriptFor.Name, "," + string.Join(",", TypeToGenerateJavascriptFor.AllTypeHierchy.ToArray()) + ",", StringHelper.ConvertToJSBool(TypeToGenerateJavascriptFor.CanBePrimitiveType));
        }


        /// <summary>
        /// Chooses the JavascriptFormats.IsPrimitive fragment when the type may be primitive and an
        /// empty string otherwise, so a caller can concatenate the result unconditionally.
        /// </summary>
        private static string GetIsPrimitiveConditionFor(bool canBePrimitiveType)
        {
            if (canBePrimitiveType)
                return JavascriptFormats.IsPrimitive;
            else
                return String.Empty;
        }



    }
}
