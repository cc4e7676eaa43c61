/*
 * Tests the add-on's jobs through its own classes, joined as the example host joins them, then
 * the rules and error paths that the two property types rest on.
 */
using EPiServer.Core;
using EPiServer.PlugIn;
using EPiServer.Shell.ObjectEditing;
using System;
using System.Reflection;
using System.Text.Json;
using Xunit;

namespace Lornerix.Video.Plugin.Tests
{
    /// <summary>
    /// Tests check that each property type is offered by the example host with its display text and
    /// with the editor registered for its UI hint, then trace stored semicolon-separated text into
    /// value objects and back. The helpers Video and Background parse a text through a fresh
    /// property and return its typed value, and Json serializes it so field values and order can be
    /// compared as one string. The remaining facts pin the edge cases: empty or short text,
    /// negative or unparsable numbers, embed types other than iframe, raw strings, wrong object
    /// types, and null text.
    /// </summary>
    public class PropertyTests
    {
        [Theory]
        [InlineData(typeof(PropertyLornerixVideo), "Lornerix Video", "A property for Lornerix Video",
            typeof(MFVideoEditorDescriptor))]
        [InlineData(typeof(PropertyLornerixBackgroundVideo), "Lornerix Background Video",
            "A property for Lornerix background Video", typeof(MFBackgroundVideoEditorDescriptor))]
        public void PropertyTypeIsOfferedWithTheEditorForItsHint(Type type, string displayName,
            string description, Type editor)
        {
            var plugIn = type.GetCustomAttribute<PropertyDefinitionTypePlugInAttribute>();
            Assert.Equal(displayName, plugIn.DisplayName);
            Assert.Equal(description, plugIn.Description);
            Assert.Contains(type, CmsHost.PropertyTypes());
            Assert.Equal(editor, CmsHost.EditorFor((PropertyString)Activator.CreateInstance(type)));
        }

        [Fact]
        public void VideoLoadsStoredTextAndSavesAnEditedValue()
        {
            var property = new PropertyLornerixVideo();
            // Traced: MediaID "v1", AutoPlay on from "1", StartAt 30, embed field "1" read as
            // iframe, then SelectedID 5 from the fifth field and SelectedFolder 2 from the sixth,
            // though the JSON lists SelectedFolder first.
            property.ParseToSelf("v1;1;30;1;5;2");
            var video = property.LornerixVideo;
            Assert.Equal("""{"MediaID":"v1","AutoPlay":true,"StartAt":30,"EmbedType":"iframe","SelectedFolder":2,"SelectedID":5}""", Json(video));

            video.AutoPlay = false;
            video.StartAt = 45;
            // The edited object goes back through LornerixVideo, and SaveData writes the same
            // field order, with AutoPlay now "0".
            property.LornerixVideo = video;
            Assert.Equal("v1;0;45;1;5;2", property.SaveData(null));
        }

        [Fact]
        public void BackgroundVideoLoadsStoredTextAndKeepsItsIdsWhenSaved()
        {
            // The third and fourth fields ("x;x") leave no trace here: EmbedType stays null, while
            // fields five and six still give SelectedID 7 and SelectedFolder 3.
            Assert.Equal("""{"MediaID":"m","EmbedType":null,"EmbedCode":"c","SelectedFolder":3,"SelectedID":7}""",
                Json(Background("m;c;x;x;7;3")));

            var property = new PropertyLornerixBackgroundVideo();
            property.Value = new LornerixBackgroundVideo { MediaID = "n", EmbedCode = "d", SelectedID = 8, SelectedFolder = 4 };
            var expected = """{"MediaID":"n","EmbedType":null,"EmbedCode":"d","SelectedFolder":4,"SelectedID":8}""";
            Assert.Equal(expected, Json(property.Value));
            // Saving and parsing again gives the same JSON, so the ids come back in the slots they
            // were written to.
            Assert.Equal(expected, Json(Background((string)property.SaveData(null))));
        }

        [Fact]
        public void DescriptorsHandTheirWidgetToTheMetadata()
        {
            var video = new ExtendedMetadata();
            new MFVideoEditorDescriptor().ModifyMetadata(video, new Attribute[0]);
            Assert.Equal("mfvideo/MFVideoSelector", video.ClientEditingClass);

            // Unlike the video descriptor, the background descriptor also copies its widget name
            // into CustomEditorSettings under "uiType".
            var background = new ExtendedMetadata();
            new MFBackgroundVideoEditorDescriptor().ModifyMetadata(background, new Attribute[0]);
            Assert.Equal("mfvideo/MFBackgroundVideoSelector", background.ClientEditingClass);
            Assert.Equal("mfvideo/MFBackgroundVideoSelector", background.CustomEditorSettings["uiType"]);
        }

