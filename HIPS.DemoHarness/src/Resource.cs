using System.Drawing;

namespace HIPS.DemoHarness
{
    /// <summary>
    /// The pictures of the demo harness, embedded in its assembly.
    /// </summary>
    internal static class Resource
    {
        /// <summary>
        /// Gets the picture shown while a PCEHR view loads.
        /// </summary>
        internal static Bitmap Loading
        {
            get
            {
                using (var stream = typeof(Resource).Assembly.GetManifestResourceStream("HIPS.DemoHarness.Resources.Loading.png"))
                using (var image = Image.FromStream(stream))
                {
                    // A copy, as an image read from a stream needs the stream as long as it lives.
                    return new Bitmap(image);
                }
            }
        }
    }
}
