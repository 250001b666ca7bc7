/*
 * Holds the reflected members of one Silverlight type (properties, methods, events, static fields
 * and a base type name) and emits them as a JavaScript class built from JavascriptFormats
 * templates. The base type is never stored as an object. Each access resolves BaseTypeName through
 * TypeHelper's registry of known types, so the output depends on which types are registered. Every
 * member list is filtered against the whole base chain through the recursive Has* checks, so a
 * class declares only the members it introduces and relies on the prototype link for the rest.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SiliverlightJavascriptIntelli
{
    public class SilverlightType : IJavascriptConvertable
    {
        #region Members
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private List<SilverlightProperty> properties = new List<SilverlightProperty>();

        public List<SilverlightProperty> Properties
        {
            get { return properties; }
        }
        private List<SilverlightMethod> methods = new List<SilverlightMethod>();

        public List<SilverlightMethod> Methods
        {
            get { return methods; }
        }
        private List<SilverlightEvent> events = new List<SilverlightEvent>();

        public List<SilverlightEvent> Events
        {
            get { return events; }
            set { events = value; }
        }
        private bool canBePrimitiveType;
        private List<string> allTypeHierchy = new List<string>();

        public List<string> AllTypeHierchy
        {
            get { return allTypeHierchy; }
            set { allTypeHierchy = value; }
        }
        #endregion

        #region RuntimeToJavascript
        public string ToJavascript()
        {
            return ToJavascript(false);
        }
        /// <summary>
        /// Sections are appended in a fixed order: constructor header, static fields, prototype
        /// link to the base, own properties, methods, events, then hierarchy-specific members.
        /// Trailing characters left by the last function are trimmed before ClassEnd is added, so
        /// the class end must come after that trim.
        /// </summary>
        public string ToJavascript(bool IsRuntime)
        {
            string ReturnValue = string.Empty;
            ReturnValue +=GetClassHeaderFor();
            ReturnValue +=GetClassStaticFiledFor();
            ReturnValue += GetClassPrototypeInehritence();
            ReturnValue +=GetJavascriptPropertiesFor();
            ReturnValue +=GetJavascriptMethodsFor();
            ReturnValue +=GetJavascriptEventsFor();
            ReturnValue +=GetMembersToPrototypeBasedOnLocationInHierachy();

            ReturnValue = StringHelper.RemoveFunctionTrailingChars(ReturnValue);
            ReturnValue += JavascriptFormats.ClassEnd;
            return ReturnValue;
        }

        /// <summary>
        /// Only a type whose base does not resolve gets anything appended. It receives its own
        /// members first, then the members found on its known descendants, with duplicates removed
        /// within each kind.
        /// </summary>
        private void AddRuntimeVersion(ref string ReturnValue)
        {
            if (BaseType == null)
            {
                
                ReturnValue+=GetJavascriptPropertiesFor();
                ReturnValue+=GetJavascriptMethodsFor();
                ReturnValue+=GetJavascriptEventsFor();

                ReturnValue+=GetJavascriptPropertiesForAllChildren();
                ReturnValue+=GetJavascriptMethodsForAllChildren();
                ReturnValue += GetJavascriptEventsForAllChildren();


            }
             
        }

        private string GetJavascriptPropertiesForAllChildren()
        {
            string ReturnValue = string.Empty;
            // Descendants come from TypeHelper. A member shared by several descendants is emitted
            // once, because Contains compares with the member type's Equals.
            List<SilverlightProperty> Addedsofar = new List<SilverlightProperty>();


            foreach (SilverlightType CurSLType in TypeHelper.GetKnownTypesInheritingFrom(this))
                foreach (SilverlightProperty CurSLProperty in CurSLType.Properties)
                    if(Addedsofar.Contains(CurSLProperty)==false)
                    {
                        ReturnValue += CurSLProperty.ToJavascript();
                        Addedsofar.Add(CurSLProperty);
                    }


            return ReturnValue;
        }

        private string GetJavascriptEventsForAllChildren()
        {
            string ReturnValue = string.Empty;
            List<SilverlightEvent> Addedsofar = new List<SilverlightEvent>();


            // Here Contains uses SilverlightEvent.Equals, so two descendants that each declare an
            // event with the same name produce a single entry.
            foreach (SilverlightType CurSLType in TypeHelper.GetKnownTypesInheritingFrom(this))
                foreach (SilverlightEvent CurEvent in CurSLType.Events)
                    if (Addedsofar.Contains(CurEvent) == false)
                    {
                        ReturnValue += CurEvent.ToJavascript();
                        Addedsofar.Add(CurEvent);
                    }
            return ReturnValue;
        }

        private string GetJavascriptMethodsForAllChildren()
        {
            string ReturnValue = string.Empty;
            List<SilverlightMethod> Addedsofar = new List<SilverlightMethod>();


            foreach (SilverlightType CurSLType in TypeHelper.GetKnownTypesInheritingFrom(this))
                foreach (SilverlightMethod CurMethod in CurSLType.Methods)
                    if (Addedsofar.Contains(CurMethod) == false)
                    {
                        ReturnValue += CurMethod.ToJavascript();
                        Addedsofar.Add(CurMethod);
                    }
            return ReturnValue;
        }
        /// <summary>
        /// The prototype link is emitted only when BaseTypeName resolves to a known type; an
        /// unresolved base name yields an empty string.
        /// </summary>
        private string GetClassPrototypeInehritence()
        {
            if (HasBaseType)
                return StringHelper.Format(JavascriptFormats.ClassPrototypeForInehrit, Name, BaseTypeName);
            else
                return string.Empty;
        }
        private string GetClassStaticFiledFor()
        {
            string ReturnValue = string.Empty;
            foreach (SilverlightStaticField CurSiliverlightStaticField in StaticFields)
            {
                // A static field is written only when no ancestor has an equal one, as found by
                // HasStaticField walking the full chain.
                if (HasNoBaseType || !BaseType.HasStaticField(CurSiliverlightStaticField))
                    ReturnValue += CurSiliverlightStaticField.ToJavascript();
            }
            return ReturnValue;
        }
        private string GetJavascriptEventsFor()
        {
            string ReturnValue = string.Empty;
            foreach (SilverlightEvent CurEventInfo in Events)
            {
                // For example, if this type has events A and B and any ancestor has an event named
                // A, only B is written.
                if (HasNoBaseType || !BaseType.HasEvent(CurEventInfo))
                    ReturnValue += CurEventInfo.ToJavascript();
            }

            return ReturnValue;
        }

        

        private string GetJavascriptMethodsFor()
        {
            string ReturnValue = string.Empty;
            foreach (SilverlightMethod CurMethodInfo in Methods)
            {
                if (HasNoBaseType || !BaseType.HasMethod(CurMethodInfo))
                    ReturnValue += CurMethodInfo.ToJavascript();
            }
            
            return ReturnValue;
        }

        private string GetJavascriptPropertiesFor()
        {
            string ReturnValue = string.Empty;
            foreach (SilverlightProperty CurPropertyInfo in this.Properties)
            {
                if(HasNoBaseType || !BaseType.HasProperty(CurPropertyInfo))
                    ReturnValue+=CurPropertyInfo.ToJavascript();
            }
            return ReturnValue;
        }

        private string GetClassHeaderFor()
        {
            string ReturnValue = string.Empty;
            ReturnValue += StringHelper.Format(JavascriptFormats.Constructor, Name,Description);
            // Types flagged CanBePrimitiveType get only the constructor; all others also get the
            // InitlizeFromhost template.
            if(CanBePrimitiveType==false)
                ReturnValue+=StringHelper.Format(JavascriptFormats.InitlizeFromhost,Name);
            return ReturnValue;
        }
        private string GetMembersToPrototypeBasedOnLocationInHierachy()
        {
            string ReturnValue = string.Empty;
            // The two checks are independent, so a UIElement with no resolvable base receives both
            // snippets.
            if (Name == TypeHelper.UIElement)
            {
                ReturnValue+=StringHelper.Format(JavascriptFormats.GetHostForDependencyObject, Name);
            }
            if (HasNoBaseType)
            {
                ReturnValue+=StringHelper.Format(JavascriptFormats.GetElementForTopOfHierachy,Name);
            }
            return ReturnValue;
        }
        /// <summary>
        /// This is looked up from ReferenceAnalyzer by Name on every read and is not cached.
        /// </summary>
        private string Description
        {
            get
            {
                return ReferenceAnalyzer.GetDescrptionForClass(Name);
            }
        }
        #endregion
        #region Helper functions

        private string baseTypeName;

        public string BaseTypeName
        {
            get { return baseTypeName; }
            set { baseTypeName = value; }
        }
        
        public bool CanBePrimitiveType
        {
            get { return canBePrimitiveType; }
            set { canBePrimitiveType = value; }
        }

       

        /// <summary>
        /// Fills AllTypeHierchy through TypeHelper, starting from the given CLR type.
        /// </summary>
        public void SetTypeHierhcy(Type curCLRTypeToExtractTypeDataFrom)
        {
            TypeHelper.GetAllTypesInhertingFromThisClass(curCLRTypeToExtractTypeDataFrom,AllTypeHierchy);
            
        }

        /// <summary>
        /// Resolved by name on each access. Because HasBaseType treats a null result as no base, a
        /// BaseTypeName that is not a registered known type makes this type a root.
        /// </summary>
        private SilverlightType BaseType
        {
            get
            {
                return TypeHelper.GetSilverlightKnownTypeByName(BaseTypeName);
            }
        }
        /// <summary>
        /// Checks this type's own list with ==, then recurses into the base. The search therefore
        /// covers every ancestor and stops at the first type whose base name does not resolve.
        /// </summary>
        public bool HasProperty(SilverlightProperty propertyToCheckIfThisOrParentHave)
        {
            foreach (SilverlightProperty CurProperty in this.Properties)
            {
                if (CurProperty == propertyToCheckIfThisOrParentHave)
                    return true;
            }
            if (HasBaseType)
                return BaseType.HasProperty(propertyToCheckIfThisOrParentHave);
            else
                return false;
        }
        
        
        /// <summary>
        /// Runs the same chain search as HasProperty, but over methods.
        /// </summary>
        public bool HasMethod(SilverlightMethod methodToCheckIfThisOrParentHave)
        {
            foreach (SilverlightMethod CurMethod in Methods)
            {
                if (CurMethod == methodToCheckIfThisOrParentHave)
                    return true;
            }
            if (HasBaseType)
                return BaseType.HasMethod(methodToCheckIfThisOrParentHave);
            else
                return false;
        }
        private bool HasBaseType
        {
            get
            {
                 return !(BaseType == null);
               
            }
        }
        private bool HasNoBaseType
        {
            get
            {
                return !HasBaseType;
            }
        }
        private List<SilverlightStaticField> staticFields = new List<SilverlightStaticField>();

        public List<SilverlightStaticField> StaticFields
        {
            get { return staticFields; }
        }
        /// <summary>
        /// Runs the same chain search as HasProperty, but over static fields, using their ==
        /// operator.
        /// </summary>
        public bool HasStaticField(SilverlightStaticField StaticFieldToCheckIfThisOrParentHave)
        {
            foreach (SilverlightStaticField CurSiliverlightStaticField in StaticFields)
            {
                if (CurSiliverlightStaticField == StaticFieldToCheckIfThisOrParentHave)
                    return true;
            }
            
           if (HasBaseType)
               return BaseType.HasStaticField(StaticFieldToCheckIfThisOrParentHave);
           else
               return false;
        }
        

        

        /// <summary>
        /// Since event equality is by name, this is true when this type or any ancestor has an
        /// event with the same name, whatever its owner.
        /// </summary>
        public bool HasEvent(SilverlightEvent EventToCheckIfThisOrParentHave)
        {
            foreach (SilverlightEvent CurEvent in Events)
            {
                if (CurEvent == EventToCheckIfThisOrParentHave)
                    return true;
            }
            if (HasBaseType)
                return BaseType.HasEvent(EventToCheckIfThisOrParentHave);
            else
                return false;
        }

        /// <summary>
        /// Compares names rather than references while walking up the base chain. For example, take
        /// C with base B and B with base A: checking C against A fails on C and on B, then matches
        /// at A and returns true. Checking C against an unrelated type returns false once the chain
        /// ends.
        /// </summary>
        public bool IsSubTypeOrEquealTypeTo(SilverlightType typeToCheckIfInheritsFromOrEquels)
        {
            if (Name == typeToCheckIfInheritsFromOrEquels.Name)
                return true;
            else if (HasBaseType)
                return BaseType.IsSubTypeOrEquealTypeTo(typeToCheckIfInheritsFromOrEquels);
            else
                return false;
            
        }
        #endregion
    }
}
