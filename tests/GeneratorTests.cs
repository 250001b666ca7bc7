using System;
using System.Collections.Generic;
using SiliverlightJavascriptIntelli;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SiliverlightJavascriptIntelli.Tests
{
    public class GeneratorTests
    {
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
            SilverlightType sameMethod = TypeWithMethod("Line", "Shape", "Number");
            SilverlightType otherParameter = TypeWithMethod("Path", "Shape", "String");
            TypeHelper.KnownTypesAfterDiscovery = new List<SilverlightType> { baseType, sameMethod, otherParameter };

            Assert.Contains("Line.prototype = new Shape;", sameMethod.ToJavascript());
            Assert.DoesNotContain("Line.prototype.move", sameMethod.ToJavascript());
            Assert.Contains("Path.prototype.move = function(x)", otherParameter.ToJavascript());
        }

        [Fact]
        public void EnumValueRendersItsGetterAndComparer()
        {
            SilverlightType enumType = new SilverlightType();
            enumType.Name = "DayOfWeek";
            enumType.StaticFields.Add(SilverlightStaticField.ConvertFieldInfoToSilverlightStaticDependencyProperty(typeof(DayOfWeek).GetField("Monday"), enumType));
            TypeHelper.KnownTypesAfterDiscovery = new List<SilverlightType> { enumType };

            string javascript = enumType.ToJavascript();

            Assert.Contains("DayOfWeek.get_Monday = function()", javascript);
            Assert.Contains("return Convert.ToDayOfWeek(\"Monday\");", javascript);
            Assert.Contains("DayOfWeek.is_Monday = function(valueToCompare)", javascript);
        }

        [Fact]
        public void HostTypesRenderAsTheHandWrittenScript()
        {
            List<SilverlightType> hostTypes = new List<SilverlightType>();
            HostTypeHelper.AddHostTypesTo(hostTypes);
            TypeHelper.KnownTypesAfterDiscovery = hostTypes;

            string javascript = SilverlightTypestoJavascriptConverter.GetJavascriptTextForSilverlightTypes(hostTypes);

            Assert.Contains("Host.prototype.createObject = function(objectType)\r\n{\r\n", javascript);
            Assert.Contains("    TypeSafety({\"String\":objectType});\r\n", javascript);
            Assert.Contains("    return (this.element.initParams);\r\n", javascript);
            Assert.Contains("Settings.prototype.set_maxFrameRate = function(value)\r\n", javascript);
            Assert.Contains("    /// <param name=\"value\" type=\"Number\" integer=\"True\" />\r\n", javascript);
            Assert.Contains("Content.prototype.add_OnResize = function(handler)", javascript);
        }
    }
}
