/*
 * Holds the application-wide state and the phone frame start-up. The static ViewModel property
 * fetches the model from ClassModel.GetInstance() on its first read and keeps it, while static
 * fields such as ClassDate carry values between pages. The constructor hooks the
 * unhandled-exception handler and then builds the frame through InitializePhoneApplication. The
 * frame becomes RootVisual only after its first navigation completes, when the one-shot Navigated
 * handler runs and detaches itself.
 */
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Navigation;

namespace ClassSchedule
{
    public partial class App : Application
    {
        /// <summary>
        /// Cache behind ViewModel; it stays null until that property is first read.
        /// </summary>
        private static ClassModel viewModel = null;
        /// <summary>
        /// Cell picked on the table page, with x as the column and y as the row. The button handler
        /// in ClassTableView overwrites it, and until then it holds (1, 1).
        /// </summary>
        public static DayPoint ClassDate = new DayPoint { x = 1, y = 1 };
        public static bool isBack = false;
        public static bool IsDataChanged = false;
        public static string ClassesFileName = "ClassDB.class"; //存放所有保存数据的文件名
        public static ClassItem tempItem;
        /// <summary>
        /// 单例的ViewModel
        /// </summary>
        public static ClassModel ViewModel
        {
            get
            {
                // 延迟创建 ViewModel
                if (viewModel == null)
                {
                    // After this assignment, every later read returns this same cached reference.
                    viewModel = ClassModel.GetInstance();
                }

                return viewModel;
            }
        }
        /// <summary>
        /// 提供对标记手机帧的访问
        /// </summary>
        public PhoneApplicationFrame RootFrame { get; private set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public App()
        {
            // 全局异常处理程序
            UnhandledException += Application_UnhandledException;

            // 标准的 Silverlight 初始化
            InitializeComponent();

            // 特定于电话的初始化
            InitializePhoneApplication();

            // 显示时诊断图形分析信息
            if (Debugger.IsAttached)
            {
                // 显示当前帧率计数器
                Application.Current.Host.Settings.EnableFrameRateCounter = true;

                // 防止用户闲置时禁用屏幕
                PhoneApplicationService.Current.UserIdleDetectionMode =
                    IdleDetectionMode.Disabled;
            }
        }

        // 应用程序启动(例如，从“开始”菜单启动)时执行的代码
        // 此代码在重新激活应用程序时不执行
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
        }

        // 应用程序激活(已启动到前台)时执行的代码
        // 此代码在首次实例化应用程序时不执行
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
        }

        // 应用程序停用(发送到后台)时执行的代码
        // 此代码在应用程序关闭时不执行
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
        }

        // 应用程序关闭(例如，用户点击“后退”)时执行的代码
        // 此代码在应用程序停用时不执行
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        // 导航失败时执行的代码
        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            // Without a debugger attached, this handler does nothing.
            if (Debugger.IsAttached)
            {
                // 导航失败；中断到调试器
                Debugger.Break();
            }
        }

        // 出现未处理的异常时执行的代码
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // e.Handled is left unset here, so the exception continues to the runtime's default
            // handling; with a debugger attached, execution breaks first.
            if (Debugger.IsAttached)
            {
                // 出现未处理的异常; 中断到调试器
                Debugger.Break();
            }
        }
        #region 电话应用程序初始化

        // 避免双重初始化
        private bool phoneApplicationInitialized = false;

        // 请勿向此方法中添加任何其他代码
        private void InitializePhoneApplication()
        {
            // This guard keeps a second call from creating a second frame or attaching the
            // handlers twice.
            if (phoneApplicationInitialized)
                return;

            // 创建框架，但先不将它设置为 RootVisual；这允许初始
            // 屏幕保持活动状态，直到准备呈报应用程序。
            RootFrame = new PhoneApplicationFrame();
            // CompleteInitializePhoneApplication unsubscribes itself, so it runs on the first
            // completed navigation only.
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            //// 处理导航失败
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            // 确保我们不会再次初始化
            phoneApplicationInitialized = true;
        }

        // 除了设置 SupportedOrientations 属性和
        // OrientationChanged 事件以外，不要向此方法中添加任何其他代码。
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // 如果 RootVisual 尚未更改
            if (RootVisual != RootFrame)
                RootVisual = RootFrame; 

            // 这样我们就不会再收到该事件
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #endregion
    }
}
