/*
 * Provides an image source looked up by a string resource key.
 */
using System.Windows.Media;

namespace ObdaLor.Common.Framework.Interfaces
{
    public interface IControlResources
    {
        ImageSource GetImageSourceResource(string key);
    }
}
