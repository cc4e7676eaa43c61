/*
 * Points LornerixVideo values with the "MFVideo" UI hint at the client-side widget
 * mfvideo/MFVideoSelector for editing.
 */
using EPiServer.Shell.ObjectEditing.EditorDescriptors;

namespace Lornerix.Video.Plugin
{
    [EditorDescriptorRegistration(TargetType = typeof(LornerixVideo), UIHint = "MFVideo")]
    public class MFVideoEditorDescriptor : EditorDescriptor
    {
        public MFVideoEditorDescriptor()
        {
            ClientEditingClass = "mfvideo/MFVideoSelector";
        }

    }
}
