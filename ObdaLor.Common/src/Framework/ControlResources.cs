using System.Windows;
using System.Windows.Media;
using ObdaLor.Common.Framework.Interfaces;

namespace ObdaLor.Common.Framework {
  /// <summary>
  /// Concrete implementation of <see cref="IControlResources"/> interface.
  /// Encapsulate fetching resources from the control's resource dictionaries.
  /// </summary>
  public sealed class ControlResources : IControlResources {
    private readonly FrameworkElement _frameworkElement;
    
    /// <summary>
    /// The element supplies the resource lookup scope, so resources defined higher in the tree are
    /// also reachable.
    /// </summary>
    public ControlResources(FrameworkElement frameworkElement) {
      this._frameworkElement = frameworkElement;
    }

    /// <summary>
    /// Get an ImageSource from the FrameworkElement
    /// </summary>
    /// <param name="key">Resource key in the XAML resources</param>
    /// <returns>Resource if resource is an ImageSource, otherwise null.</returns>
    public ImageSource GetImageSourceResource(string key) {
      // FindResource throws when the key is not found in the element, its ancestors or application
      // resources; null is returned only when a resource exists but is not an ImageSource.
      return this._frameworkElement.FindResource(key) as ImageSource;
    }
  }
}
