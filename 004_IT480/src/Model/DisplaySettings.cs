/*
 * Keeps one shared set of display settings, built on the first read of Instance. The temperature
 * unit starts at Celsius and the two font sizes at 14 and 11. IsUnitC tests for Celsius, and
 * CopyData writes all three values onto another object, raising ArgumentException for null.
 */
using System;

namespace IT_480.Model
{
    public class DisplaySettings
    {
        /// <summary>
        /// Singletonオブジェクト
        /// </summary>
        private static DisplaySettings displaySettings;


        /// <summary>
        /// 温度の単位タイプ
        /// </summary>
        public enum TempUnitMode
        {
            /// <summary>
            /// Celsius is 0, so a TempUnitMode left at its default value is Celsius.
            /// </summary>
            Celsius,
            Fahrenheit
        }

        /// <summary>
        /// Privateコンストラクタ　外からのオブジェクト生成を防ぐ
        /// </summary>
        private DisplaySettings()
        {
            this.Unit = TempUnitMode.Celsius;
            this.InfoFontSize = 14;
            this.TableFontSize = 11;
        }

        /// <summary>
        /// Singletonオブジェクトを返すプロパティ
        /// </summary>
        public static DisplaySettings Instance
        {
            get
            {
                if (displaySettings == null)
                {
                    displaySettings = new DisplaySettings();
                }

                return displaySettings;
            }
        }

        public TempUnitMode Unit { get; set; }

        public int InfoFontSize { get; set; }

        public int TableFontSize { get; set; }

        /// <summary>
        /// Any Unit other than Celsius returns false; with two members, that means Fahrenheit.
        /// </summary>
        public bool IsUnitC()
        {
            if (this.Unit == TempUnitMode.Celsius)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 表示設定値を外部にコピーする時に使用する関数
        /// </summary>
        public void CopyData(DisplaySettings target)
        {
            if (target == null)
            {
                throw new ArgumentException();
            }

            target.Unit = this.Unit;
            target.InfoFontSize = this.InfoFontSize;
            target.TableFontSize = this.TableFontSize;
        }
    }
}
