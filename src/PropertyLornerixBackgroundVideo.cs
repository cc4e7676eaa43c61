/*
 * Keeps a background-video choice as one semicolon-delimited string in a PropertyString and hands
 * it out as a LornerixBackgroundVideo. The Value getter splits the text and parses the trailing ID
 * fields. The setter builds the text from an object or passes a raw string to the base class, and
 * SaveData persists the raw text. SetDefaultValue and ParseToSelf fill the text on creation or
 * load.
 */
using EPiServer.Core;
using EPiServer.Framework.DataAnnotations;
using EPiServer.PlugIn;
using System;

namespace Lornerix.Video.Plugin
{

    /// <summary>
    /// The hint ties this property to the editor registered for LornerixBackgroundVideo with the
    /// same UI hint.
    /// </summary>
    [EditorHint("MFBackgroundVideo")]
    [PropertyDefinitionTypePlugIn(Description = "A property for Lornerix background Video", DisplayName = "Lornerix Background Video")]
    public class PropertyLornerixBackgroundVideo : PropertyString
    {

        public override Type PropertyValueType => typeof(LornerixBackgroundVideo);


        public override object Value
        {
            get
            {

                // Null text yields a null object, so the typed LornerixBackgroundVideo property
                // also returns null.
                if (String == null) return null;

                var result = new LornerixBackgroundVideo();

                var arrsettings = String.Split(';');

                result.MediaID = arrsettings[0];
                result.EmbedCode = arrsettings.Length > 1 ? arrsettings[1] : null;
                result.SelectedFolder = 0;
                result.SelectedID = 0;

                // Fields 4 and 5 are optional, and only positive integers replace the 0 set above:
                // "m;c;x;x;7;3" gives SelectedID 7 and SelectedFolder 3, while "-2" or "abc"
                // leaves 0.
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

                if (value is LornerixBackgroundVideo asVideoSettings)
                {
                    var sValue = asVideoSettings.MediaID;

                    sValue += ";" + asVideoSettings.EmbedCode;
                    // Fields 2 and 3 are placeholders as in the default, so the IDs sit at 4 and 5.
                    sValue += ";0;0;" + asVideoSettings.SelectedID;
                    sValue += ";" + asVideoSettings.SelectedFolder;
                    String = sValue;
                }
                else if (value is string)
                {
                    // Raw strings are stored as given, without checking their layout.
                    base.Value = value;
                }
                else
                {
                    throw new ArgumentException("Passed object must be of type Lornerix.Video.Plugin.LornerixVideo or a string that can be de-serialized to a LornerixVideo object.");
                }
            }
        }

        public LornerixBackgroundVideo LornerixBackgroundVideo
        {
            get { return (LornerixBackgroundVideo)Value; }
            set { Value = value; }
        }

        public override object SaveData(PropertyDataCollection properties)
        {
            return String;
        }

        protected override void SetDefaultValue()
        {
            // Six empty or zero fields, so every index the getter reads exists.
            String = ";0;0;0;0;0";
        }

        public override void ParseToSelf(String value)
        {
            // Empty input falls back to the default text rather than storing an empty string.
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
