using System;
using System.Globalization;
using System.Windows.Data;

namespace ObdaLor.Common.Converters {
  /// <summary>
  /// Convert a boolean into a reverse boolean (for setting IsEnabled from a boolean).
  /// </summary>
  public class DisableIfTrueConverter : IValueConverter {
    public object Convert(object val, Type targetType, object parameter,CultureInfo culture) {
      // Non-bool values and null become a null bool? here, so they count as not true.
      var b = (val as bool?);
      // Returns true for false, null or any non-bool input; only a boxed true yields false.
      return (b==true)==false;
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
