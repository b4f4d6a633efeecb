/*
 * Holds one graph channel's drawing settings: number, colour, line thickness, line style and
 * visibility. It starts at thickness 2, style 0 and visible. Setters raise change notifications
 * through SetProperty from BindableBase. CopyData writes all five values onto another channel
 * through its setters, so the target's bindings are notified.
 */
using Microsoft.Practices.Prism.Mvvm;
using System;
using System.Windows.Media;

namespace IT_480.Model
{
    public class GraphChannel : BindableBase
    {
        /// <summary>
        /// Solid is 0 and Dashed 1 by declaration order; the Line property stores a plain int.
        /// </summary>
        public enum LineStyle { Solid, Dashed };

        private int ch;
        private System.Windows.Media.Color colorInfo;
        private int thickness;
        private int line;
        private bool visible;

      

        public GraphChannel()
        {
            this.thickness = 2;
            this.line = 0;
            this.visible = true;
        }

        public int ChNo
        {
            get { return this.ch; }
            set
            {
                this.SetProperty(ref this.ch, value);
            }
        }

        public System.Windows.Media.Color ColorInfo
        {
            get { return this.colorInfo; }
            set
            {
                SetProperty(ref this.colorInfo, value);
            }
        }

        public int Thickness
        {
            get { return this.thickness; }
            set
            {
                SetProperty(ref this.thickness, value);
            }
        }

        public int Line
        {
            get { return this.line; }
            set { SetProperty(ref this.line, value); }
        }

        public bool Visible
        {
            get { return this.visible; }
            set { SetProperty(ref this.visible, value); }
        }

        public void SetGraphChannelParam(int chNo)
        {
            // Writes the fields directly, so no change notification is raised. chNo must be 0 to
            // 7, the bounds of InitialColor, or IndexOutOfRangeException is thrown.
            this.ch = chNo;
            this.colorInfo = GraphSettings.InitialColor[chNo];
        }

        /// <summary>
        /// グラフのチャネルごとの、色彩情報を外部にコピーする時に使用する関数
        /// Singletonアンチパターン回避
        /// </summary>
        public void CopyData(GraphChannel target)
        {
            if (target == null)
            {
                throw new ArgumentException();
            }

            target.ChNo = this.ch;
            target.ColorInfo = this.colorInfo;
            target.Line = this.line;
            target.Thickness = this.thickness;
            target.Visible = this.visible;
        }
    }
}
