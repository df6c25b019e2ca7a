using System;
using System.Windows.Input;

namespace ObdaLor.Common.Framework {
  /// <summary>
  /// Wrap the wait cursor using the 'using' construct to manage the onset and release of the wait cursor.
  /// </summary>
  public class WaitCursor : IDisposable {
    /// <summary>
    /// Setting OverrideCursor replaces the cursor application-wide until cleared.
    /// </summary>
    public WaitCursor() {
      Mouse.OverrideCursor = Cursors.Wait;
    }

    /// <summary>
    /// Clears the override rather than restoring a prior one, so nested instances end the wait
    /// cursor at the first Dispose.
    /// </summary>
    public void Dispose() {
      Mouse.OverrideCursor = null;
    }
  }
}
