/*
 * Gives typed access to the bitmaps embedded from SR.resx through one lazily created
 * ResourceManager. Each property looks its image up by key on every read.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace EvmeTor.ClientBoss
{
    /// <summary>
    /// 程序图片资源 (SR.resx)
    /// </summary>
    internal class SR
    {
        /// <summary>
        /// Built on the first read of ResourceManager and reused for every later lookup.
        /// </summary>
        private static ResourceManager resourceMan;
        /// <summary>
        /// Not assigned in this class, so it stays null and GetObject falls back to the current UI
        /// culture.
        /// </summary>
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("EvmeTor.ClientBoss.SR", typeof(SR).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap loading
        {
            // GetObject returns null for a key that isn't in the resources, and casting null to
            // Bitmap gives null rather than an exception. Each property below behaves the same
            // way.
            get { return (Bitmap)ResourceManager.GetObject("loading", resourceCulture); }
        }

        internal static Bitmap evmetorLogo
        {
            get { return (Bitmap)ResourceManager.GetObject("evmetorLogo", resourceCulture); }
        }

        internal static Bitmap logoOk
        {
            get { return (Bitmap)ResourceManager.GetObject("logoOk", resourceCulture); }
        }

        internal static Bitmap noPic
        {
            get { return (Bitmap)ResourceManager.GetObject("noPic", resourceCulture); }
        }

        internal static Bitmap home
        {
            get { return (Bitmap)ResourceManager.GetObject("home", resourceCulture); }
        }

        internal static Bitmap users
        {
            get { return (Bitmap)ResourceManager.GetObject("users", resourceCulture); }
        }

        internal static Bitmap config
        {
            get { return (Bitmap)ResourceManager.GetObject("config", resourceCulture); }
        }

        internal static Bitmap web
        {
            get { return (Bitmap)ResourceManager.GetObject("web", resourceCulture); }
        }

        internal static Bitmap checkDown
        {
            get { return (Bitmap)ResourceManager.GetObject("checkDown", resourceCulture); }
        }

        internal static Bitmap power
        {
            get { return (Bitmap)ResourceManager.GetObject("power", resourceCulture); }
        }

        internal static Bitmap question
        {
            get { return (Bitmap)ResourceManager.GetObject("question", resourceCulture); }
        }
    }
}
