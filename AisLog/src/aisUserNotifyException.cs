/*
 * Exception carrying a caption and an icon for a user-facing notice, besides the message passed to
 * Exception.
 */
using System;

namespace AisLog
{

    /// <summary>
    /// Several names share a value, such as Hand, Stop and Error at 16, so a stored icon cannot
    /// tell them apart.
    /// </summary>
    public enum NotifyIcon
    {
        None = 0x00000000, // 0
        Hand = 0x00000010, // 16
        Stop = 0x00000010, // 16
        Error = 0x00000010, // 16
        Question = 0x00000020, // 32
        Exclamation = 0x00000030, // 48
        Warning = 0x00000030, // 48
        Asterisk = 0x00000040, // 64
        Information = 0x00000040, // 64
    }

    public class aisUserNotifyException : Exception
    {
        public string Caption { get; protected set; }
        public NotifyIcon icon { get; protected set; }

        public aisUserNotifyException(string caption, string message, NotifyIcon notifyIcon = NotifyIcon.Hand) : base(message)
        {
            Caption = caption;
            icon = notifyIcon;
        }
    }
}
