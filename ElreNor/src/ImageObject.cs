/*
 * Looks up an image embedded in the executing assembly by its exact, case-sensitive manifest
 * resource name and returns it as a Bitmap, or null when no name matches; FindStream scans the
 * names and GetResBitmap wraps the matching stream.
 */
using System.IO;
using System.Reflection;
using System.Drawing;
/*
 * ElreNor.Image.FormCtrlImg.FormBtnCloseL.png
 * */
namespace ElreNor
{
    public static class ImageObject
    {
        public static Bitmap GetResBitmap(string str)
        {
            var stream = FindStream(str);
            return stream == null ? null : new Bitmap(stream, true);
        }
        private static Stream FindStream(string str)
        {
            var assembly = Assembly.GetExecutingAssembly();
            string[] nstrs = assembly.GetManifestResourceNames();
            foreach (string nstr in nstrs)
            {
                if (nstr != str) continue;
                return assembly.GetManifestResourceStream(nstr);
            }
            return null;
        }
    }
}
