/*
 * Maps runtime types from the plug-in assembly to the type names used in the generated script, and
 * answers questions about them. agClrAssembly loads that assembly from the AgClrPath setting on
 * first use and caches it. The subclass tests look up their base types in it by full name. The name lookups
 * read only KnownTypesAfterDiscovery, so that list must be filled before they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SiliverlightJavascriptIntelli
{
  public static class TypeHelper
  {
    /// <summary>
    /// Starts empty; SilverlightJavascriptIntellisenseGenrator replaces it with the collected
    /// types.
    /// </summary>
    private static List<SilverlightType> _knownTypesAfterDiscovery = new List<SilverlightType>();
    private static Assembly _agClrAssembly = null;
    public static Assembly agClrAssembly
    {
      get
      {
        if (_agClrAssembly == null)
          _agClrAssembly = Assembly.LoadFrom(Properties.Settings.Default.AgClrPath);
        return _agClrAssembly;
      }
    }
    /// <summary>
    /// Checks run in order and the first match wins. Null and Void give null, and integer names
    /// give Number. Otherwise the CLR name is kept, so typeof(double) gives Double and typeof(bool)
    /// gives Boolean. For typeof(int?) the name is Nullable`1, so the integer check misses and the
    /// result is the argument's name, Int32, not Number.
    /// </summary>
    public static string ConvertTypeToString(Type type)
    {
      if (type == null)
        return null;
      else if (type.Name == "Void")
        return null;
      else if (IsTypeInteger(type))
        return "Number";
      else if (type.Name == "EventHandler")
        return "Function";
      else if (type.Name.StartsWith("Nullable"))
        return type.GetGenericArguments()[0].Name;
      else if (type.Name.StartsWith("Collection") && type.IsGenericType)
        return "Collection";
      else if (type.Name == "Image")
        return "ImageSL";
      else if (type.Name.ToUpper() == "URI")
        return "String";
      else if (type.Name == "TimeSpan")
        return "String";
      else
        return type.Name;
    }
    public static bool IsTypeNumber(Type type)
    {
      string[] typeNumberArray = new string[] { "Int16", "Int32", "Int64", "Decimal", "Double", "Number" };
      return typeNumberArray.Contains(type.Name);
    }
    public static bool IsTypeInteger(Type type)
    {
      return IsTypeInteger(type.Name);
    }
    public static bool IsTypeInteger(string type)
    {
      string[] typeNumberArray = new string[] { "Int16", "Int32", "Int64", "Number" };
      return typeNumberArray.Contains(type);
    }
    public static bool IsFromUIElement(Type from)
    {
      return (from.IsSubclassOf(agClrAssembly.GetType("System.Windows.FrameworkElement")));
    }
    public static List<SilverlightType> KnownTypesAfterDiscovery
    {
      get { return TypeHelper._knownTypesAfterDiscovery; }
      set { TypeHelper._knownTypesAfterDiscovery = value; }
    }
    public static string UIElement
    {
      get { return "UIElement"; }
    }
    static List<string> unknownTypeNames = new List<string>();
    /// <summary>
    /// Compares names without regard to case, so content matches a type named Content. A null name
    /// returns false before any comparison.
    /// </summary>
    public static bool IsKnownTypeBy(string Name)
    {
      if (Name == null)
        return false;
      bool retValue = KnownTypesAfterDiscovery.Exists((type) => { return type.Name.ToLower() == Name.ToLower(); });
      // Each missing name is added to unknownTypeNames once; repeated misses are not added again.
      if (retValue == false && !unknownTypeNames.Contains(Name))
      {
        unknownTypeNames.Add(Name);
      }
      return retValue;
    }
    public static string GetConvertToPrefixForType(string type)
    {
      string ret = null;
      if (IsKnownTypeBy(type))
        ret = StringHelper.Format(JavascriptFormats.ConvertToPrefix, type);
      return ret;
    }
    /// <summary>
    /// Adds from itself first, then every type in the assembly that derives from it at any depth,
    /// each converted by ConvertTypeToString. It reads the cached field, so the assembly must
    /// already have been loaded through agClrAssembly.
    /// </summary>
    public static void GetAllTypesInhertingFromThisClass(Type from, List<string> hierchy)
    {
      hierchy.Add(ConvertTypeToString(from));
      foreach (Type iType in _agClrAssembly.GetTypes())
        if (iType.IsSubclassOf(from))
          hierchy.Add(ConvertTypeToString(iType));
    }
    public static string GetExtractFromPrefixFor(string type)
    {
      if (IsKnownTypeBy(type))
        return StringHelper.Format(JavascriptFormats.ExtractFromWrapper, type);
      else
        return null;
    }
    /// <summary>
    /// Unlike IsFromUIElement, which needs a strict subclass, this and IsFromDependencyProperty
    /// also accept the base type itself.
    /// </summary>
    public static bool IsFromDependencyObject(Type from)
    {
      return (from == agClrAssembly.GetType("System.Windows.DependencyObject") || from.IsSubclassOf(agClrAssembly.GetType("System.Windows.DependencyObject")));
    }
    public static bool IsFromDependencyProperty(Type from)
    {
      return (from == agClrAssembly.GetType("System.Windows.DependencyProperty") || from.IsSubclassOf(agClrAssembly.GetType("System.Windows.DependencyProperty")));
    }
    public static bool IsEnum(Type from)
    {
      return from.IsEnum;
    }
    public static SilverlightType GetSilverlightKnownTypeByName(string nameToSearchFor)
    {
      // Matches the name exactly, case included, unlike IsKnownTypeBy; returns null when nothing
      // matches.
      return KnownTypesAfterDiscovery.Find((curType) => { return curType.Name == nameToSearchFor; });
    }
    public static List<SilverlightType> GetKnownTypesInheritingFrom(SilverlightType typeToReturnAllTypesInehritingFrom)
    {
      return KnownTypesAfterDiscovery.FindAll((typeToCheckIfInheritsFrom) => { return typeToCheckIfInheritsFrom.IsSubTypeOrEquealTypeTo(typeToReturnAllTypesInehritingFrom); });
    }
  }
}
