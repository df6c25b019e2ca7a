/*
 * Computes a remaining width from two bound values: the first width minus the second, minus a
 * ten-unit margin.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ObdaLor.Common.Converters {
  public class RepoViewerWidthConverter:IMultiValueConverter {
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
      try {
        var parentCanvasWidth = values[0] as double?;
        var othersWidth = values[1] as double?;
        // Example: 500 and 120 give 370. A null first value gives 0, and a null second value gives
        // null.
        return parentCanvasWidth == null ? 0d : parentCanvasWidth - othersWidth - 10;
      }
      catch (Exception) {
        return 0;
      }
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
      throw new NotImplementedException();
    }
  }
}
