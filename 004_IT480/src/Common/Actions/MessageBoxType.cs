namespace IT_480.Common.Actions
{
    /// <summary>
    /// メッセージボックようのタイトルと色の情報を設定
    /// </summary>
    public enum MessageBoxType
    {
        /// <summary>
        /// 通知ウィンドウ
        /// </summary>
        Inform,

        /// <summary>
        /// 確認ウィンドウ
        /// </summary>
        Confirm,

        /// <summary>
        /// 警告ウィンドウ
        /// </summary>
        Warning,

        /// <summary>
        /// エラーウィンドウ
        /// </summary>
        Error,

        /// <summary>
        /// 選択して確認
        /// </summary>
        SelectConfirm,
    };
}
