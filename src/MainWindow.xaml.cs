using System;
using System.Net;
using System.Windows;
using System.Net.Mail;
using System.Diagnostics;
using System.Windows.Input;
using System.Drawing.Imaging;
using System.Windows.Controls;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Security.Principal;
using System.Threading.Tasks;


namespace NorsaRen
{
    
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        WebClient downloader = new WebClient();
        public MainWindow()
        {
            InitializeComponent();
            main1.Visibility = Visibility.Visible;
            WrappanelScreenshot.Visibility = Visibility.Hidden;
            wrappanelcallback.Visibility = Visibility.Hidden;
            // Presets the time picker to the current local time.
            tp.Text = DateTime.Now.ToString();



            Rect workArea = SystemParameters.WorkArea;
            // Docks the window to the bottom-right corner of the work area, which excludes the
            // taskbar. With a work area ending at 1920 by 1040 and this 300 by 350 window, Left
            // becomes 1620 and Top becomes 690.
            this.Left = workArea.Right - this.Width;
            this.Top = workArea.Bottom - this.Height;



            //Notifying the tray to show
            System.Windows.Forms.NotifyIcon notify = new System.Windows.Forms.NotifyIcon();
            // The icon is loaded from the program's own folder, so a start from any working
            // directory finds it; the constructor throws if logo.ico is missing there.
            notify.Icon = new System.Drawing.Icon(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logo.ico"));
            notify.Visible = true;
            notify.MouseClick += new System.Windows.Forms.MouseEventHandler(notifyIcon_Click);

            System.Windows.Forms.ContextMenu contextMenu = new System.Windows.Forms.ContextMenu();
            contextMenu.MenuItems.Add("openen", new EventHandler(Open));
            contextMenu.MenuItems.Add("Sluiten", new EventHandler(Sluiten));
            notify.ContextMenu = contextMenu;
            // Takes the icon out of the tray when the program closes.
            this.Closed += (s, e) => notify.Dispose();

            // The window starts hidden and the tray icon is the only way to show it.
            this.Hide();

        }
        
        /// <summary>
        /// Holds the last screenshot's folder and file name between the capture click and the send
        /// click. Both stay null until a screenshot has been taken.
        /// </summary>
        private static class LastScreenshot
        {
            public static string filename;
            public static string folder;
        }
        


        //this is the back button
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            WrappanelScreenshot.Visibility = Visibility.Hidden;
            WrappanelMain.Visibility = Visibility.Visible;
        }

        //Making the screenshot + hide main window
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // The window is hidden first so that the capture is meant to show the user's screen
            // rather than this tool.
            main1.Hide();
            WrappanelMain.Visibility = Visibility.Hidden;

            //Just making a random unique name
            var filename = String.Format("{0}.Jpeg", Guid.NewGuid());

            //Making the screenshot and saving it to a variable so i can send it with a mailmessage
             var screengrab = new System.Drawing.Bitmap(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height);
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(screengrab);
            // Copies only the primary screen, starting from its top-left corner at 0,0.
            graphics.CopyFromScreen(0, 0, 0, 0, screengrab.Size);
            // the temp file folder
            var folder = System.IO.Path.GetTempPath();

            // GetTempPath returns a path ending in a backslash, so plain concatenation gives a
            // full file path.
            screengrab.Save(folder + filename, ImageFormat.Jpeg);
            graphics.Dispose();
            screengrab.Dispose();

