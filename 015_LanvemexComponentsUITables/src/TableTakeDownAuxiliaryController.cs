/*
 * Builds the take-down auxiliary table view and its view model from a given table view model,
 * binds them through DataContext, and releases them on Cleanup.
 */
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;
using System.Windows;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// 回脱补助工具表格 控制器
    /// </summary>
    public class TableTakeDownAuxiliaryController : ITableTakeDownAuxiliaryController, ICleanup
    {
        #region 字段

        /// <summary>
        /// 回脱补助工具 视图
        /// </summary>
        private TableTakeDownAuxiliaryControl view;

        /// <summary>
        /// 回脱补助工具 视图模型
        /// </summary>
        private TableTakeDownAuxiliaryControlViewModel viewModel;

        #endregion

        #region 属性

        /// <summary>
        /// 回脱补助工具 视图
        /// </summary>
        public FrameworkElement View
        {
            get
            {
                return this.view;
            }
        }


        #endregion


        #region 方法

        /// <summary>
        /// 控制器初始化
        /// </summary>
        public void Init(ITableTakeDownAuxiliaryViewModel tableTakeDownAuxiliaryViewModel)
        {
            // View is null until Init runs; a second call replaces the view and view model without
            // cleaning up the earlier ones.
            this.view = new TableTakeDownAuxiliaryControl();
            this.viewModel = new TableTakeDownAuxiliaryControlViewModel(tableTakeDownAuxiliaryViewModel);
            this.view.DataContext = this.viewModel;
        }

        /// <summary>
        /// 清理
        /// </summary>
        public void Cleanup()
        {
            // Calling Cleanup before Init, or twice, throws because viewModel is null then.
            this.viewModel.Cleanup();
            this.viewModel = null;
            this.view = null;
        }
        #endregion
    }
}
