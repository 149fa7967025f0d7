/*
 * Offers five buttons, each sending a shell notification through
 * ShellNotifyMsg.MzSetUserNotification: sound, vibration, both, a dialog, or a small image. The
 * buttons share one notification handle. Each call passes the handle in and stores the handle it
 * returns. The buttons are created in OnLoad, after the base load. On dispose, any handle that is
 * not zero is cleared.
 */
using System;
using BribeVan.Presentation;
using BribeVan.Core;

namespace Demo
{
    unsafe class ShellNotificationWindow : DemoWindowBase
    {
        BribeVan.Presentation.Button m_SoundBtn, m_VibrateBtn, m_Sound_VibrateBtn, m_Dialog, m_Image;

        /// <summary>
        /// The handle starts as IntPtr.Zero. It holds whatever the last MzSetUserNotification call
        /// returned, and Dispose checks it to decide whether to clear the notification.
        /// </summary>
        IntPtr notifyHandle;

        public ShellNotificationWindow()
            : base()
        {

        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            //响铃
            m_SoundBtn = new BribeVan.Presentation.Button();
            m_SoundBtn.Text = "响铃";
            m_SoundBtn.Location = new System.Drawing.Point(100,100);
            m_SoundBtn.Click+=new EventHandler(m_SoundBtn_Click);  
            //震动
            m_VibrateBtn = new BribeVan.Presentation.Button();
            m_VibrateBtn.Text = "震动";
            m_VibrateBtn.Location = new System.Drawing.Point(100,200);
            m_VibrateBtn.Click += new EventHandler(m_VibrateBtn_Click);
            //响铃震动
            m_Sound_VibrateBtn = new BribeVan.Presentation.Button();
            // The \t puts a tab between the two words of the button caption.
            m_Sound_VibrateBtn.Text = "响铃\t震动";
            m_Sound_VibrateBtn.Location = new System.Drawing.Point(100, 300);
            m_Sound_VibrateBtn.Click += new EventHandler(m_Sound_VibrateBtn_Click);
            //对话框
            m_Dialog = new BribeVan.Presentation.Button();
            m_Dialog.Text = "对话框";
            m_Dialog.Location = new System.Drawing.Point(100, 400);
            m_Dialog.Click += new EventHandler(m_Dialog_Click);
            //图像
            m_Image = new BribeVan.Presentation.Button();
            m_Image.Text = "图像";
            m_Image.Location = new System.Drawing.Point(100,500);
            m_Image.Click += new EventHandler(m_Image_Click);


            this.Controls.Add(m_SoundBtn);
            this.Controls.Add(m_VibrateBtn);
            this.Controls.Add(m_Sound_VibrateBtn);
            this.Controls.Add(m_Dialog);
            this.Controls.Add(m_Image);
        }

        void m_Image_Click(object sender, EventArgs e)
        {
            MzUserNotification notify = new MzUserNotification();
            notify.ActionFlags = ShellNotifyMsg.MUN_IMAGE_S;
            // The image path is resolved against the application's startup folder, not the current
            // directory.
            notify.szImageSmall = System.IO.Path.Combine(Application.StartupPath, @"Images\Clock.png");
            // A value of 1 turns on icon blinking.
            notify.bIsIconBlink = 1;
            notifyHandle = ShellNotifyMsg.MzSetUserNotification(notifyHandle, ref notify);
        }

        void m_Dialog_Click(object sender, EventArgs e)
        {
            MzUserNotification notify = new MzUserNotification();
            notify.ActionFlags = ShellNotifyMsg.MUN_DIALOG;
            notify.szTiTle = "对话框通知消息";
            notify.szTip = "俺是对话框通知消息！";
            notify.szDefaultBtnName = "卡卡";
            notify.szCustomBtnName = "QQ";
            // The dialog sets an icon type for its default button and one for its custom button,
            // each converted from IconType to uint.
            notify.DefaultIconType = (uint)IconType.IT_PhoneNormal;
            notify.CustomIcontype = (uint)IconType.IT_CallOut;
            notifyHandle = ShellNotifyMsg.MzSetUserNotification(notifyHandle, ref notify);
        }

        void m_Sound_VibrateBtn_Click(object sender, EventArgs e)
        {
            MzUserNotification notify = new MzUserNotification();
            // The two action flags are combined with a bitwise OR, so this single notification
            // requests both sound and vibration.
            notify.ActionFlags = ShellNotifyMsg.MUN_SOUND | ShellNotifyMsg.MUN_VIBRATE;
            notify.dwPlaySoundPeriod = 0;
            notify.dwVibratePeriod = 0;
            notify.szSound = @"\Windows\RingTone\信息_精灵.lnk";
            notifyHandle = ShellNotifyMsg.MzSetUserNotification(notifyHandle, ref notify);
        }

        void m_VibrateBtn_Click(object sender, EventArgs e)
        {
            MzUserNotification notify = new MzUserNotification();
            notify.ActionFlags = ShellNotifyMsg.MUN_VIBRATE;
            notify.dwVibratePeriod = 3;

            // The same handle is passed back, so each button reuses the handle left by the
            // previous call.
            notifyHandle = ShellNotifyMsg.MzSetUserNotification(notifyHandle, ref notify);
        }

        void m_SoundBtn_Click(object sender, EventArgs e)
        {
            
            MzUserNotification   notify=new MzUserNotification();
                notify.ActionFlags = ShellNotifyMsg.MUN_SOUND;
                notify.dwPlaySoundPeriod = 0;
                notify.szSound = @"\Windows\RingTone\信息_精灵.lnk";
               
            notifyHandle=   ShellNotifyMsg.MzSetUserNotification(notifyHandle, ref notify);
        }

        protected override void Dispose(bool disposing)
        {
            // Clearing runs only when some call has stored a handle that is not zero; the base
            // dispose follows.
            if (notifyHandle != IntPtr.Zero)
            {
                ShellNotifyMsg.MzClearUserNotification(notifyHandle);
            }
            base.Dispose(disposing);
        }
    }
}
