using System;
using System.Globalization;
using System.Windows.Data;

namespace ObdaLor.Common.Converters {
  /// <summary>
  /// Convert a boolean into a setting to enable UI.
  /// Used for setting IsEnabled.
  /// </summary>
  public class EnableIfTrueConverter : IValueConverter {
    public object Convert(object val, Type targetType, object parameter,CultureInfo culture) {
      // A null or non-bool binding value becomes null and is treated as false.
      var b = (val as bool?);
      // Returns true only for a boxed true; everything else, including null, yields false.
      return (b == true) == true;
    }

    /// <summary>
    /// This Convert method is not usable.
    /// </summary>
    /// <exception cref="NotImplementedException">Always thrown</exception>
    public object ConvertBack(object value, Type targetType, object parameter,CultureInfo culture) {
      throw new NotImplementedException();
    }
  }
}
