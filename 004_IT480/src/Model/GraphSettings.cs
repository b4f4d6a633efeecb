/*
 * Holds the shared graph settings object, made lazily through Instance. It groups the channel,
 * display and custom colour settings and supplies the eight starting channel colours. The
 * constructor builds eight channels through GraphChSettings(1), and each channel takes its colour
 * from InitialColor by index. InitialColor is a static field initializer, so it is filled before
 * that constructor runs.
 */
using Microsoft.Practices.Prism.Mvvm;
using System.Windows.Media;

namespace IT_480.Model
{
    /// <summary>
    /// グラフ描写用色彩の初期値。８色。
    /// ここに入ってる情報はViewModelの情報
    /// 今後増やす場合はsetterの変更が必須
    /// </summary>
    public class GraphSettings
    {
        private static System.Windows.Media.Color[] inicolor = {
                Color.FromArgb(255, 30, 144, 255), Color.FromArgb(255, 255, 204, 000), 
                Color.FromArgb(255, 255, 000, 255), Color.FromArgb(255, 000, 204, 000), 
                Color.FromArgb(255, 255, 000, 000), Color.FromArgb(255, 102, 000, 255),
                Color.FromArgb(255, 0, 153, 204), Color.FromArgb(255, 255, 255, 000)
                };

        private static GraphSettings channelSettings;
        

        /// <summary>
        /// Privateコンストラクタ　外からのオブジェクト生成を防ぐ
        /// </summary>
        private GraphSettings()
        {
            this.Channel = new GraphChSettings(1);
            this.Display = new GraphDispSettings();
            this.CustomColor = new GraphCustomColorSettings();
        }

        /// <summary>
        /// Singletonオブジェクトを返すプロパティ
        /// </summary>
        public static GraphSettings Instance
        {
            get
            {
                if (channelSettings == null)
                {
                    channelSettings = new GraphSettings();
                }

                return channelSettings;
            }
        }

        /// <summary>
        /// Returns the array itself, so a caller writing into it changes the colours that every
        /// later SetGraphChannelParam call picks up.
        /// </summary>
        public static System.Windows.Media.Color[] InitialColor
        {
            get
            {
                return inicolor;
            }
        }

        public GraphChSettings Channel { get; set; }



        public GraphDispSettings Display { get; set; }

        public GraphCustomColorSettings CustomColor { get; set; }

        /// <summary>
        /// Channel.settingの更新。データグリットのチェクボックス操作で発動
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="isCheck"></param>
        public void UpdateVisiblityFromDataTable(int ch, bool isCheck)
        {
            // ch is a 0-based collection index, 0 to 7 after construction; any other value throws
            // ArgumentOutOfRangeException.
            this.Channel.Setting[ch].Visible = isCheck;
        }
    }
}
