namespace Veldato.Properties
{
    internal class Resources
    {
        /// <summary>
        /// The add-in's icon: a blank placeholder image, as the artwork is not part of the sources
        /// </summary>
        internal static System.Drawing.Bitmap veldato_icon
        {
            get { return new System.Drawing.Bitmap(32, 32); }
        }
    }
}
