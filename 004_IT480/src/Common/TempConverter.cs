using System;
using System.Windows;
using System.Windows.Data;
using IT_480.Model;

namespace IT_480.Common
{
    /// <summary>
    /// 温度データ変換クラス
    /// </summary>
    public class TempConverterCalc
    {
        /// <summary>
        /// CelsiusからFharenheitへ変換
        /// </summary>
        /// <param name="tempC">°C</param>
        /// <returns>°F</returns>
        public static double CtoF(double tempC)
        {
            // For example, 25 °C gives 25 × 1.8 + 32 = 77 °F.
            return tempC * 1.8 + 32.0;
        }

        /// <summary>
        /// CelsiusからFharenheitへ変換
        /// </summary>
        /// <param name="tempC">°C</param>
        /// <returns>°F</returns>
        public static double CtoFRound(double tempC, int round)
        {
            // Rounding is applied after conversion. For example, 25.05 °C gives 77.09 °F, which
            // rounds to 77.1 at one decimal.
            return Math.Round(tempC * 1.8 + 32.0, round, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// FharenheitからCelsiusへ変換
        /// </summary>
        /// <param name="tempF">°F</param>
        /// <returns>°C</returns>
        public static double FtoC(double tempF)
        {
            // For example, 77 °F gives (77 − 32) / 1.8 = 25 °C.
            return (tempF - 32.0) / 1.8;
        }

        /// <summary>
        /// FharenheitからCelsiusへ変換
        /// </summary>
        /// <param name="tempF">°F</param>
        /// <returns>°C</returns>
        public static double FtoCRound(double tempF, int round)
        {
            return Math.Round((tempF - 32.0) / 1.8, round, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 現在の温度単位で四捨五入処理を行う
        /// </summary>
        /// <param name="tempC">温度</param>
        /// <param name="round">四捨五入する小数点以下の桁数</param>
        /// <returns>四捨五入後の温度</returns>
        public static double TempConvertRound(double tempC, int round)
        {
            // 現在の温度設定が°Cなら
            if (DisplaySettings.Instance.IsUnitC())
            {
                // The input is always Celsius. Only the output follows the display unit.
                return Math.Round(tempC, round, MidpointRounding.AwayFromZero);
            }
            else
            {
                return CtoFRound(tempC, round);
            }
        }


        /// <summary>
        /// 現在の温度単位で文字列に変換し、レンジオーバー時はマークを付ける
        /// </summary>
        /// <param name="data">温度データ</param>
        /// <param name="round">四捨五入する小数点以下の桁数</param>
        /// <returns>変換後の文字列</returns>
        public static string TempConvertRoundWithErrorMark(ChannelData.DataSet data, int round)
        {
            TempTextConverter converter = new TempTextConverter();
            // This uses TempConverter, so a NaN value gives an empty string, and a range-over NaN
            // shows as "*" alone.
            var value = (string)converter.Convert(data.Data, null, null, System.Globalization.CultureInfo.CurrentCulture);

            if (data.Error == ChannelData.DataError.RangeOver)
            {
                value = "*" + value;
            }

            return value;
        }
    }

    /// <summary>
    /// 温度のConvertクラス
    /// </summary>
    public class TempDataConverter : IValueConverter
    {
        /// <summary>
        /// 温度単位の取得
        /// </summary>
        private bool UnitMode
        {
            get
            {
                return DisplaySettings.Instance.IsUnitC() == true ? true : false;
            }
        }

        /// <summary>
        /// ValueをTargetTypeに変換
        /// </summary>
        /// <param name="values">温度データ</param>
        /// <param name="targetType">バインディングターゲット(CelsiusかFharenheitか)の.NET対応</param>
        /// <param name="parameter">コンバータに渡すパラメータ</param>
        /// <param name="culture">使用ロケール</param>
        /// <returns>変換結果</returns>
        public object Convert(object values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double? dResult = values as double?;
            bool isCelsius = UnitMode;
            double fahrenheit = 0;

            // Celsius
            if (!dResult.HasValue || double.IsNaN(dResult.Value))
            {
                if (isCelsius)
                {
                    return string.Format(IT_480.Properties.Resources.UnitC);
                }
                else
                {
                    return string.Format(IT_480.Properties.Resources.UnitF);
                }
            }
            if (isCelsius)
            {
                // The value is stored in Celsius and is formatted as it is when the display unit
                // is °C.
                return string.Format(IT_480.Properties.Resources.TempDataFormatC, dResult);
            }
            else
            {
                fahrenheit = IT_480.Common.TempConverterCalc.CtoF((double)dResult);
                return string.Format(IT_480.Properties.Resources.TempDataFormatF, fahrenheit);
            }
        }

        /// <summary>
        /// ValueをTargetTypeに変換
        /// </summary>
        /// <param name="value">変換対象の温度データ</param>
        /// <param name="targetTypes">バインディングターゲット(CelsiusかFharenheitか)の.NET対応</param>
        /// <param name="parameter">コンバータに渡すパラメータ</param>
        /// <param name="culture">使用ロケール</param>
        /// <returns>変換結果</returns>
        public object ConvertBack(object value, Type targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// ErrorMessageのConvertクラス
    /// </summary>
    public class ErrFlagConverter : IValueConverter
    {
        /// <summary>
        /// ValueをTargetTypeに変換
        /// </summary>
        /// <param name="value">ErrorMessage</param>
        /// <param name="targetType">バインディングターゲット(戻りの型)</param>
        /// <param name="parameter">コンバータに渡すパラメータ</param>
        /// <param name="culture">使用ロケール</param>
        /// <returns>変換結果</returns>
        public object Convert(object value,
                Type targetType,
                object parameter,
                System.Globalization.CultureInfo culture)
        {
            // ErrorMessageが無効ならば空文字、有効なら*を返却
            bool? b = value as bool?;
            // Null, a non-bool value or false gives an empty string. Only true gives the "*" mark.
            if ((b.HasValue && b == false) || (!b.HasValue))
            {
                return string.Empty;
            }
            return "*";
        }

        /// <summary>
        /// ValueをTargetTypeに変換
        /// </summary>
        /// <param name="value">変換対象のErrorMessage</param>
        /// <param name="targetTypes">バインディングターゲット(戻りの型)</param>
        /// <param name="parameter">コンバータに渡すパラメータ</param>
        /// <param name="culture">使用ロケール</param>
        /// <returns></returns>
        public object ConvertBack(object value,
                Type targetTypes,
                object parameter,
                System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }


    /// <summary>
    /// The temperature text of TempConverter, in a class of its own that does not implement WPF's
    /// IValueConverter, so that the exports format temperatures where WPF is absent (tests under Mono).
    /// </summary>
    public class TempTextConverter
    {
        /// <summary>
        /// 温度単位の取得
        /// </summary>
        private bool UnitMode
        {
            get
            {
                return DisplaySettings.Instance.IsUnitC() == true ? true : false;
            }
        }

        /// <summary>
        /// ValueをTargetTypeに変換
        /// </summary>
        /// <param name="values">温度データ</param>
        /// <param name="targetType">バインディングターゲット(CelsiusかFharenheitか)の.NET対応</param>
        /// <param name="parameter">コンバータに渡すパラメータ</param>
        /// <param name="culture">使用ロケール</param>
        /// <returns>変換結果</returns>
        public object Convert(object values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double? dResult = values as double?;
            bool isCelsius = UnitMode;
            double fahrenheit = 0;

            // A null value gives an empty string. A non-null value that is not a double still
            // reaches the cast and throws.
            if (values == null)
            {
                return string.Empty;
            }

            // Celsius
            if (isCelsius)
            {
                if (double.IsNaN((double)dResult))
                {
                    return string.Empty;
                }

                return string.Format(IT_480.Properties.Resources.TempDataFormatPrograma, dResult);
            }
            else
            {
                // The value is converted from Celsius only for the °F display. NaN stays NaN and
                // shows as an empty string.
                fahrenheit = IT_480.Common.TempConverterCalc.CtoF((double)dResult);

                //画面表示に変換後の値が非数値の時、表示していない
                return double.IsNaN(fahrenheit) ? string.Empty : string.Format(IT_480.Properties.Resources.TempDataFormatPrograma, fahrenheit);
            }
        }
    }

    /// <summary>
    /// 温度のConvertクラス
    /// </summary>
    public class TempConverter : TempTextConverter, IValueConverter
    {
        /// <summary>
        /// ValueをTargetTypeに変換
        /// </summary>
        /// <param name="value">変換対象の温度データ</param>
        /// <param name="targetTypes">バインディングターゲット(CelsiusかFharenheitか)の.NET対応</param>
        /// <param name="parameter">コンバータに渡すパラメータ</param>
        /// <param name="culture">使用ロケール</param>
        /// <returns>変換結果</returns>
        public object ConvertBack(object value, Type targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
