/*
 * Collects the types, publishes them as TypeHelper.KnownTypesAfterDiscovery, then converts them,
 * so TypeHelper's name lookups see the same types being converted.
 */
using System.Collections.Generic;

namespace SiliverlightJavascriptIntelli
{
  public static class SilverlightJavascriptIntellisenseGenrator
  {
    public static string GetJavascript()
    {
      List<SilverlightType> typesToGenerateJavascriptFor = SilverlightTypeCollctor.GetTypesToGenerateJavascriptFor();
      TypeHelper.KnownTypesAfterDiscovery = typesToGenerateJavascriptFor;
      return SilverlightTypestoJavascriptConverter.GetJavascriptTextForSilverlightTypes(typesToGenerateJavascriptFor);
    }
  }
}
