/*
 * Exposes the program icon, looked up by name through one ResourceManager that is kept for the
 * life of the process.
 */
namespace RenleLio.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// The program's own resources, read from Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager resourceMan = new ResourceManager("RenleLio.Properties.Resources", typeof(Resources).Assembly);

        internal static Icon RenleLioIcon
        {
            // Each read calls GetObject again and casts the result to Icon.
            get { return (Icon)resourceMan.GetObject("RenleLioIcon"); }
        }
    }
}
