/*
 * Registers the client-side editor widget for LornerixBackgroundVideo values carrying the
 * "MFBackgroundVideo" UI hint, which PropertyLornerixBackgroundVideo and the model class both
 * declare.
 */
using EPiServer.Shell.ObjectEditing.EditorDescriptors;
using System;
using System.Collections.Generic;

namespace Lornerix.Video.Plugin
{
    [EditorDescriptorRegistration(TargetType = typeof(LornerixBackgroundVideo), UIHint = "MFBackgroundVideo")]
    public class MFBackgroundVideoEditorDescriptor : EditorDescriptor
    {
        public MFBackgroundVideoEditorDescriptor()
        {
            ClientEditingClass = "mfvideo/MFBackgroundVideoSelector";
        }

        public override void ModifyMetadata(EPiServer.Shell.ObjectEditing.ExtendedMetadata metadata, IEnumerable<Attribute> attributes)
        {
            base.ModifyMetadata(metadata, attributes);
            // The same widget path is also placed in the custom editor settings under "uiType",
            // after the base metadata is filled in.
            metadata.CustomEditorSettings["uiType"] = "mfvideo/MFBackgroundVideoSelector";
        }

    }
}
