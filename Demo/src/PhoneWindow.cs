/*
 * Phone demo window: two text boxes hold a phone number and a message, and three buttons act on
 * them. One button sends the message text as an SMS to the number. Another places a call to the
 * number and then calls SetFocus(false) on both boxes. The third dials a GPRS connection through
 * this window's handle, reports the result, then disconnects and reports that result too. Both
 * boxes start with the same text, and each handler reads the boxes' current Text when it is
 * clicked.
 */
using System;
using BribeVan.Core;
using BribeVan.Presentation;

namespace Demo
{
    /// <summary>
    /// 电话相关窗口
    /// </summary>
    class PhoneWindow : DemoWindowBase
    {
        private TextBox phoneNumberTextBox = new TextBox();
        private TextBox messageTextBox = new TextBox();
        private Button sendMessageButton = new Button();
        private Button callButton = new Button();
        private Button gprsButton = new Button();

        public PhoneWindow()
        {
            phoneNumberTextBox.Location = new System.Drawing.Point(10, 10);
            phoneNumberTextBox.Size = new System.Drawing.Size(400, 60);
            // The message box below is given the same starting text, so an unedited SMS sends the
            // number itself as its body.
            phoneNumberTextBox.Text = "10086";

            messageTextBox.Location = new System.Drawing.Point(10, 80);
            messageTextBox.Size = new System.Drawing.Size(400, 60);
            messageTextBox.Text = "10086";

            sendMessageButton.Text = "Send SMS";
            sendMessageButton.Location = new System.Drawing.Point(10, 150);
            sendMessageButton.Click += new EventHandler(sendMessageButton_Click);

            callButton.Text = "Call";
            callButton.Location = new System.Drawing.Point(10, 250);
            callButton.Click += new EventHandler(callButton_Click);

            gprsButton.Text = "GPRS拨号";
            gprsButton.Location = new System.Drawing.Point(10, 350);
            gprsButton.Click += new EventHandler(gprsButton_Click);

            this.Controls.Add(phoneNumberTextBox);
            this.Controls.Add(messageTextBox);
            this.Controls.Add(sendMessageButton);
            this.Controls.Add(callButton);
            this.Controls.Add(gprsButton);
        }

        private void sendMessageButton_Click(object sender, EventArgs e)
        {
            // Both values are passed through as typed, with no check here; an empty number or
            // message reaches Telephony unchanged.
            Telephony.SendSMSMessage(phoneNumberTextBox.Text, messageTextBox.Text);
        }

        private void callButton_Click(object sender, EventArgs e)
        {
            Telephony.MakePhoneCall(phoneNumberTextBox.Text);

            // After the call request, SetFocus(false) is called on both text boxes.
            phoneNumberTextBox.SetFocus(false);
            messageTextBox.SetFocus(false);
        }

        private void gprsButton_Click(object sender, EventArgs e)
        {
            // Connect and disconnect run back to back in one click: the disconnect is attempted
            // whether or not the connect succeeded, and each step shows its own success or failure
            // message.
            bool re = Networking.GprsConnect(this.HWnd);
            if (re)
            {
                MessageBox.Show("拨号成功");
            }
            else
            {
                MessageBox.Show("拨号失败");
            }

            re = Networking.GprsDisconnect(this.HWnd);
            if (re)
            {
                MessageBox.Show("断开成功");
            }
            else
            {
                MessageBox.Show("断开失败");
            }
        }
    }
}
