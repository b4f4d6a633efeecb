/*
 * Keeps a sixteen-entry int array of custom palette colours for binding, with every entry starting
 * at the same value. CopyData copies element by element into the target's existing array, which
 * must have the same length.
 */
using Microsoft.Practices.Prism.Mvvm;
using System;
using System.Linq;

namespace IT_480.Model
{
    /// <summary>
    /// グラフに使用される色彩彩度リスト
    /// パレットの設定に使用
    /// </summary>
    public class GraphCustomColorSettings : BindableBase
    {
        private int[] customColors;

        /// <summary>
        /// カスタムカラーの初期値設定
        /// </summary>
        public GraphCustomColorSettings()
        {
            this.customColors = new int[] 
            { 
                0xFFFFFF, 0xFFFFFF, 0xFFFFFF, 0xFFFFFF, 
                0xFFFFFF, 0xFFFFFF, 0xFFFFFF, 0xFFFFFF,
                0xFFFFFF, 0xFFFFFF, 0xFFFFFF, 0xFFFFFF, 
                0xFFFFFF, 0xFFFFFF, 0xFFFFFF, 0xFFFFFF, 
            };
        }

        /// <summary>
        /// パレットのカスタムカラー一覧
        /// </summary>
        public int[] CustomColors
        {
            get { return this.customColors; }
            set 
            { 
                // Assigning a new array raises a change notification; writing into its elements
                // does not, which is also why copies made by CopyData go unannounced.
                this.SetProperty(ref this.customColors, value);
            }
        }

        /// <summary>
        /// カスタムカラー値を外部にコピーする時に使用する関数
        /// </summary>
        public void CopyData(GraphCustomColorSettings target)
        {
            if (target == null || target.CustomColors.Count() != this.customColors.Count())
            {
                throw new ArgumentException();
            }

            for (int i = 0; i < this.customColors.Count(); i++)
                target.CustomColors[i] = this.customColors[i];
        }
    }

}
