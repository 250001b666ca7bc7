/*
 * Describes the plug-in's host object model by hand, as three types that are appended to the list
 * of types to generate script for. Each property getter builds a new SilverlightType with its
 * properties, events and methods on every access, so repeated reads give separate objects. Host
 * refers to the other two only through the property type names Content and Settings, which equal
 * the Name values set in ContentType and SettingType. Scalar types come from
 * TypeHelper.ConvertTypeToString, so typeof(string) becomes String and typeof(bool) becomes
 * Boolean.
 */
using System;
using System.Collections.Generic;

namespace SiliverlightJavascriptIntelli
{
  public static class HostTypeHelper
  {
    /// <summary>
    /// Adds to the end of the caller's list, in the order Host, Content, Settings. Calling it twice
    /// adds a second, separate set of the three types.
    /// </summary>
    public static void AddHostTypesTo(List<SilverlightType> typesToGenerateJavascriptFor)
    {
      typesToGenerateJavascriptFor.Add(HostType);
      typesToGenerateJavascriptFor.Add(ContentType);
      typesToGenerateJavascriptFor.Add(SettingType);
    }
    static SilverlightType SettingType
    {
      get
      {
        // The new instance is passed into each member's constructor, so every property refers back
        // to this object.
        SilverlightType silverlightType = new SilverlightType();
        silverlightType.Name = "Settings";
        silverlightType.Properties.Add(new SilverlightProperty(silverlightType, "Background", TypeHelper.ConvertTypeToString(typeof(string)), "Specifies the background color of the rectangular region that display XAML content.", true, true));
        silverlightType.Properties.Add(new SilverlightProperty(silverlightType, "EnableFramerateCounter", TypeHelper.ConvertTypeToString(typeof(bool)), "Gets or sets a value that determines whether to display the current framerate in the hosting browser's status bar. (Microsoft Internet Explorer only)", true, true));
        silverlightType.Properties.Add(new SilverlightProperty(silverlightType, "EnableRedrawRegions", TypeHelper.ConvertTypeToString(typeof(bool)), "Shows the areas of the plug-in that are being redrawn each frame.", true, true));
        silverlightType.Properties.Add(new SilverlightProperty(silverlightType, "EnableHtmlAccess", TypeHelper.ConvertTypeToString(typeof(bool)), "Determines whether the hosted content in the Silverlight control has access to the browser Document Object Model (DOM).", true, true));
        // Uses the literal Number, the same name ConvertTypeToString gives integer types, rather
        // than converting a CLR type.
        silverlightType.Properties.Add(new SilverlightProperty(silverlightType, "MaxFrameRate", "Number", "Specifies the maximum number of frames to render per second.", true, true));
        // Version and Windowless pass false as the last argument, where the other settings pass
        // true.
        silverlightType.Properties.Add(new SilverlightProperty(silverlightType, "Version", TypeHelper.ConvertTypeToString(typeof(string)), "Gets the version of the Silverlight control.", true, false));
        silverlightType.Properties.Add(new SilverlightProperty(silverlightType, "Windowless", TypeHelper.ConvertTypeToString(typeof(bool)), "Determines whether the Silverlight control displays as a window-less control.", true, false));
        return silverlightType;
      }
    }
    static SilverlightType ContentType
    {
      get
      {
        SilverlightType silverlightType = new SilverlightType();
        silverlightType.Name = "Content";
        // ActualHeight and ActualWidth are given Number directly and pass false as the last
        // argument, while FullScreen passes true.
        silverlightType.Properties.Add(new SilverlightProperty(silverlightType, "ActualHeight", "Number", "Specifies the height of the rendering area of the Silverlight control.", true, false));
        silverlightType.Properties.Add(new SilverlightProperty(silverlightType, "ActualWidth", "Number", "Specifies the width of the rendering area of the Silverlight control.", true, false));
        silverlightType.Properties.Add(new SilverlightProperty(silverlightType, "FullScreen", TypeHelper.ConvertTypeToString(typeof(bool)), "Determines whether the Silverlight control displays as a full-screen control.", true, true));

        // Events carry only a name and a description, with no parameter list.
        silverlightType.Events.Add(new SilverlightEvent(silverlightType, "OnFullScreenChange", "Occurs whenever the FullScreen property of the Silverlight control changes."));
        silverlightType.Events.Add(new SilverlightEvent(silverlightType, "OnResize", "Occurs whenever the ActualHeight or ActualWidth property of the Silverlight control changes."));

        // The return type is given as the plain name DependencyObject and is not checked against
        // the discovered types here.
        silverlightType.Methods.Add(new SilverlightMethod(silverlightType, "FindName", "Gets any object in the Silverlight object hierarchy by referencing the object's x:Name attribute value.", "DependencyObject", "A reference to the specified object if the object was successfully found; otherwise, returns null.", new SilverlightParameter[] { new SilverlightParameter("objectName", TypeHelper.ConvertTypeToString(typeof(string)), "The name of the object to get.") }));
        // Both parameters are always listed; the arguments carry no optional flag, so nameScope
        // being optional is stated only in its description.
        silverlightType.Methods.Add(new SilverlightMethod(silverlightType, "CreateFromXaml", "Creates XAML content dynamically.", "DependencyObject", "An object reference if the XAML content was successfully created; otherwise, returns null.", new SilverlightParameter[] { new SilverlightParameter("xamlContent", TypeHelper.ConvertTypeToString(typeof(string)), "The XAML content to add to the existing Silverlight object hierarchy."), new SilverlightParameter("nameScope", TypeHelper.ConvertTypeToString(typeof(bool)), "Determines whether to create x:Name references in XAML content that do not conflict with other named elements. The nameScope parameter is optional, and its value defaults to false if not specified.") }));
        // The downloader parameter names the Downloader type by string, the same name that
        // createObject on Host returns.
        silverlightType.Methods.Add(new SilverlightMethod(silverlightType, "CreateFromXamlDownloader", "Creates XAML content dynamically using downloader content.", "DependencyObject", "An object reference if the XAML content was successfully created; otherwise, returns null.", new SilverlightParameter[] { new SilverlightParameter("downloader", "Downloader", "The object containing the downloaded content"), new SilverlightParameter("part", TypeHelper.ConvertTypeToString(typeof(string)), "The name of the specific part of the downloaded content package. When the downloaded content package is a Zip file, part refers to the contents of a filename within downloader. If the downloaded content does not represent packaged content, set part to an empty string.") }));

        return silverlightType;
      }
    }
    static SilverlightType HostType
    {
      get
      {
        // Host has one method, one event and five properties, two of which link to the other
        // hand-made types.
        SilverlightType silverlightType = new SilverlightType();
        silverlightType.Name = "Host";

        silverlightType.Methods.Add(new SilverlightMethod(silverlightType, "createObject", "The Downloader object is the only object that can by specified as the objectType parameter for the CreateObject method. If you specify an invalid objectType parameter, the CreateObject method throws an exception.", "Downloader", "An object reference if the object was successfully created.", new SilverlightParameter[] { new SilverlightParameter("objectType", TypeHelper.ConvertTypeToString(typeof(string)), "The type of object to create.") }));
        silverlightType.Properties.Add(new SilverlightProperty(silverlightType, "InitParams", TypeHelper.ConvertTypeToString(typeof(string)), "Specifies a string that represents a set of user-defined initialization parameters. The string format of the params value is user-defined.", true, false));
        silverlightType.Properties.Add(new SilverlightProperty(silverlightType, "IsLoaded", TypeHelper.ConvertTypeToString(typeof(bool)), "true if the Silverlight control is loaded; otherwise, false. The IsLoaded property is set to true after the XAML content in the Silverlight control has completely loaded, but before the OnLoad event occurs.", true, false));
        silverlightType.Properties.Add(new SilverlightProperty(silverlightType, "Source", TypeHelper.ConvertTypeToString(typeof(string)), "Specifies the XAML content to render.", true, false));
        // The type names Content and Settings match the Name values set in ContentType and
        // SettingType, which is how Host links to them. Both of these properties have empty
        // descriptions.
        silverlightType.Properties.Add(new SilverlightProperty(silverlightType, "Content", "Content", "", true, false));
        silverlightType.Properties.Add(new SilverlightProperty(silverlightType, "Settings", "Settings", "", true, false));
        silverlightType.Events.Add(new SilverlightEvent(silverlightType, "OnError", "Occurs when the Silverlight control generates a runtime error."));

        return silverlightType;
      }
    }
  }
}
