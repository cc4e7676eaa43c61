/*
 * A stand-in for the CMS types that the add-on and its example call, not the CMS: the host is
 * not served here, so each type holds only the members its callers use.
 */
using System;
using System.Collections.Generic;

namespace EPiServer.Framework.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public class EditorHintAttribute : Attribute
    {
        public EditorHintAttribute(string uiHint)
        {
            UIHint = uiHint;
        }

        public string UIHint { get; }
    }
}

namespace EPiServer.PlugIn
{
    [AttributeUsage(AttributeTargets.Class)]
    public class PropertyDefinitionTypePlugInAttribute : Attribute
    {
        public string Description { get; set; }
        public string DisplayName { get; set; }
    }
}

namespace EPiServer.Core
{
    public class PropertyDataCollection
    {
    }

    /// <summary>
    /// Holds its value as text; a new property is given its default at once.
    /// </summary>
    public class PropertyString
    {
        public PropertyString()
        {
            SetDefaultValue();
        }

        protected string String { get; set; }

        public virtual Type PropertyValueType => typeof(string);

        public virtual object Value
        {
            get { return String; }
            set { String = (string)value; }
        }

        public virtual object SaveData(PropertyDataCollection properties)
        {
            return String;
        }

        protected virtual void SetDefaultValue()
        {
        }

        public virtual void ParseToSelf(string value)
        {
            String = value;
        }
    }
}

namespace EPiServer.Shell.ObjectEditing
{
    public class ExtendedMetadata
    {
        public string ClientEditingClass { get; set; }
        public IDictionary<string, object> CustomEditorSettings { get; } = new Dictionary<string, object>();
    }
}

namespace EPiServer.Shell.ObjectEditing.EditorDescriptors
{
    [AttributeUsage(AttributeTargets.Class)]
    public class EditorDescriptorRegistrationAttribute : Attribute
    {
        public Type TargetType { get; set; }
        public string UIHint { get; set; }
    }

    public class EditorDescriptor
    {
        public string ClientEditingClass { get; set; }

        public virtual void ModifyMetadata(ExtendedMetadata metadata, IEnumerable<Attribute> attributes)
        {
            metadata.ClientEditingClass = ClientEditingClass;
        }
    }
}
