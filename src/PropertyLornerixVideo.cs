/*
 * Keeps a video choice (media ID, autoplay, start time, embed style and two selection IDs) in one
 * semicolon-delimited string held by a PropertyString. Reading Value splits the string into a
 * LornerixVideo and tolerates missing trailing fields. Writing Value with a LornerixVideo rebuilds
 * the string in the same field order, so the getter and setter must change together. SaveData
 * persists the raw string, and ParseToSelf or SetDefaultValue set it when the property is loaded
 * or created.
 */
using EPiServer.Core;
using EPiServer.Framework.DataAnnotations;
using EPiServer.PlugIn;
using System;

namespace Lornerix.Video.Plugin
{

    /// <summary>
    /// The UI hint "MFVideo" routes editing to MFVideoEditorDescriptor, which is registered for
    /// LornerixVideo with that hint.
    /// </summary>
    [EditorHint("MFVideo")]
    [PropertyDefinitionTypePlugIn(Description = "A property for Lornerix Video", DisplayName = "Lornerix Video")]
    public class PropertyLornerixVideo : PropertyString
    {

        public override Type PropertyValueType => typeof(LornerixVideo);


        public override object Value
        {
            get
            {

                if (String == null) return null;

                var result = new LornerixVideo();

                // Field order is MediaID;AutoPlay;StartAt;EmbedType;SelectedID;SelectedFolder, so
                // "v1;1;30;1;5;2" reads as autoplay on, start 30, iframe, SelectedID 5 and folder
                // 2.
                var arrsettings = String.Split(';');

                result.MediaID = arrsettings[0];
                result.AutoPlay = false;
                result.StartAt = 0;
                result.SelectedFolder = 0;
                result.SelectedID = 0;

                // Only the exact text "1" turns autoplay on; "0", "true" or a missing field leave
                // it false.
                if (arrsettings.Length > 1 && arrsettings[1] == "1")
                {
                    result.AutoPlay = true;
                }
                if (arrsettings.Length > 2)
                {
                    var intStartAt = 0;
                    int.TryParse(arrsettings[2], out intStartAt);
                    // Negative or unparsable start times stay 0.
                    if (intStartAt > 0)
                        result.StartAt = intStartAt;
                }
                // Flag 1 means iframe; any other value or a missing field defaults to javascript.
                if (arrsettings.Length > 3 && arrsettings[3] == "1")
                {
                    result.EmbedType = "iframe";
                }
                else
                {
                    result.EmbedType = "javascript";
                }
                if (arrsettings.Length > 4)
                {
                    var selectedID = 0;
                    int.TryParse(arrsettings[4], out selectedID);
                    if (selectedID > 0)
                        result.SelectedID = selectedID;
                }
                if (arrsettings.Length > 5)
                {
                    var selectedFolder = 0;
                    int.TryParse(arrsettings[5], out selectedFolder);
                    if (selectedFolder > 0)
                        result.SelectedFolder = selectedFolder;
                }
                return result;
            }
            set
            {

                if (value is LornerixVideo asVideoSettings)
                {
                    var sValue = asVideoSettings.MediaID;
                    if (asVideoSettings.AutoPlay)
                    {
                        sValue += ";1";
                    }
                    else
                    {
                        sValue += ";0";
                    }
                    sValue += ";" + asVideoSettings.StartAt;
                    // Every EmbedType other than "iframe" is written as 0 and so reads back as
                    // "javascript".
                    if (asVideoSettings.EmbedType == "iframe")
                    {
                        sValue += ";1";
                    }
                    else
                    {
                        sValue += ";0";
                    }

                    sValue += ";" + asVideoSettings.SelectedID;
                    sValue += ";" + asVideoSettings.SelectedFolder;
                    String = sValue;
                }
                else if (value is string)
                {
                    base.Value = value;
                }
                else
                {
                    throw new ArgumentException("Passed object must be of type Lornerix.Video.Plugin.LornerixVideo or a string that can be de-serialized to a LornerixVideo object.");
                }
            }
        }

        public LornerixVideo LornerixVideo
        {
            get { return (LornerixVideo)Value; }
            set { Value = value; }
        }

        public override object SaveData(PropertyDataCollection properties)
        {
            return String;
        }

        protected override void SetDefaultValue()
        {
            // The default text reads back as an empty MediaID, autoplay off, start 0, javascript
            // embed and zero IDs.
            String = ";0;0;0;0;0";
        }

        public override void ParseToSelf(String value)
        {
            if (value.Length < 1)
            {
                SetDefaultValue();
            }
            else
            {
                String = value;
            }

        }


    }
}
