using System;
using System.Globalization;
using System.Windows.Data;

namespace ObdaLor.Common.Converters {
  /// <summary>
  /// Map a Boolean object into one of two values of type T.
  /// </summary>
  public abstract class BooleanConverter<T> : IValueConverter {
    private readonly T _trueValue;
    private readonly T _falseValue;

    protected BooleanConverter(T trueValue, T falseValue) {
      _trueValue = trueValue;
      _falseValue = falseValue;
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      // Only a boxed true gives the true value; null and anything else give the false value.
      return (value as bool?) == true ? _trueValue : _falseValue;
    }

    /// <summary>
    /// This Convert method is not usable.
    /// </summary>
    /// <exception cref="NotImplementedException">Always thrown</exception>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
      throw new NotImplementedException();
    }
  }
}
