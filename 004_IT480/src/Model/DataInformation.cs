/*
 * Carries what a file information view shows: file name, A and B cursor times with their
 * difference, oldest and latest times, point count and sampling rate. The properties are plain
 * auto-properties, so despite BindableBase none of them raises a change notification.
 */
using Microsoft.Practices.Prism.Mvvm;

namespace IT_480.Model
{
    /// <summary>
    /// FileName View のモデルです
    /// データ取り込み日時、計測終了日時、計測点数はデータ取得時、時間変化でオートセットされます。
    /// </summary>
    public class DataInformation : BindableBase
    {
        public DataInformation()
        {
        }

        public string FileName { get; set; }
        public System.DateTime? CursorATime { get; set; }

        public System.DateTime? CursorBTime { get; set; }

        public System.TimeSpan? CursorDiffTime { get; set; }

        public System.DateTime OldestTime { get; set; }

        public System.DateTime LatestTime { get; set; }

        public int DataCount { get; set; }

        public int SamplingRate { get; set; }
    }
}
