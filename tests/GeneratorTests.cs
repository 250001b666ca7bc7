/*
 * Xunit tests that build SilverlightType objects by hand, or take the host types, and check the
 * script text their ToJavascript gives. Each test first sets TypeHelper.KnownTypesAfterDiscovery,
 * a static list, and the constructor writes to the static Settings.Default. The assembly attribute
 * runs the tests one at a time, so one test's list and settings are not changed by another test
 * while it runs.
 */
using System.Collections.Generic;
using SiliverlightJavascriptIntelli;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SiliverlightJavascriptIntelli.Tests
{
    public class GeneratorTests
    {
        public GeneratorTests()
        {
            // Xunit makes a new instance for each test, so the two settings point at the agclr.dll
            // and reference folder beside the tests before every test.
            StandIns.Use();
        }

        /// <summary>
        /// Gives a type with one method, Move, taking one parameter x. Two such types differ only
        /// by the parameter's type name.
        /// </summary>
        static SilverlightType TypeWithMethod(string name, string baseTypeName, string parameterType)
        {
            SilverlightType type = new SilverlightType();
            type.Name = name;
            type.BaseTypeName = baseTypeName;
            type.Methods.Add(new SilverlightMethod(type, "Move", "", null, "", new SilverlightParameter("x", parameterType, "")));
            return type;
        }

        [Fact]
        public void SubclassWritesOnlyTheMethodsItsBaseTypeLacks()
        {
            SilverlightType baseType = TypeWithMethod("Shape", null, "Number");
            // Line's Move(x: Number) equals Shape's, since both parameter collections hold one
            // parameter with the same name and type.
            SilverlightType sameMethod = TypeWithMethod("Line", "Shape", "Number");
            SilverlightType otherParameter = TypeWithMethod("Path", "Shape", "String");
            // The list is set before ToJavascript runs, so each subclass's base type, given only
            // by name, is among the known types.
            TypeHelper.KnownTypesAfterDiscovery = new List<SilverlightType> { baseType, sameMethod, otherParameter };

            Assert.Contains("Line.prototype = new Shape;", sameMethod.ToJavascript());
            // The method name is written with a lower-case first letter, so this checks that
            // Line's inherited Move is left out.
            Assert.DoesNotContain("Line.prototype.move", sameMethod.ToJavascript());
            Assert.Contains("Path.prototype.move = function(x)", otherParameter.ToJavascript());
        }

        [Fact]
        public void HostTypesRenderAsTheHandWrittenScript()
        {
            List<SilverlightType> hostTypes = new List<SilverlightType>();
            HostTypeHelper.AddHostTypesTo(hostTypes);
            TypeHelper.KnownTypesAfterDiscovery = hostTypes;

            // CRLF is turned into LF, so the expected text can use \n on any platform.
            string javascript = string.Concat(hostTypes.ConvertAll(type => type.ToJavascript())).Replace("\r\n", "\n");

            Assert.Contains("Host.prototype.createObject = function(objectType)\n{\n", javascript);
            Assert.Contains("    TypeSafety({\"String\":objectType});\n", javascript);
            Assert.Contains("    return (this.element.initParams);\n", javascript);
            Assert.Contains("Settings.prototype.set_maxFrameRate = function(value)\n{\n", javascript);
            Assert.Contains("    /// <param name=\"value\" type=\"Number\" integer=\"True\" />\n", javascript);
            Assert.Contains("Content.prototype.add_OnResize = function(handler)", javascript);
        }
    }
}
