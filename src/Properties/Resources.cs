using System.IO;

namespace VFD_Setup.Properties
{
    internal static class Resources
    {
        /// <summary>
        /// The firmware image embedded in the program. The real image is not available, so the
        /// embedded file is a blank placeholder of 0x3e blocks of 256 bytes.
        /// </summary>
        internal static byte[] BundledFirmware()
        {
            using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("VFD_Setup.BundledFirmware.bin"))
            using (MemoryStream copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }
    }
}
