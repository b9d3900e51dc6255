/*
 * Loads cursors and images that are embedded in this assembly. The caller gives the full manifest
 * resource name, which is made of the default namespace, the folder path and the file name joined
 * with dots.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace MyAlbum.Controls.General
{
    /// <summary>
    /// Cursors and images embedded in this library, by manifest resource name.
    /// </summary>
    public static class ResourceUtil
    {
        public static Cursor CreateCursorFromFile(string resourceName)
        {
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                return new Cursor(stream);
            }
        }

        public static Image GetImageFromEmbeddedResource(string resourceName)
        {
            return Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName));
        }
    }
}
