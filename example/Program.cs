/*
 * Does the CMS's part with the add-on's classes: lists the property types it offers, loads a
 * stored text into one, shows its value and the editor the CMS would pick, and saves an edited
 * value back to text.
 */
using EPiServer.Core;
using EPiServer.Framework.DataAnnotations;
using EPiServer.PlugIn;
using EPiServer.Shell.ObjectEditing;
using EPiServer.Shell.ObjectEditing.EditorDescriptors;
using Lornerix.Video.Plugin;
using System;
using System.Linq;
using System.Reflection;
using System.Text.Json;

if (args.Length == 0)
{
    foreach (var type in CmsHost.PropertyTypes())
    {
        var plugIn = type.GetCustomAttribute<PropertyDefinitionTypePlugInAttribute>();
        Console.WriteLine($"{type.Name}: {plugIn.DisplayName} - {plugIn.Description}");
    }
    return 0;
}

var propertyType = CmsHost.PropertyTypes().FirstOrDefault(t => t.Name == args[0]);
if (propertyType == null || args.Length < 2)
{
    Console.Error.WriteLine(propertyType == null ? $"Unknown property type: {args[0]}"
        : "Usage: <PropertyType> <stored text> [edited JSON]");
    return 1;
}

var property = (PropertyString)Activator.CreateInstance(propertyType);
property.ParseToSelf(args[1]);
Console.WriteLine("Value: " + JsonSerializer.Serialize(property.Value, JsonSerializerOptions.Web));

var editor = (EditorDescriptor)Activator.CreateInstance(CmsHost.EditorFor(property));
var metadata = new ExtendedMetadata();
editor.ModifyMetadata(metadata, propertyType.GetCustomAttributes());
Console.WriteLine("ClientEditingClass: " + metadata.ClientEditingClass);
Console.WriteLine("CustomEditorSettings: " + JsonSerializer.Serialize(metadata.CustomEditorSettings));

if (args.Length > 2)
{
    property.Value = JsonSerializer.Deserialize(args[2], property.PropertyValueType, JsonSerializerOptions.Web);
    Console.WriteLine("Saved: " + property.SaveData(new PropertyDataCollection()));
}
return 0;

/// <summary>
/// Finds the add-on's classes as the CMS does, by the attributes they carry.
/// </summary>
public static class CmsHost
{
    static readonly Type[] AddOnTypes = typeof(PropertyLornerixVideo).Assembly.GetTypes();

    public static Type[] PropertyTypes()
    {
        return AddOnTypes.Where(t => t.IsDefined(typeof(PropertyDefinitionTypePlugInAttribute))).ToArray();
    }

    /// <summary>
    /// The descriptor registered for the property's value type under the property's UI hint.
    /// </summary>
    public static Type EditorFor(PropertyString property)
    {
        var hint = property.GetType().GetCustomAttribute<EditorHintAttribute>().UIHint;
        return AddOnTypes.Single(t => t.GetCustomAttributes<EditorDescriptorRegistrationAttribute>()
            .Any(r => r.TargetType == property.PropertyValueType && r.UIHint == hint));
    }
}
