/*
 * The parameters of a SilverlightMethod. Two collections are equal when they hold equal
 * parameters (same name and type) in the same order, so a method that a base type already has is
 * found by SilverlightMethod's equality.
 */
using System;
using System.Collections.Generic;

namespace SiliverlightJavascriptIntelli
{
    public class SilverlightParameterCollection : List<SilverlightParameter>
    {
        public override bool Equals(object obj)
        {
            SilverlightParameterCollection other = obj as SilverlightParameterCollection;
            if (Object.ReferenceEquals(other, null) || other.Count != this.Count)
                return false;
            for (int i = 0; i < Count; i++)
                if (this[i] != other[i])
                    return false;
            return true;
        }

        public static bool operator ==(SilverlightParameterCollection x, SilverlightParameterCollection y)
        {
            return Object.ReferenceEquals(x, null) ? Object.ReferenceEquals(y, null) : x.Equals(y);
        }

        public static bool operator !=(SilverlightParameterCollection x, SilverlightParameterCollection y)
        {
            return !(x == y);
        }
    }
}
