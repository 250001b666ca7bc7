/*
 * Models one event of a Silverlight type and renders it as JavaScript through
 * JavascriptEventFormat, filled with the owning type's name, the event name and a description.
 * Events built from reflection take only the EventInfo name and look up the description in
 * ReferenceAnalyzer by owner and event name. Equality is by name alone, which lets SilverlightType
 * skip events an ancestor already declares and drop duplicates across descendants.
 */
using System;
using System.Reflection;

namespace SiliverlightJavascriptIntelli
{
    public class SilverlightEvent : IJavascriptConvertable
    {

        #region Constructors
        public SilverlightEvent(SilverlightType belongsTo)
        {
            this.belongsTo = belongsTo;
        }
        public static SilverlightEvent ConvertEventInfoToSilverlightEvent(EventInfo curEventInfoToConvert, SilverlightType belongsTo)
        {
            
            SilverlightEvent ReturnValue = new SilverlightEvent(belongsTo);
            ReturnValue.Name = curEventInfoToConvert.Name;
            // The owner must already be set here, because the lookup key is BelongsTo.Name paired
            // with the event name.
            ReturnValue.Description=ReferenceAnalyzer.GetDescriptionForEvent(ReturnValue.BelongsTo.Name, ReturnValue.Name);
            return ReturnValue;
        }
        public SilverlightEvent(SilverlightType BelongsTo,string Name,string Description)
        {
            this.BelongsTo = BelongsTo;
            this.Name = Name;
            this.Description = Description;

        }
        #endregion
        #region Members
        private SilverlightType belongsTo;

        public SilverlightType BelongsTo
        {
            get { return belongsTo; }
            set { belongsTo = value; }
        }
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string description;

        private string Description
        {
            get { return description; }
            set { description = value; }
        }
        #endregion
        #region ToJavascript
        public string ToJavascript()
        {
            return StringHelper.Format(JavascriptFormats.JavascriptEventFormat,BelongsTo.Name,Name,Description);
        }
        #endregion
        /// <summary>
        /// Two events with the same Name are equal even when they belong to different types; any
        /// other object falls back to reference equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is SilverlightEvent)
                return this.Name == ((SilverlightEvent)obj).Name;
            else
                return base.Equals(obj);
        }
        /// <summary>
        /// Null-safe: two nulls are equal, and a null left side equals only a null right side;
        /// otherwise Equals decides.
        /// </summary>
        public static bool operator ==(SilverlightEvent x, SilverlightEvent y)
        {
            return object.ReferenceEquals(x, null) ? object.ReferenceEquals(y, null) : x.Equals(y);
        }
        public static bool operator !=(SilverlightEvent x, SilverlightEvent y)
        {
            return !(x == y);
        }
    }
}
