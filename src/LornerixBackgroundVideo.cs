/*
 * Typed value that PropertyLornerixBackgroundVideo reads from and writes to its delimited string.
 */
using EPiServer.Framework.DataAnnotations;

namespace Lornerix.Video.Plugin
{
    [EditorHint("MFBackgroundVideo")]
    public class LornerixBackgroundVideo
    {
        public string MediaID { get; set; }
        public string EmbedType { get; set; }
        public string EmbedCode { get; set; }
        /// <summary>
        /// Stays 0 unless a positive number is stored.
        /// </summary>
        public int SelectedFolder { get; set; }
        public int SelectedID { get; set; }
    }
}