            // this is so i could access the open screenshot window with now the things i save from the first window
            LastScreenshot.filename = filename;
            LastScreenshot.folder = folder;
            main1.Show();
            //Pull the screenshot part up again
            WrappanelScreenshot.Visibility = Visibility.Visible;
        }

        private async void Button_Click_2(object sender, RoutedEventArgs e)
        {
            //This is for getting the domain name and username
            var DomainName = IPGlobalProperties.GetIPGlobalProperties().DomainName;
            var UserName = WindowsIdentity.GetCurrent().Name;
            // DomainName is empty on a machine outside a domain, and the subject then carries an
            // empty segment.
            string Domain = DomainName.ToUpper();
            //Making the new message
            MailMessage message = new MailMessage();
            message.To.Add("support@helpdesk.example");
            message.From = new MailAddress("tray@traymailer.example");
            message.Subject = "IXRONIA TRAY | " + Domain + " | " + UserName;
            // The attachment is read from the temp file saved by the capture handler.
            message.Attachments.Add(new Attachment(LastScreenshot.folder + LastScreenshot.filename));
            // The body is sent as HTML and the user's text is inserted as typed.
            string messagebody = "Domein Naam: " + Domain + "<br />Gebruikers Naam: " + UserName + "<br />Toevoeging van de klant: " + klantbeschrijving.Text;
            message.Body = messagebody;
            message.IsBodyHtml = true;
            //this is the mailserver
            SmtpClient client = new SmtpClient();
            client.EnableSsl = true;
            // The mail is sent without blocking the UI thread. If sending fails, the user is told
            // and the screenshot panel stays on screen, so the text can be sent again.
            try
            {
                await client.SendMailAsync(message);
            }
            catch (SmtpException ex)
            {
                MessageBox.Show("Versturen mislukt: " + ex.Message);
                return;
            }
            finally
            {
                // Releases the temp file that the attachment holds open.
                message.Dispose();
                client.Dispose();
            }

            //Put the old screen up again
            WrappanelScreenshot.Visibility = Visibility.Hidden;
            WrappanelMain.Visibility = Visibility.Visible;
        }

        //this is the close button so it will just hide the window
        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            main1.Hide();
        }
        private void Open(System.Object sender, System.EventArgs e)
        {
            main1.Show();
        }
        private void Sluiten(System.Object sender, System.EventArgs e)
        {
            this.Close();
        }
        private void notifyIcon_Click(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            main1.Show();
        }

        private void Button_Click_5(object sender, RoutedEventArgs e)
        {
            wrappanelcallback.Visibility = Visibility.Visible;
            WrappanelMain.Visibility = Visibility.Hidden;
        }

        private void wrappanelbutton1_Click(object sender, RoutedEventArgs e)
        {
            main1.Visibility = Visibility.Visible;
            WrappanelMain.Visibility = Visibility.Visible;
            wrappanelcallback.Visibility = Visibility.Hidden;
        }

        private async void wrappanelbutton2_Click_2(object sender, RoutedEventArgs e)
        {
            // Panels are reset before the mail is sent, so the main panel shows even if sending
            // fails.
            main1.Visibility = Visibility.Visible;
            WrappanelMain.Visibility = Visibility.Visible;
            wrappanelcallback.Visibility = Visibility.Hidden;
            DatePicker.SelectedDateProperty.ToString();
            var DomainName = IPGlobalProperties.GetIPGlobalProperties().DomainName;
            var UserName = WindowsIdentity.GetCurrent().Name;
            string Domain = DomainName.ToUpper();

            
            // Date and time are sent as the pickers display them, in the current culture's format.
            // The date is empty when no date was picked.
            string datum = dp.Text;
            string time = tp.Text;

            //Making the new message
            MailMessage message = new MailMessage();
            message.To.Add("support@helpdesk.example");
            message.From = new MailAddress("tray@traymailer.example");
            message.Subject = "IXRONIA TRAY | TerugbelVerzoek | " + datum + " - " + time;
            string messagebody = "Domein Naam: " + Domain + "<br />Gebruikers Naam: " + UserName + "<br />Gekozen moment: " + datum + " - " + time;
            message.Body = messagebody;
            message.IsBodyHtml = true;
            //this is the mailserver
            SmtpClient client = new SmtpClient();
            client.EnableSsl = true;
            // Sent without blocking the UI thread; a failure is shown to the user.
            try
            {
                await client.SendMailAsync(message);
            }
            catch (SmtpException ex)
            {
                MessageBox.Show("Verzenden mislukt: " + ex.Message);
            }


        }

        private async void Button_Click_6(object sender, RoutedEventArgs e)
        {
            // %programdata% is expanded to the machine's shared program data folder.
            var QsLocation = System.Environment.ExpandEnvironmentVariables(@"%programdata%\ITUM\IXRONIA Helpdesk\" + "TeamViewerQS.exe");
            Process TeamViewerQsProcess = new Process();
            TeamViewerQsProcess.StartInfo.FileName = QsLocation;
            TeamViewerQsProcess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            TeamViewerQsProcess.Start();
            // Waits off the UI thread for the remote-support program to exit, so the window and
            // tray icon stay responsive, and hides the window only after that.
            await Task.Run(() => TeamViewerQsProcess.WaitForExit());
            this.Hide();
            }


        }

}
