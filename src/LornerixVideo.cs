/*
 * Typed video choice that PropertyLornerixVideo builds from its delimited string and flattens back
 * into it.
 */
using EPiServer.Framework.DataAnnotations;

namespace Lornerix.Video.Plugin
{
    [EditorHint("MFVideo")]
    public class LornerixVideo
    {
        public string MediaID { get; set; }
        public bool AutoPlay { get; set; }
        public int StartAt { get; set; }
        /// <summary>
        /// PropertyLornerixVideo stores "iframe" as flag 1 and maps everything else to
        /// "javascript".
        /// </summary>
        public string EmbedType { get; set; }
        public int SelectedFolder { get; set; }
        public int SelectedID { get; set; }
    }
}
