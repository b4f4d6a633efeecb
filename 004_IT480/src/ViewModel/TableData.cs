/*
 * Bindable classes for the numeric table. ChannelSetting holds a channel's display switch, label,
 * colour and zero-based number. TableData pairs a ChannelSetting with that channel's data and two
 * calculation-error flags. Every setter assigns its value and raises PropertyChanged without first
 * comparing it to the old value.
 */
using IT_480.Model;
using Microsoft.Practices.Prism.Mvvm;
using System.ComponentModel.DataAnnotations;

namespace IT_480.ViewModel
{
    /// <summary>
    /// チャンネル表示設定クラス
    /// </summary>
    public class ChannelSetting : BindableBase
    {
        /// <summary>
        /// チャンネルデータ表示ON/OFF
        /// </summary>
        private bool dataIsChecked;

        /// <summary>
        /// チャンネル表示値
        /// </summary>
        private string channel;

        /// <summary>
        /// チャンネルの色
        /// </summary>
        private System.Windows.Media.Color color;

        /// <summary>
        /// チャンネル
        /// </summary>
        private int ch;

        /// <summary>
        /// コンストラク
        /// </summary>
        /// <param name="chNum"></param>
        public ChannelSetting(int chNum)
        {
            // chNum counts from zero while the label counts from one: chNum 0 is formatted with 1.
            channel = string.Format(IT_480.Properties.Resources.TableFormatCh, chNum + 1);
            // The zero-based number is kept for IntCh; neither the label nor the number changes
            // after construction.
            ch = chNum;
        }

        /// <summary>
        /// チャンネルデータ表示ON/OFF
        /// </summary>
        public bool DataIsChecked 
        {
            get { return dataIsChecked; }
            set
            {
                dataIsChecked = value;
                // Raised on every assignment, even when the value is unchanged.
                OnPropertyChanged(() => DataIsChecked);
            }
        }

        /// <summary>
        /// チャンネル表示値
        /// </summary>
        public string Channel
        {
            get { return channel; }
        }

        /// <summary>
        /// チャンネルの色
        /// </summary>
        public System.Windows.Media.Color ColorNum
        {
            get { return color; }
            set
            {
                color = value;
                // Also raised unconditionally; the view picks up the new colour from this
                // notification.
                OnPropertyChanged(() => ColorNum);
            }
        }

        /// <summary>
        /// チャンネル
        /// </summary>
        public int IntCh
        {
            // Zero-based, unlike the label in Channel.
            get { return ch; }
        }
    }

    /// <summary>
    /// 数値表示データクラス
    /// </summary>
    public class TableData : BindableBase
    {
        private ChannelSetting setting;
        private IT_480.Model.ChannelTableData data;
        /// <summary>
        /// Flag for a calculation error in the channel data, separate from the cursor flag below.
        /// </summary>
        private bool calcErrHas;
        private bool cursorCalcErrHas;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="chNum"></param>
        public TableData(int chNum) 
        {
            // Assigned through the property, so PropertyChanged for Setting is already raised
            // during construction.
            Setting = new ChannelSetting(chNum);
            calcErrHas = false;
            cursorCalcErrHas = false;
        }

        /// <summary>
        /// グラフ表示設定
        /// </summary>
        public ChannelSetting Setting 
        {
            get { return setting; }
            set
            {
                setting = value;
                OnPropertyChanged(() => Setting);
            }
        }

        /// <summary>
        /// チャンネルのデータ
        /// </summary>
        public IT_480.Model.ChannelTableData Data 
        {
            get { return data; }
            set
            {
                // Replacing the data object raises a notification; changes inside the object are
                // not reported here.
                data = value;
                OnPropertyChanged(() => Data);
            }
        }

        /// <summary>
        /// データの演算エラーが発生しているかどうか
        /// </summary>
        public bool CalcErrHas
        {
            get { return calcErrHas; }
            set
            {
                calcErrHas = value;
                OnPropertyChanged(() => CalcErrHas);
            }
        }

        /// <summary>
        /// カーソルの演算エラーが発生しているかどうか
        /// </summary>
        public bool CursorCalcErrHas
        {
            get { return cursorCalcErrHas; }
            set
            {
                cursorCalcErrHas = value;
                OnPropertyChanged(() => CursorCalcErrHas);
            }
        }
    }
}
