// Stand-in for TaskbarIcon and BalloonIcon from the Hardcodet.Wpf.TaskbarNotification package,
// which no registry here serves. The tray icon itself is H.NotifyIcon.Wpf's TaskbarIcon (its
// IconSource, ToolTipText, ContextMenu, Visibility and TrayLeftMouseUp come from there); the
// balloon calls are handed on to its notifications. That icon is created only in its own Loaded
// handler, which WPF raises after the window's, so each balloon call creates it first.
using H.NotifyIcon.Core;

namespace Hardcodet.Wpf.TaskbarNotification
{
    public enum BalloonIcon
    {
        Info = NotificationIcon.Info,
    }

    public class TaskbarIcon : H.NotifyIcon.TaskbarIcon
    {
        public void ShowBalloonTip(string title, string message, BalloonIcon symbol)
        {
            if (!IsCreated) ForceCreate(false);
            ShowNotification(title, message, (NotificationIcon)symbol);
        }

        public void HideBalloonTip()
        {
            if (!IsCreated) ForceCreate(false);
            ClearNotifications();
        }
    }
}