        [Fact]
        public void EmptyTextGivesTheDefault()
        {
            var video = new PropertyLornerixVideo();
            // Empty text gives MediaID "" and five zeros, and the embed field 0 reads back as
            // "javascript".
            video.ParseToSelf("");
            Assert.Equal(";0;0;0;0;0", video.SaveData(null));
            Assert.Equal("""{"MediaID":"","AutoPlay":false,"StartAt":0,"EmbedType":"javascript","SelectedFolder":0,"SelectedID":0}""", Json(video.Value));

            var background = new PropertyLornerixBackgroundVideo();
            background.ParseToSelf("");
            Assert.Equal(";0;0;0;0;0", background.SaveData(null));
        }

        [Fact]
        public void OnlyTheText1TurnsAutoPlayOn()
        {
            Assert.True(Video("v;1").AutoPlay);
            // Only the exact text "1" turns AutoPlay on, so "true" leaves it off.
            Assert.False(Video("v;true").AutoPlay);
        }

        [Fact]
        public void NegativeOrUnparsableNumbersStayZero()
        {
            // -30, "abc" and -2 each end up as 0 rather than failing the parse.
            var video = Video("v;1;-30;1;abc;-2");
            Assert.Equal((0, 0, 0), (video.StartAt, video.SelectedID, video.SelectedFolder));

            var background = Background("m;c;x;x;-7;abc");
            Assert.Equal((0, 0), (background.SelectedID, background.SelectedFolder));
        }

        [Fact]
        public void MissingTrailingFieldsTakeTheirDefaults()
        {
            // A text with one field still yields a full object, with each missing field at its
            // default.
            Assert.Equal("""{"MediaID":"v1","AutoPlay":false,"StartAt":0,"EmbedType":"javascript","SelectedFolder":0,"SelectedID":0}""", Json(Video("v1")));
            Assert.Equal((0, 0), (Background("m;c").SelectedID, Background("m;c").SelectedFolder));
        }

        [Fact]
        public void EmbedTypeOtherThanIframeIsWrittenAsZero()
        {
            var property = new PropertyLornerixVideo();
            // The match is case-sensitive, so "IFrame" is written as 0 and reads back as
            // "javascript".
            property.Value = new LornerixVideo { MediaID = "v", EmbedType = "IFrame" };
            Assert.Equal("v;0;0;0;0;0", property.SaveData(null));
            Assert.Equal("javascript", property.LornerixVideo.EmbedType);
        }

        [Fact]
        public void RawStringIsStoredAsGivenAndOtherObjectsAreRefused()
        {
            var video = new PropertyLornerixVideo();
            video.Value = "a;b";
            Assert.Equal("a;b", video.SaveData(null));
            // A string assigned to Value is stored unchanged even if it is not valid stored text,
            // while an int is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => video.Value = 5);

            var background = new PropertyLornerixBackgroundVideo();
            background.Value = "a;b";
            Assert.Equal("a;b", background.SaveData(null));
            Assert.Throws<ArgumentException>(() => background.Value = new LornerixVideo());
        }

        [Fact]
        public void NullTextGivesANullValue()
        {
            // The base constructor runs SetDefaultValue first, so these subclasses clear String
            // afterwards, and the typed getter then returns null instead of a default object.
            Assert.Null(new NullVideo().LornerixVideo);
            Assert.Null(new NullBackgroundVideo().LornerixBackgroundVideo);
        }

        static LornerixVideo Video(string text)
        {
            var property = new PropertyLornerixVideo();
            property.ParseToSelf(text);
            return property.LornerixVideo;
        }

        static LornerixBackgroundVideo Background(string text)
        {
            var property = new PropertyLornerixBackgroundVideo();
            property.ParseToSelf(text);
            return property.LornerixBackgroundVideo;
        }

        /// <summary>
        /// Default serializer options keep the PascalCase names that the expected strings use,
        /// unlike the Web options in the example host.
        /// </summary>
        static string Json(object value) => JsonSerializer.Serialize(value);

        class NullVideo : PropertyLornerixVideo
        {
            public NullVideo() { String = null; }
        }

        class NullBackgroundVideo : PropertyLornerixBackgroundVideo
        {
            public NullBackgroundVideo() { String = null; }
        }
    }
}
