/*
 * Models one property of a reflected type and renders it as script accessor code.
 * ConvertPropertyInfoToSilverlightProperty fills the model from reflection and looks up its
 * description, or the six-argument constructor takes the values directly. ToJavascript then emits
 * the setter followed by the getter. Each accessor fills a shared format template with the owning
 * type's name, the property name, its type, the integer flag and the description. Properties named
 * "Item" count as indexers, which get their own getter template and no setter, and equality
 * compares name and type only.
 */
using System;
using System.Reflection;

namespace SiliverlightJavascriptIntelli
{
    public class SilverlightProperty
    {

        private string name;
        /// <summary>
        /// The pure, Xaml-Usable name of this Property
        /// </summary>
        public string Name
        {
            // The stored name keeps the casing it was given, but every read passes it through
            // StringHelper.FirstLetterToLower, so lookups and generated code all see that form.
            get { return StringHelper.FirstLetterToLower( this.name); }
            set { this.name = value; }
        }

        
        private string type;
        /// <summary>
        /// The pure, Xaml-Usable type of this Property.
        /// Array and Generic Types get converted to 'array', any unknown or Stream-Properties
        /// to 'object'
        /// </summary>
        public string Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        private bool hasSetter;
        /// <summary>
        /// Indicates wheter this property has a publicly accessible setter.
        /// </summary>
        public bool HasSetter
        {
            get { return this.hasSetter; }
            set { this.hasSetter = value; }
        }

        private bool hasGetter;
        /// <summary>
        /// Indicates wheter this property has a publicly accessbile getter.
        /// </summary>
        public bool HasGetter
        {
            get { return this.hasGetter; }
            set { this.hasGetter = value; }
        }

        private bool isTypeInteger;
        /// <summary>
        /// Indicates wheter the type of this property is an Integer-Type
        /// </summary>
        public bool IsTypeInteger
        {
            get { return this.isTypeInteger; }
            set { this.isTypeInteger = value; }
        }

        /// <summary>
        /// Converts an reflection-gained PropertyInfo-Object into an corresponding SilverlightProperty equiavalent.
        /// </summary>
        /// <param name="curPropertyInfoToConvert">The current PropertyInfo-Object to convert</param>
        /// <param name="typeToAddTo">The type where this property will belong to.</param>
        /// <returns>The Converted SilverlightProperty-Object</returns>
        public static SilverlightProperty ConvertPropertyInfoToSilverlightProperty(PropertyInfo curPropertyInfoToConvert, SilverlightType typeToAddTo)
        {
            // The owner is set first because the description lookup below reads BelongsTo.Name; a
            // null typeToAddTo makes that lookup throw.
            SilverlightProperty outSilverlightProperty = new SilverlightProperty(typeToAddTo);

            outSilverlightProperty.Name = curPropertyInfoToConvert.Name;
            outSilverlightProperty.Type = TypeHelper.ConvertTypeToString(curPropertyInfoToConvert.PropertyType);
            outSilverlightProperty.IsTypeInteger = TypeHelper.IsTypeInteger(curPropertyInfoToConvert.PropertyType);

            // GetGetMethod and GetSetMethod without arguments return only public accessors, so a
            // property with a private setter gets HasSetter false and no setter is generated.
            outSilverlightProperty.HasGetter = (curPropertyInfoToConvert.GetGetMethod() != null);
            outSilverlightProperty.HasSetter = (curPropertyInfoToConvert.GetSetMethod() != null);

            // Name is read back through its lowering getter, so the description is looked up by
            // the owning type's name and the lowered property name, which is why this step must
            // follow the Name assignment.
            outSilverlightProperty.Description = ReferenceAnalyzer.GetDescrptionForProperty(outSilverlightProperty.BelongsTo.Name, outSilverlightProperty.Name);

            return outSilverlightProperty;
        }

