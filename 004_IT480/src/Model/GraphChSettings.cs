/*
 * Holds the per-channel graph settings as an observable collection of GraphChannel objects. The
 * int constructor ignores its argument and adds eight channels numbered 0 to 7, each with its
 * initial colour; the parameterless one leaves the collection empty.
 */
using Microsoft.Practices.Prism.Mvvm;
using System;
using System.Collections.ObjectModel;
using System.Linq;



namespace IT_480.Model
{
    public class GraphChSettings : BindableBase
    {
        private ObservableCollection<GraphChannel> channelSettings;

        public GraphChSettings(int ini)
        {
            this.channelSettings = new ObservableCollection<GraphChannel>();

            for (int i = 0; i < 8; i++)
            {
                this.channelSettings.Add(new GraphChannel());
                this.channelSettings[i].SetGraphChannelParam(i);
            }
        }

        public GraphChSettings()
        {
            this.channelSettings = new ObservableCollection<GraphChannel>();
        }

        /// <summary>
        /// CHごとの色彩等を格納したコレクション
        /// </summary>
        public ObservableCollection<GraphChannel> Setting
        {
            get { return this.channelSettings; }
            set { this.SetProperty(ref this.channelSettings, value); }
        }

        /// <summary>
        /// 色彩情報を外部にコピーする時に使用する関数
        /// </summary>
        public void CopyData(GraphChSettings target)
        {
            // The target must already hold the same number of channels, since each channel is
            // copied onto the one at the same position; a mismatch or a null target raises
            // ArgumentException.
            if (target == null || target.Setting.Count != this.channelSettings.Count)
            {
                throw new ArgumentException();
            }

            for (int i = 0; i < this.channelSettings.Count; i++)
            {
                this.channelSettings[i].CopyData(target.Setting[i]);
            }
        }
    }
}
