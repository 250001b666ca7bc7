/*
 * Looks up description text for classes, properties, methods, parameters and events in a folder of
 * HTML reference pages, picking pages by file-name prefixes. Each lookup builds one or more
 * candidate names, reads the page, prepends an XML declaration, removes fixed strings and regex
 * matches, loads the result as XML and runs an XPath query. A missing file gives null and a
 * missing node gives an empty string. Property and event lookups evaluate every candidate and keep
 * the first non-empty text. Parameter lookup first reconciles the assembly's parameter name with
 * the names listed on the method page.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;

namespace SiliverlightJavascriptIntelli
{
    public static class ReferenceAnalyzer
    {
        /// <summary>
        /// File-name prefixes joined with spacer; some builders below write "p_" and "o_" literally
        /// instead.
        /// </summary>
        public const string prefix_property = "p";
        public const string prefix_method = "m";
        public const string prefix_event = "e";
        public const string prefix_class = "o";
        public const string spacer = "_";

        /// <summary>
        /// Plain substrings removed from every page, in list order, before parsing; the static
        /// constructor fills this list.
        /// </summary>
        public static readonly List<string> RemoveFromString = new List<string>();

        /// <summary>
        /// Concatenated directly with the file name in BuildFilePathFor, so it must end with a
        /// directory separator: "C:\ref\" + "o_Canvas" + ".htm".
        /// </summary>
        private static string referencePath = Properties.Settings.Default.ReferencePath;
        private static string extension = ".htm";
        private static string xmlHeader = "<?xml version=\"1.0\" encoding=\"utf-8\" ?> ";

        public static readonly List<Regex> RemoveFromStringRegex = new List<Regex>();

        /// <summary>
        /// Singleline lets "." cross newlines, so script blocks spanning several lines are matched
        /// whole.
        /// </summary>
        private static RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        /// <summary>
        /// &amp;nbsp; has to go because XML predefines only five entities, so LoadXml would reject
        /// it.
        /// </summary>
        static ReferenceAnalyzer()
        {
            RemoveFromString.Add("document.write(\" <table width=\\\"100%\\\" bgcolor=\\\"#e1e1e1\\\"cellspacing=\\\"2\\\" cellpadding=\\\"0\\\" style=\\\"border-collapse: collapse; font-family: sans-serif; font-size: 14px; color: #000000; text-decoration: none;  \\\"> <tr> <td align=\\\"center\\\" style=\\\"border-bottom: 2px solid gray\\\" > <br>Click <a href=\\\"../../index.html?page=source%2freference%2fo_textwrapping.htm\\\">here</a> to show toolbars of the Web Online Help System: <a href=\\\"../../index.html?page=source%2freference%2fo_textwrapping.htm\\\">show toolbars</a><br></td></tr></table><br> \");");
            RemoveFromString.Add("&nbsp;");

            // Removing xmlns attributes keeps the elements out of any namespace, so plain XPath
            // such as //div matches without a namespace manager.
            RemoveFromStringRegex.Add(new Regex(@"xmlns[^( )]*?"".*?""", options));
            RemoveFromStringRegex.Add(new Regex(@"\<script([^>])*\>.*?\<\/script\>", options));
            RemoveFromStringRegex.Add(new Regex(@"\<\!DOCTYPE.*?\>", options));
        }

        /// <summary>
        /// Returns the text of the first p under the mainBody div in o_{className}.htm.
        /// </summary>
        public static string GetDescrptionForClass(string className)
        {
            return ReturnXpathQueryResultOnHtmlFromFile(GetFileNameForClass(className), "//div[@id=\"mainBody\"]/p");
        }

        /// <summary>
        /// Candidates in order for Canvas.Width: p_Canvas_Width, p_Width, then the first p_*_Width
        /// file. All three are read before the choice is made, because the array is built in full
        /// first.
        /// </summary>
        public static string GetDescrptionForProperty(string className, string propertyName)
        {
            string XPath = "//div[@id=\"mainBody\"]/p";
            string[] ReturnValues = new string[] 
            {
                ReturnXpathQueryResultOnHtmlFromFile(GetLongFileNameForProperty(className, propertyName), XPath), 
                ReturnXpathQueryResultOnHtmlFromFile(GetShortFileNameForProperty(propertyName), XPath),
                ReturnXpathQueryResultOnHtmlFromFile(GetInheritedLongFileNameForProperty(propertyName), XPath)
            };
            return ReturnFirstNonEmpty(ReturnValues);
        }

        /// <summary>
        /// Null when every candidate is null or empty.
        /// </summary>
        private static string ReturnFirstNonEmpty(string[] ReturnValues)
        {
            foreach (string ReturnValue in ReturnValues)
                if (!string.IsNullOrEmpty(ReturnValue))
                    return ReturnValue;
            return null;
        }

        /// <summary>
        /// The object argument is turned into text by string concatenation.
        /// </summary>
        private static string GetLongFileNameForProperty(string className, object propertyName)
        {
            return "p_" + className + "_" + propertyName;
        }

        /// <summary>
        /// Returns the first file the enumeration yields, or null when none matches;
        /// Directory.GetFiles throws if the folder does not exist.
        /// </summary>
        private static string GetInheritedLongFileNameForProperty(object propertyName)
        {
            string FileSearchFormat = prefix_property + "_*_" + propertyName + extension;
            foreach (string FileFound in Directory.GetFiles(referencePath, FileSearchFormat))
                return Path.GetFileNameWithoutExtension(FileFound);
            return null;
        }

        private static string GetShortFileNameForProperty(object propertyName)
        {
            return "p_" + propertyName;
        }

        /// <summary>
        /// The page is found only by method name (m_*_name), so any class's page for that name may
        /// be used.
        /// </summary>
        public static string GetDescrptionForMethod(string methodName)
        {
            return ReturnXpathQueryResultOnHtmlFromFile(GetFileNameForMethod(methodName), "//div[@id=\"mainBody\"]/p");
        }

        private static string GetFileNameForMethod(string methodName)
        {
            string FileSearchFormat = prefix_method + "_*_" + methodName + extension;
            foreach (string FileFound in Directory.GetFiles(referencePath, FileSearchFormat))
                return Path.GetFileNameWithoutExtension(FileFound);
            return null;
        }


        /// <summary>
        /// Exceptions from reading or parsing the file are not caught here and propagate to the
        /// caller.
        /// </summary>
        private static string ReturnXpathQueryResultOnHtmlFromFile(string fileName, string xpath)
        {
            string filePath = BuildFilePathFor(fileName);
            if (File.Exists(filePath))
            {
                string contents = GetTextFrom(filePath);
                contents = FormatHtmlToValidXml(contents);
                string result = GetTextFromNode(contents,xpath, fileName);
                result = FormatFromHtmlToText(result);
                return result;
            }
            else
                return null;            
        }
        /// <summary>
        /// InnerText joins all descendant text of the first match. A null XmlResolver means
        /// external references such as DTDs are not fetched.
        /// </summary>
        private static string GetTextFromNode(string contents, string xpath,string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(contents);
            XmlNode node = doc.SelectSingleNode(xpath);
            if (node != null)
            return node.InnerText;
            return string.Empty;
        }

        /// <summary>
        /// Same cleaning as the single-result path, but it returns every match, or null when the
        /// file is missing.
        /// </summary>
        private static XmlNodeList ReturnXpathQueryResultsOnHtmlFromFile(string fileName, string xpath)
        {
            string filePath = BuildFilePathFor(fileName);
            if (File.Exists(filePath))
            {
                string contents = GetTextFrom(filePath);
                contents = FormatHtmlToValidXml(contents);
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(contents);
                return doc.SelectNodes(xpath);
            }
            else
                return null;
        }

        private static string GetTextFrom(string filePath)
        {
            return File.ReadAllText(filePath);
        }

        private static string BuildFilePathFor(string fileName)
        {
            return referencePath + fileName + extension;
        }

        /// <summary>
        /// The declaration is prepended first; the string removals run before the regex removals.
        /// </summary>
        private static string FormatHtmlToValidXml(string contents)
        {
            contents = xmlHeader + contents;
            foreach (string stringToRemove in RemoveFromString)
            {
                contents = contents.Replace(stringToRemove, string.Empty);
            }
            foreach (Regex regexToReplace in RemoveFromStringRegex)
            {
                contents = regexToReplace.Replace(contents, string.Empty);
            }
            return contents;
        }

        private static string GetFileNameForClass(string className)
        {
            return "o_" + className;
        }


        /// <summary>
        /// Only CRLF pairs become spaces, so lone LF characters remain.
        /// </summary>
        private static string FormatFromHtmlToText(string result)
        {
            string ResultToReturn = result;
            ResultToReturn = ResultToReturn.Replace("\r\n", " ");
            return ResultToReturn;
        }

        /// <summary>
        /// XPath 1.0 has no lower-case function, so translate lowercases the page's name to compare
        /// it with parameterName.ToLower(); the description p is taken from the same row.
        /// </summary>
        public static string GetDescriptionForParam(string className, string methodName, string parameterName)
        {
            parameterName = ChangeParameterNameIfDocumentationDoesNotMatchAssembly(methodName, parameterName);
            return ReturnXpathQueryResultOnHtmlFromFile(GetFileNameForMethod(methodName), string.Format("//tr[td[@class=\"parametername\"]/i[translate(text(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz')=\"{0}\"]]/td[@class=\"parameterdesc\"]/p", parameterName.ToLower()));
        }

        /// <summary>
        /// When the method page is missing, only the Collection rename applies. Otherwise the
        /// single-parameter rule runs last and overrides any prefix match.
        /// </summary>
        private static string ChangeParameterNameIfDocumentationDoesNotMatchAssembly(string methodName, string parameterName)
        {
            parameterName = RemoveCollectionFromParamName(parameterName);
            XmlNodeList possiableNameForParameter = GetAllParameterNamesForMethod(methodName);
            if (possiableNameForParameter != null)
            {
                parameterName = IfNameIsSlightlyIndeticaleThenChangeParameterNameToSearchFor(parameterName, possiableNameForParameter);
                parameterName = IfParameterNameInDocumetationIsTooGenericAndTheresOnlyOneThenSearchForIt(parameterName, possiableNameForParameter);
            }
            return parameterName;
        }

        private static XmlNodeList GetAllParameterNamesForMethod(string methodName)
        {
            return ReturnXpathQueryResultsOnHtmlFromFile(GetFileNameForMethod(methodName), "//tr/td[@class=\"parametername\"]/i");
        }

        /// <summary>
        /// A page listing exactly one parameter wins whatever name was passed.
        /// </summary>
        private static string IfParameterNameInDocumetationIsTooGenericAndTheresOnlyOneThenSearchForIt(string parameterName, XmlNodeList possiableNameForParameter)
        {
            if (possiableNameForParameter.Count == 1)
                parameterName = possiableNameForParameter[0].InnerText;
            return parameterName;
        }

        /// <summary>
        /// Case-insensitive prefix match in both directions, e.g. "elem" becomes "element". Later
        /// nodes compare against the already-replaced name and can overwrite it, and an empty name
        /// matches every node, so the last node is chosen.
        /// </summary>
        private static string IfNameIsSlightlyIndeticaleThenChangeParameterNameToSearchFor(string parameterName, XmlNodeList possiableNameForParameter)
        {
            foreach (XmlNode node in possiableNameForParameter)
            {
                if (node.InnerText.ToLower().StartsWith(parameterName.ToLower()))
                    parameterName = node.InnerText;
                if (parameterName.ToLower().StartsWith(node.InnerText.ToLower()))
                    parameterName = node.InnerText;
            }
            return parameterName;
        }

        /// <summary>
        /// For example, PointCollection becomes Points.
        /// </summary>
        private static string RemoveCollectionFromParamName(string parameterName)
        {
            parameterName = parameterName.Replace("Collection", "s");
            return parameterName;
        }

        /// <summary>
        /// Tries e_{class}_{event}, then the first e_*_{event} file, reading both before the choice
        /// is made.
        /// </summary>
        public static string GetDescriptionForEvent(string className, string eventName)
        {
            string ReturnLoaction = "//div[@id=\"mainBody\"]/p";
            string[] ReturnValues = new string[]
            {
                ReturnXpathQueryResultOnHtmlFromFile(GetLongFileNameForEvent(className, eventName), ReturnLoaction),
                ReturnXpathQueryResultOnHtmlFromFile(GetInheritedLongFileNameForEvent(eventName), ReturnLoaction)
            };
            return ReturnFirstNonEmpty(ReturnValues);
        }

        private static string GetInheritedLongFileNameForEvent(string eventName)
        {
            string FileSearchFormat = prefix_event + "_*_" + eventName + extension;
            foreach (string FileFound in Directory.GetFiles(referencePath, FileSearchFormat))
                return Path.GetFileNameWithoutExtension(FileFound);
            return null;
        }

        private static string GetLongFileNameForEvent(string className, string eventName)
        {
            return prefix_event + spacer + className + spacer + eventName;
        }
    }
}
