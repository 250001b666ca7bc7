/*
 * Declares a contract for objects that can render themselves as JavaScript text.
 */
using System;

namespace SiliverlightJavascriptIntelli
{
    public interface IJavascriptConvertable
    {
        String ToJavascript();
    }
}
