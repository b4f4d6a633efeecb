/*
 * Base view model for Prism dialogs that fills IDialogAware with neutral defaults, so derived
 * dialogs override only the hooks they need. Closing is never blocked unless CanCloseDialog is
 * overridden, and the title is always empty.
 */
using Athena.Common.Events;
using Prism.Services.Dialogs;
using System;
using System.Collections.Concurrent;

namespace Athena.Common
{
    /// <summary>
    /// 弹窗视图基类
    /// </summary>
    public class BaseDialogViewModel : BaseViewModel, IDialogAware
    {
        #region 属性

        public string Title => string.Empty;

        #endregion

        #region 事件
        /// <summary>
        /// Raising this event with a result asks the Prism dialog service to close the dialog and
        /// hand the result back to the caller.
        /// </summary>
        public event Action<IDialogResult> RequestClose;
        #endregion

        #region 公共方法

        /// <summary>
        /// Returning true lets any close request go through; a derived dialog overrides this to
        /// refuse closing, for example while input is invalid.
        /// </summary>
        public virtual bool CanCloseDialog()
        {
            return true;
        }

        /// <summary>
        /// 顺序 OnDialogOpened->RequestClose->OnDialogClosed
        /// </summary>
        public virtual void OnDialogClosed()
        {
        }

        /// <summary>
        /// 通知对话框中出现打开请求，并且可以将从打开方法产生的数据传递给对话框。
        /// </summary>
        /// <param name="parameters">打开过程中产生的数据参数集合</param>
        public virtual void OnDialogOpened(IDialogParameters parameters)
        {
        }

        #endregion
    }
}
