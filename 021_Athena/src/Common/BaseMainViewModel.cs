/*
 * Base view model for region views in Prism navigation. It always accepts reuse as the navigation
 * target and picks up an optional "ViewName" navigation parameter into a bindable property.
 * Derived view models override OnNavigatedFrom and OnNavigatedTo for their own work.
 */
using Prism.Regions;

namespace Athena.Common
{
    /// <summary>
    /// 视图模型基类
    /// <observation> View 观察对象   ViewModel 被观察对象</observation>
    /// </summary>
    public class BaseMainViewModel : BaseViewModel, INavigationAware
    {
        #region 字段

        private string viewName;

        #endregion

        #region 属性

        /// <summary>
        /// Holds the name passed as the "ViewName" navigation parameter; it stays null until a
        /// navigation brings that key.
        /// </summary>
        public string ViewName
        {
            get => viewName;
            set => SetProperty(ref viewName, value);
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 导航请求被传入时调用
        /// </summary>
        /// <param name="navigationContext"></param>
        /// <returns>true：该实例是否是导航目标</returns>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true makes Prism reuse an existing instance of this view in the region
            // instead of creating a new one for each navigation request.
            return true;
        }

        /// <summary>
        /// 退出此导航目标的所有权时调用
        /// </summary>
        /// <param name="navigationContext">传递的导航参数</param>
        public virtual void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// 接收导航实例时调用 (每次导航只执行一次)
        /// </summary>
        /// <param name="navigationContext">传递的导航参数</param>
        public virtual void OnNavigatedTo(NavigationContext navigationContext)
        {
            // 获取传递过来的参数
            if (navigationContext.Parameters.ContainsKey("ViewName"))
            {
                // When the key is absent the earlier value is kept, so a reused instance keeps its
                // last name.
                ViewName = navigationContext.Parameters.GetValue<string>("ViewName");
            }
        }

        #endregion
    }
}
