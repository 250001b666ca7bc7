/*
 * Run the whole generator on agclr.dll and the reference pages beside the tests, then check pieces
 * of its output. They also click the window's button, match parameter names to reference pages
 * through ReferenceAnalyzer, and map CLR types to script type names through
 * TypeHelper.ConvertTypeToString.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using JavascriptIntelliSenseRemover;
using Xunit;

namespace SiliverlightJavascriptIntelli.Tests
{
    /// <summary>The Generate job on the stand-in assembly and reference pages in stubs/.</summary>
    public class JobTests
    {
        public JobTests()
        {
            StandIns.Use();
        }

        [Fact]
        public void GeneratesTheScriptForThePlugInAssemblyWithThePagesDescriptions()
        {
            string javascript = SilverlightJavascriptIntellisenseGenrator.GetJavascript().Replace("\r\n", "\n");

            // The check list names UIElement and every subclass in the assembly: the internal
            // HiddenElement too, and Controls.Image written as ImageSL.
            Assert.Contains("object to check if is UIElement</param>\n    return CheckConvertIs(\",UIElement,FrameworkElement,HiddenElement,ImageSL,\", javascriptObject, false);", javascript);
            Assert.Contains("UIElement.prototype = new DependencyObject;", javascript);
            Assert.Contains("Visibility.get_Visible = function()\n{\n    /// <returns type=\"Visibility\" />\n    return Convert.ToVisibility(\"Visible\");", javascript);
            // The field WidthProperty loses its Property ending, and the getter's string joins the
            // owning type's name and that shortened name.
            Assert.Contains("FrameworkElement.get_WidthProperty = function()\n{\n    /// <returns type=\"DependencyProperty\" />\n    return Convert.ToDependencyProperty(\"FrameworkElement.Width\");", javascript);
            Assert.Contains("UIElement.prototype.add_MouseEnter = function(handler)", javascript);
            // Each event gets an add_ and a remove_ function, and remove_ takes the Number that
            // add_ returned. Both carry the event's description from its reference page.
            Assert.Contains("UIElement.prototype.remove_MouseEnter = function(eventId) {\n    /// <summary>Occurs when the mouse enters the bounds of the object.</summary>\n    /// <param name=\"eventId\" type=\"Number\">eventId returned from add_MouseEnter</param>", javascript);
            Assert.Contains("UIElement.prototype.get_opacity = function()\n{\n    /// <summary>Gets or sets how opaque the object is, from 0 to 1.</summary>", javascript);
            Assert.Contains("/// <param name=\"elementCollection\" type=\"Collection\" integer=\"False\" >The elements to insert.</param>", javascript);
            // A property whose page gives no text still gets an empty summary.
            Assert.Contains("UIElement.prototype.get_isHitTestVisible = function()\n{\n    /// <summary></summary>", javascript);
            Assert.Contains("    if (Host.getHost)\n        return UIElement.createFromXaml(Host.getHost());", javascript);
            Assert.Contains("try\n{\n    if (!Convert) \n\t    Convert = {};", javascript);
            Assert.Contains("    if (nameScope == null) nameScope = false;\n    TypeSafety({\"String\":xamlContent, \"Boolean\":nameScope});", javascript);
            // FrameworkElement takes Opacity from UIElement, so its own script leaves out a getter
            // its base type already writes.
            Assert.DoesNotContain("FrameworkElement.prototype.get_opacity", javascript);
            // SetValue is declared on DependencyObject, so UIElement does not write it again.
            Assert.DoesNotContain("UIElement.prototype.setValue", javascript);
        }

        [Fact]
        public void GenerateButtonPutsTheScriptInTheTextBox()
        {
            using (Generate window = new Generate())
            {
                // The window is shown first, since PerformClick raises Click only on a button that
                // can be selected, and a hidden one cannot.
                window.Show();
                window.Controls.OfType<Button>().Single().PerformClick();

                Assert.Equal("Generate", window.Text);
                Assert.Contains("UIElement.prototype = new DependencyObject;", window.Controls.OfType<TextBox>().Single().Text);
            }
        }

        /// <summary>
        /// InsertRange's page lists several parameters. Both elementsToInsert and elementCollection
        /// get the same text, and count, which the page does not name, gets empty text.
        /// </summary>
        [Theory]
        [InlineData("index", "The position of the first inserted element.")]
        [InlineData("elementsToInsert", "The elements to insert.")]
        [InlineData("elementCollection", "The elements to insert.")]
        [InlineData("count", "")]
        public void ParameterNamesAreMatchedToThePageOfAMethodWithSeveral(string parameterName, string description)
        {
            Assert.Equal(description, ReferenceAnalyzer.GetDescriptionForParam("UIElementCollection", "insertRange", parameterName));
        }

        [Fact]
        public void TheOnlyParameterOfAPageTakesAnyName()
        {
            Assert.Equal("The name of the object to get.", ReferenceAnalyzer.GetDescriptionForParam("FrameworkElement", "findName", "name"));
        }

        /// <summary>
        /// Null and void map to null. Numbers map to Number or Double, and a nullable int maps as
        /// Int32. A generic Collection maps without its type argument, and Uri and TimeSpan both
        /// map to String.
        /// </summary>
        [Theory]
        [InlineData(null, null)]
        [InlineData(typeof(void), null)]
        [InlineData(typeof(long), "Number")]
        [InlineData(typeof(EventHandler), "Function")]
        [InlineData(typeof(int?), "Int32")]
        [InlineData(typeof(Collection<string>), "Collection")]
        [InlineData(typeof(CollectionBase), "CollectionBase")]
        [InlineData(typeof(System.Drawing.Image), "ImageSL")]
        [InlineData(typeof(Uri), "String")]
        [InlineData(typeof(TimeSpan), "String")]
        [InlineData(typeof(double), "Double")]
        public void ConvertsTypesToScriptNames(Type type, string name)
        {
            Assert.Equal(name, TypeHelper.ConvertTypeToString(type));
        }
    }
}
