namespace ObdaLor.Common.Converters {
  /// <summary>
  /// Map a Boolean object into a Boolean.  Used for UI objects that require a boolean (such as IsEnabled)
  /// </summary>
  public sealed class BooleanToIsEnabledConverter : BooleanConverter<bool> {
    /// <summary>
    /// Declare convert true to true (other false to false)
    /// </summary>
    public BooleanToIsEnabledConverter()
      : base(true, false) {}
  }
}
