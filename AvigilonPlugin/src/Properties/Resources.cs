using System.Drawing;
using System.IO;
using System.Reflection;

namespace AvigilonPlugin.Properties
{
    /// <summary>
    /// The plug-in's embedded files: its specification and its device icons (blank placeholders).
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The specification XML the host reads.
        /// </summary>
        internal static string PluginSpecs
        {
            get
            {
                using (StreamReader reader = new StreamReader(Open("PluginSpecs.xml")))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        internal static Bitmap video_track_48
        {
            get { return new Bitmap(Open("video_track_48.png")); }
        }

        internal static Bitmap single_cam_48
        {
            get { return new Bitmap(Open("single_cam_48.png")); }
        }

        internal static Bitmap double_cam_48
        {
            get { return new Bitmap(Open("double_cam_48.png")); }
        }

        private static Stream Open(string name)
        {
            return Assembly.GetExecutingAssembly().GetManifestResourceStream(name);
        }
    }
}