        private string GetJavascriptFormatForIndexerOrNormalProperty()
        {
            string usedFormat = string.Empty;

            if (!this.IsIndexer)
                usedFormat = JavascriptFormats.JavascriptGetter;
            else
                usedFormat = JavascriptFormats.JavascriptIndexerGetter;
            return usedFormat;
        }

        private bool IsIndexer
        {
            // Lowering the whole name makes the match case-insensitive, so "Item", which is the
            // name C# gives indexers by default, and "item" both count as indexers.
            get { return this.Name.ToLower() == "item"; }
        }

        /// <summary>
        /// Returns the complete Javascript-Code for the Getter-Method of this SilverlightProperty
        /// </summary>
        public string GetGetterForProperty()
        {
            string withIndexer = GetJavascriptFormatForIndexerOrNormalProperty();

            // The template receives positional values in this order: owner type name, lowered
            // name, type string, the integer flag as "True" or "False", the convert prefix derived
            // from Type, and the description.
            return StringHelper.Format(withIndexer, this.BelongsTo.Name, Name, Type, IsTypeInteger.ToString(), TypeHelper.GetConvertToPrefixForType(Type), Description);
        }

        private SilverlightType belongsTo;
        /// <summary>
        /// The type where this property belongs to.
        /// </summary>
        public SilverlightType BelongsTo
        {
            get { return this.belongsTo; }
            set { this.belongsTo = value; }
        }

        private string description;

        private string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        /// <summary>
        /// Returns the complete Javascript-Code for the Setter-Method of this SilverlightProperty
        /// </summary>
        public string GetSetterForProperty()
        {
            // The setter passes the extract prefix for the type where the getter passes the
            // convert prefix; indexers return null, which the concatenation in ToJavascript treats
            // as empty text.
            if (!IsIndexer)
                return StringHelper.Format(JavascriptFormats.JavascriptSetter, this.BelongsTo.Name, Name, Type, IsTypeInteger.ToString(), TypeHelper.GetExtractFromPrefixFor(Type), Description);
            else
                return null; // No setter for Indexers.
        }

        public string ToJavascript()
        {
           string javascript = string.Empty;

           // Setter text always comes before getter text, and a property with neither accessor
           // yields an empty string.
           if (HasSetter)
               javascript += GetSetterForProperty();
           if (HasGetter)
               javascript += GetGetterForProperty();

           return javascript;
        }


        public SilverlightProperty(SilverlightType belongsTo)
        {
            this.belongsTo = belongsTo;
        }

        public SilverlightProperty(SilverlightType belongsTo, string Name, string Type, string Description, bool HasGetter, bool HasSetter)
        {
            this.BelongsTo = belongsTo;
            this.Name = Name;
            this.Type = Type;
            // Here the integer check works from the type string, whereas the reflection path
            // checks the reflected Type.
            this.IsTypeInteger = TypeHelper.IsTypeInteger(Type);
            this.Description = Description;
            this.HasGetter = HasGetter;
            this.HasSetter = HasSetter;

        }

        #region Overrides and Overloads

        public override bool Equals(object obj)
        {
            if (obj is SilverlightProperty)
            {
                // Two properties with the same name and type compare equal even when they belong
                // to different types.
                return this.Name == ((SilverlightProperty)obj).Name && this.Type == ((SilverlightProperty)obj).Type;
            }
            // Any object that is not a property reaches object.Equals, which is reference equality
            // and so gives false, including for null.
            return base.Equals(obj);
        }

        public static bool operator ==(SilverlightProperty x, SilverlightProperty y)
        {
            // Null on the left equals only null on the right; otherwise Equals decides, so a
            // non-null property compared with null falls through to object.Equals and yields
            // false.
            if (Object.ReferenceEquals(x, null))
                if (Object.ReferenceEquals(y, null))
                    return true;
                else
                    return false;
            else
                return x.Equals(y);
        }

        public static bool operator !=(SilverlightProperty x, SilverlightProperty y)
        {
            return !(x == y);
        }

        #endregion
    }
}
