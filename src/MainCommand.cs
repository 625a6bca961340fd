/*
 * Provides workbench menu commands: open or reuse the system configuration view, reload plugins,
 * toggle full screen, exit after a yes/no prompt, log the current user's details, and close every
 * tracked view before forcing a garbage collection. A condition evaluator grants access by role
 * ID. Every command works through the shared WorkbenchSingleton.Workbench instance, and the two
 * release methods empty its ViewContentDic.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;

using ICSharpCode.Core;

using Zenrolor.Basic;
using Zenrolor.Gui.Workbench;
using Zenrolor.PlugIn.View;
using Zenrolor.PlugIn.PlugInInf;
using Zenrolor.Gui;

namespace Zenrolor.Gui.Run.ViewContent
{
    /// <summary>
    /// 系统配置命令
    /// </summary>
    public class SysConfigCommand : AbstractCommand
    {
        /// <summary>
        /// Repeated runs reuse the already open configuration view instead of creating a second
        /// one, and both branches end at the same ShowView call.
        /// </summary>
        public override void Run()
        {
            IViewContent viewContent = null;

            // A null result means no FrmSysConfig view is open yet.
            IWorkbenchWindow ww = WorkbenchSingleton.Workbench.GetViewByType(typeof(FrmSysConfig));

            if (ww != null)
            {
                //视图已经存在，直接提取
                viewContent = ww.ViewContent;
            }
            else
            {
                viewContent = new FrmSysConfig();
            }

            WorkbenchSingleton.Workbench.ShowView(viewContent);
        }
    }

    /// <summary>
    /// 重载插件
    /// </summary>
    public class RefreshPlugInCommand : AbstractCommand
    {
        public override void Run()
        {
            WorkbenchSingleton.Workbench.RefreshPlugIn();
        }
    }


    /// <summary>
    /// 全屏
    /// </summary>
    public class ToggleFullscreenCommand : AbstractCommand
    {
        public override void Run()
        {
            // Each run flips the current state, so two runs return the workbench to where it
            // started.
            WorkbenchSingleton.Workbench.FullScreen = !WorkbenchSingleton.Workbench.FullScreen;
        }
    }

    /// <summary>
    /// 退出应用程序
    /// </summary>
    public class ExitCommand : AbstractCommand
    {
        public override void Run()
        {
            string caption = StringParser.Parse(ResourceService.GetString("Zenrolor_Dialog_Caption"));
            string text = StringParser.Parse(ResourceService.GetString("Dialog_MessageBox_ExtAsk"));
            // Choosing No skips the whole close sequence and leaves the application running.
            DialogResult result = MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                // CloseFlag is cleared before closing the form, so the workbench's close handling
                // does not ask again; ExitThread then ends the message loop on this thread.
                WorkbenchSingleton.Workbench.CloseFlag = false;
                (WorkbenchSingleton.Workbench as Form).Close();
                System.Windows.Forms.Application.ExitThread();
            }
        }
    }

    /// <summary>
    /// 测试命令
    /// </summary>
    public class TestCommand : AbstractCommand
    {
        public override void Run()
        {
            LoggingService.Debug("测试命令执行..." + Owner.ToString());
            // Logs the current user's role, ID and name from the UserInfo singleton for debugging.
            LoggingService.Debug("RoleId = " + UserInfo.Instance.RoleID);
            LoggingService.Debug("UserId = " + UserInfo.Instance.UserID);
            LoggingService.Debug("UserName = " + UserInfo.Instance.UserName);
        }
    }

    /// <summary>
    /// 释放资源命令
    /// </summary>
    public class ReleaseResourceCommand : AbstractCommand
    {
        public override void Run()
        {
            // The keys are copied into an array first, because removing entries while enumerating
            // the live Keys collection would throw InvalidOperationException.
            String[] keys = new String[WorkbenchSingleton.Workbench.ViewContentDic.Keys.Count];
            WorkbenchSingleton.Workbench.ViewContentDic.Keys.CopyTo(keys, 0);
            foreach (String key in keys)
            {
                IViewContent viewContent = WorkbenchSingleton.Workbench.ViewContentDic[key];
                WorkbenchSingleton.Workbench.ViewContentDic.Remove(key);
                // The owning window is fetched before closing because CloseWindow is called on the
                // window, not on the view.
                IWorkbenchWindow iw = viewContent.MyOwner as IWorkbenchWindow;
                iw.CloseWindow(true);
            }

            //强制手动启动垃圾回收
            GC.Collect();

            LoggingService.Debug("垃圾回收执行...");

            // Logs how many views remain after the loop, so the log shows whether the dictionary
            // was emptied.
            LoggingService.Debug("当前组态工程ViewContent数量："
               + WorkbenchSingleton.Workbench.ViewContentDic.Count.ToString());
        }

        /// <summary>
        /// Does the same as Run, but also marks each view as really closing and disposes it before
        /// its window is closed.
        /// </summary>
        public void Release(Object obj)
        {
            String[] keys = new String[WorkbenchSingleton.Workbench.ViewContentDic.Keys.Count];
            WorkbenchSingleton.Workbench.ViewContentDic.Keys.CopyTo(keys, 0);
            foreach (String key in keys)
            {
                IViewContent viewContent = WorkbenchSingleton.Workbench.ViewContentDic[key];
                WorkbenchSingleton.Workbench.ViewContentDic.Remove(key);
                IWorkbenchWindow iw = viewContent.MyOwner as IWorkbenchWindow;
                // The flag is set before Dispose and CloseWindow, so both already see it as true.
                viewContent.IsRealClose = true;
                ((IDisposable)viewContent).Dispose();
                iw.CloseWindow(true);
            }

            //强制手动启动垃圾回收
            GC.Collect();

            LoggingService.Debug("垃圾回收执行...");

            LoggingService.Debug("当前组态工程ViewContent数量："
               + WorkbenchSingleton.Workbench.ViewContentDic.Count.ToString());
        }
    }

    /// <summary>
    /// 超级管理权限条件判断器
    /// </summary>
    public class MCRunSuperConditionEvaluator : IConditionEvaluator
    {
        /// <summary>
        /// Returns true only when RoleID equals "-99" or "-1" by plain string equality, and ignores
        /// owner and condition; a null RoleID gives false.
        /// </summary>
        public bool IsValid(object owner, Condition condition)
        {
            if ((UserInfo.Instance.RoleID == "-99") || (UserInfo.Instance.RoleID == "-1"))
            {
                return true;
            }
            return false;
        }
    }
}
