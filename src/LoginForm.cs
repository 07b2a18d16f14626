/*
 * Runs the sign-in window of the VPN client: it checks the inputs and network, sends the
 * credentials through LoginRequest, then downloads the server list into the shared config before
 * opening the main window. A login click or Enter in the password box goes through
 * handleLoginAsync, and on success it continues to LoadServersAsync. The LetMePass flag links that
 * flow to closing: once a main window has been opened it is true, and otherwise closing this form
 * ends the whole process. The controls are disabled while a request is awaited and re-enabled
 * afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Windows.Forms;
using Obralix.Mode;
using Obralix.Tool;
using Obralix.Api;
using Obralix.Handler;
using Obralix.Api.Request;
using Obralix.Api.Result;
using Newtonsoft.Json.Linq;
using System.Linq;

namespace Obralix.Forms
{
    public class LoginForm : BaseForm
    {
        /// <summary>
        /// Wraps the persisted user setting; every assignment saves the settings store at once, so
        /// a remembered name survives a crash before normal shutdown.
        /// </summary>
        private static string savedUsername
        {
            get
            {
                return Properties.Settings.Default.savedUsername;
            }
            set
            {
                Properties.Settings.Default.savedUsername = value;
                Properties.Settings.Default.Save();
            }
        }
        // Private members
        private Config _modifiedConfiguration;
        /// <summary>
        /// Set to true just before the main window is shown and this form closes;
        /// LoginForm_FormClosed reads it to tell a hand-off apart from the user quitting, which
        /// terminates the app.
        /// </summary>
        public bool LetMePass = false;

        // Initializations
        public LoginForm(){
            this.Font = SystemFonts.MessageBoxFont;
            InitializeComponent();
            this.PerformLayout();

            UpdateTexts();

            // Keeps _modifiedConfiguration in step with the controller whenever the configuration
            // changes after construction.
            controller.ConfigChanged += controller_ConfigChanged;
            UpdateUrl();
        }

        private void UpdateUrl()
        {
        
            try
            {
                // Asks UpdateChecker for the panel address; the catch and finally blocks make the
                // same call, and finally also runs after the catch's return.
                var updateChecker = new UpdateChecker();
                updateChecker.GetPanelUrl();
            }
            catch (Exception ex)
            {
                Logging.LogUsefulException(ex);
                var updateChecker = new UpdateChecker();
                updateChecker.GetPanelUrl();
                return;
            }
            finally
            {
                var updateChecker = new UpdateChecker();
                updateChecker.GetPanelUrl();
            }
          
        }

        private void UpdateTexts()
        {
            forgotPasswordLnk.Text = I18N.GetString("Forgot Password");
            LoginButton.Text = I18N.GetString("Login");
            RememberMeCheckBox.Text = I18N.GetString("Remember me");
            this.Text = "Obralix VPN 1.3.5";
        }

        // Events
        void controller_ConfigChanged(object sender, EventArgs e)
        {
            LoadCurrentConfiguration();
        }

        private void LoadCurrentConfiguration()
        {
         
            _modifiedConfiguration = controller.GetCurrentConfiguration();
        }

        /// <summary>
        /// Restores the remembered account name into the box and enlarges the panel from its
        /// designer size of 289x307 to 340x360.
        /// </summary>
        private void LoginForm_Load(object sender, EventArgs e)
        {
            this.ToggleDisconnect();
            AccountTextBox.Text = savedUsername;
            mainPanel.Size = new Size(340, 360);
        }

        /// <summary>
        /// Disables both inputs and the button so a second login cannot start while a request is
        /// awaited; load_end undoes it.
        /// </summary>
        void load_start()
        {
            AccountTextBox.Enabled = false;
            PasswordTextBox.Enabled = false;
            LoginButton.Enabled = false;
        }
        void load_end()
        {
            AccountTextBox.Enabled = true;
            PasswordTextBox.Enabled = true;
            LoginButton.Enabled = true;
        }

        private async void LoginButton_ClickAsync(object sender, EventArgs e)
        {
            await handleLoginAsync();
        }

        /// <summary>
        /// Guards, then logs in: empty fields or no network stop before any request is sent, and
        /// any exception from the request or response parsing lands in the catch, which shows a
        /// network error and re-enables the controls.
        /// </summary>
        private async Task handleLoginAsync()
        {
            if (!CheckInputValidity())
            {
                return;
            }

            if (!InternetAvailability.IsInternetAvailable())
            {
                MessageBox.Show("No Internet access detected, Check your network and try again!", "Obralix", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return;
            }

            try
            {
                
                load_start();
                var loginres = new JObject();
                var username = AccountTextBox.Text;
                var password = PasswordTextBox.Text;
                // The name is saved before the request, so it is remembered even when the login
                // then fails.
                if (RememberMeCheckBox.Checked == true)
                {
                    savedUsername = username;
                }
               
                if (username.IsDigitsOnly())
                {
                    username = username + "@phone.com";

                }

                var loginRequest = new LoginRequest("", "application/json", "POST");
                loginres = await loginRequest.Login(username, password);

                // The server's ret field selects the outcome: any positive value welcomes the user
                // by data.fullname and loads servers, -1 shows msg and opens frmDevices with the
                // data payload, and anything else (0, -2, ...) shows msg as an error and refocuses
                // the account box.
                var retstatus = (int)loginres["ret"];
                if (retstatus > 0)
                {
                    MessageBox.Show("Hi " + loginres["data"]["fullname"] + ", Welcome to OBRALIX VPN", "Obralix", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    await this.LoadServersAsync();
                    load_end();
                }
                else if (retstatus == -1)
                {
                    MessageBox.Show(loginres["msg"].ToString().FirstCharToUpper(), "Obralix", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    load_end();
                    frmDevices frmdev = new frmDevices(loginres["data"]);
                    frmdev.Show();
                }
                else
                {
                    MessageBox.Show(loginres["msg"].ToString().FirstCharToUpper() + "\n Please Try Again", "Obralix", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    
                    load_end();
                    AccountTextBox.Focus();
                }

            }

            catch (Exception ex)
            {
                // A failed request triggers another panel address lookup before the error is
                // shown, so a later retry can use a refreshed address.
                UpdateUrl();
                MessageBox.Show("NetworkError, Please check your network and try again ", "Obralix", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);

                Logging.Info(ex.Message);
                Logging.Error(ex);
                load_end();

            }
        }

        /// <summary>
        /// Collects one line per empty field and shows them together; with both fields empty the
        /// user sees the password line then the account line, and the method returns false.
        /// </summary>
        private bool CheckInputValidity()
        {
            var i18nStrings = "";
            if (string.IsNullOrEmpty(PasswordTextBox.Text))
            {
                i18nStrings += "- Password should not be empty\n";
            }

            if (string.IsNullOrEmpty(AccountTextBox.Text))
            {
                i18nStrings += "- Phone/Email should not be empty\n";
            }

            if (string.IsNullOrEmpty(i18nStrings))
            {
                return true;
            }

            MessageBox.Show(i18nStrings, "Obralix VPN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        private void forgotPasswordLnk_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void AccountTextBox_TextChanged(object sender, EventArgs e)
        {
            // Strips leading and trailing spaces as the user types, so the saved name and the
            // login name carry no stray whitespace.
            AccountTextBox.Text = AccountTextBox.Text.Trim();
        }

        private void tableLayoutPanel4_Paint(object sender, PaintEventArgs e)
        {

        }

       
        /// <summary>
        /// Fetches the server list after a successful login and hands off to the main window,
        /// falling back on servers already saved in the config if the fetch fails.
        /// </summary>
        private async Task LoadServersAsync()
        {
          
            if (!InternetAvailability.IsInternetAvailable())
            {
                MessageBox.Show("No Internet access detected, Check your network and try again!", "Obralix", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return;
            }

            load_start();
            try
            {

                var loginserversres = new V2rayNodesResult();
                
                var loginRequest = new LoginRequest("", "application/json", "POST");

                loginserversres = await loginRequest.GetV2rayServers();
                // Only a positive ret with at least one link replaces the stored servers;
                // otherwise the existing list is left untouched.
                if (loginserversres.ret > 0 && loginserversres.links.Count() > 0)
                {
                    // Order matters: the old servers are cleared, the new batch added, the config
                    // saved to disk, and only then is the first server selected.
                    config.RemoveAllServers(ref config);
                    ConfigHandler.AddBatchServers(ref config, loginserversres.data, "");
                    ConfigHandler.SaveConfig(ref config, true);
                    config.SelectServerIndex(0);
                    load_end();
                    // Must be set before Close so that LoginForm_FormClosed does not treat this
                    // close as the user quitting.
                    LetMePass = true;
                    ToggleDisconnect();
                    
                    GetMainFormInstance().Show();
                    Close();
                    

                }
                else
                {
                    MessageBox.Show(loginserversres.error_code + ":" + loginserversres.msg + "\n Please Try Again", "Obralix", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
             
                    // Returning here still runs the finally block, which may open the main window
                    // from saved servers.
                    return;
                }
              
            }

            catch (Exception ex)
            {
                // Logs the failure and re-enables the inputs; the finally block then decides
                // whether saved servers allow the hand-off.
                Logging.LogUsefulException(ex);
                load_end();
            }
            finally
            {
                // Unless the try has already opened the main window, the saved servers open it.
                if (LetMePass == false && config.File_Exist() == true && config.vmess.Count() > 0)
                {

                    LetMePass = true;
                    ToggleDisconnect();
                    GetMainFormInstance().Show();
                    Close();
                }
                else if (LetMePass == false)
                {
                    // Reached when neither the fresh fetch nor a saved config produced a main
                    // window; the form stays open so the user can try again.
                    MessageBox.Show("\n Problem contacting servers \n try more if it doesn't work \n close and re-open", "Obralix", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                  
                }
            
            }

            
        }

        private void LoginForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            LoginInstanceClosed();
            
            // Only a close that did not hand off to the main window ends the application.
            if (LetMePass == false)
            {
                

                // A config file with at most one vmess entry is removed before exiting, so a
                // larger saved server list is kept for the next start.
                if (controller.GetCurrentConfiguration().File_Exist() == true && controller.GetCurrentConfiguration().vmess.Count() <= 1)
                {
                    controller.GetCurrentConfiguration().DeleteConfigurationFile();

                }
                Application.ExitThread();
                Process.GetCurrentProcess().Kill();
                Application.Exit();
            }
        }

        /// <summary>
        /// Pressing Enter in the password box runs the same login path as the button.
        /// </summary>
        private async void PasswordTextBox_KeyUpAsync(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                await handleLoginAsync();

            }
        }

        /// <summary>
        /// Disposes the form held by the base class's login_instance.
        /// </summary>
        public static void Destroy()
        {
            login_instance.Dispose();
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

            Process.Start(ApiUrl.SERVER_ADD + linkLabel2.Tag.ToString());
        }

        private void forgotPasswordLnk_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(ApiUrl.SERVER_ADD + forgotPasswordLnk.Tag.ToString());
        }

        private void MyCancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void LoginForm_Shown(object sender, EventArgs e)
        {

        }

        private void PasswordTextBox_TextChanged(object sender, EventArgs e)
        {

        }

        private void forgotPasswordLnk_LinkClicked_2(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the reset page by appending the link's Tag ("/password/reset") to the panel
            // address that UpdateUrl looks up.
            Process.Start(BASEAPI.PANEL_URL + forgotPasswordLnk.Tag.ToString());
        }

        private void linkLabel2_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the registration page the same way, appending the Tag "/auth/register" to the
            // panel address.
            Process.Start(BASEAPI.PANEL_URL + linkLabel2.Tag.ToString());
        }

        // Designer
        private IContainer components = null;
        private Panel mainPanel;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel5;
        private TableLayoutPanel tableLayoutPanel6;
        private TableLayoutPanel tableLayoutPanel9;
        private TextBox PasswordTextBox;
        private Label label6;
        private TableLayoutPanel tableLayoutPanel7;
        private Label label1;
        private TextBox AccountTextBox;
        private Button LoginButton;
        private TableLayoutPanel tableLayoutPanel1;
        private LinkLabel linkLabel2;
        private LinkLabel forgotPasswordLnk;
        private TableLayoutPanel tableLayoutPanel3;
        private CheckBox RememberMeCheckBox;
        private Label label3;
        private PictureBox pictureBox1;

        /// <summary>
        /// Disposes the designer components container, if one was created, before the base form's
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the nested table layouts and controls; the link Tags set here are the paths the
        /// link handlers append, and the login button, the Enter key, load and close are wired to
        /// this class's handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LoginForm));
            this.mainPanel = new Panel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.tableLayoutPanel5 = new TableLayoutPanel();
            this.tableLayoutPanel6 = new TableLayoutPanel();
            this.tableLayoutPanel9 = new TableLayoutPanel();
            this.PasswordTextBox = new TextBox();
            this.label6 = new Label();
            this.tableLayoutPanel7 = new TableLayoutPanel();
            this.label1 = new Label();
            this.AccountTextBox = new TextBox();
            this.LoginButton = new Button();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.linkLabel2 = new LinkLabel();
            this.forgotPasswordLnk = new LinkLabel();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.RememberMeCheckBox = new CheckBox();
            this.label3 = new Label();
            this.pictureBox1 = new PictureBox();
            this.mainPanel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.tableLayoutPanel2);
            this.mainPanel.Dock = DockStyle.Fill;
            this.mainPanel.Location = new Point(0, 0);
            this.mainPanel.Margin = new Padding(0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Padding = new Padding(10, 11, 10, 11);
            this.mainPanel.Size = new Size(289, 307);
            this.mainPanel.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel5, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.pictureBox1, 0, 1);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(10, 11);
            this.tableLayoutPanel2.Margin = new Padding(3, 0, 3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 7.714561F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 24.10801F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 68.17744F));
            this.tableLayoutPanel2.Size = new Size(269, 285);
            this.tableLayoutPanel2.TabIndex = 13;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 2F));
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 98F));
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel6, 1, 0);
            this.tableLayoutPanel5.Dock = DockStyle.Fill;
            this.tableLayoutPanel5.Location = new Point(3, 92);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new Size(263, 190);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel9, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel7, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.LoginButton, 0, 4);
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel1, 0, 5);
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel3, 0, 3);
            this.tableLayoutPanel6.Dock = DockStyle.Fill;
            this.tableLayoutPanel6.Location = new Point(8, 3);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 6;
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 10F));
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 15F));
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 15F));
            this.tableLayoutPanel6.Size = new Size(252, 184);
            this.tableLayoutPanel6.TabIndex = 0;
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.ColumnCount = 2;
            this.tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33F));
            this.tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 67F));
            this.tableLayoutPanel9.Controls.Add(this.PasswordTextBox, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.label6, 0, 0);
            this.tableLayoutPanel9.Dock = DockStyle.Fill;
            this.tableLayoutPanel9.Location = new Point(3, 57);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 1;
            this.tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel9.Size = new Size(246, 30);
            this.tableLayoutPanel9.TabIndex = 2;
            // 
            // PasswordTextBox
            // 
            this.PasswordTextBox.Dock = DockStyle.Fill;
            this.PasswordTextBox.Font = new Font("Cambria", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.PasswordTextBox.ForeColor = Color.FromArgb(28, 57, 76);
            this.PasswordTextBox.Location = new Point(84, 3);
            this.PasswordTextBox.MaxLength = 512;
            this.PasswordTextBox.Name = "PasswordTextBox";
            this.PasswordTextBox.PasswordChar = '*';
            this.PasswordTextBox.Size = new Size(159, 23);
            this.PasswordTextBox.TabIndex = 2;
            this.PasswordTextBox.WordWrap = false;
            this.PasswordTextBox.TextChanged += new EventHandler(this.PasswordTextBox_TextChanged);
            this.PasswordTextBox.KeyUp += new KeyEventHandler(this.PasswordTextBox_KeyUpAsync);
            // 
            // label6
            // 
            this.label6.Dock = DockStyle.Fill;
            this.label6.Font = new Font("Cambria", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = Color.FromArgb(28, 57, 76);
            this.label6.Location = new Point(3, 0);
            this.label6.Name = "label6";
            this.label6.Size = new Size(75, 30);
            this.label6.TabIndex = 20;
            this.label6.Text = "Password";
            this.label6.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 2;
            this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.85575F));
            this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 66.14426F));
            this.tableLayoutPanel7.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.AccountTextBox, 1, 0);
            this.tableLayoutPanel7.Dock = DockStyle.Fill;
            this.tableLayoutPanel7.Location = new Point(3, 3);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel7.Size = new Size(246, 30);
            this.tableLayoutPanel7.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Cursor = Cursors.Arrow;
            this.label1.Dock = DockStyle.Fill;
            this.label1.Font = new Font("Cambria", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.FromArgb(28, 57, 76);
            this.label1.Location = new Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(77, 30);
            this.label1.TabIndex = 21;
            this.label1.Text = "Phone/Email";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // AccountTextBox
            // 
            this.AccountTextBox.Dock = DockStyle.Fill;
            this.AccountTextBox.Font = new Font("Cambria", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.AccountTextBox.Location = new Point(86, 3);
            this.AccountTextBox.Name = "AccountTextBox";
            this.AccountTextBox.Size = new Size(157, 23);
            this.AccountTextBox.TabIndex = 1;
            this.AccountTextBox.TextChanged += new EventHandler(this.AccountTextBox_TextChanged);
            // 
            // LoginButton
            // 
            this.LoginButton.DialogResult = DialogResult.OK;
            this.LoginButton.Dock = DockStyle.Fill;
            this.LoginButton.Font = new Font("Cambria", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.LoginButton.Location = new Point(3, 129);
            this.LoginButton.Margin = new Padding(3, 3, 3, 0);
            this.LoginButton.Name = "LoginButton";
            this.LoginButton.Size = new Size(246, 24);
            this.LoginButton.TabIndex = 3;
            this.LoginButton.Text = "Login";
            this.LoginButton.UseVisualStyleBackColor = true;
            this.LoginButton.Click += new EventHandler(this.LoginButton_ClickAsync);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.linkLabel2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.forgotPasswordLnk, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(3, 156);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new Size(246, 25);
            this.tableLayoutPanel1.TabIndex = 8;
            // 
            // linkLabel2
            // 
            this.linkLabel2.ActiveLinkColor = Color.DarkRed;
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Dock = DockStyle.Fill;
            this.linkLabel2.Font = new Font("Cambria", 9F);
            this.linkLabel2.Location = new Point(126, 7);
            this.linkLabel2.Margin = new Padding(3, 7, 3, 0);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new Size(117, 18);
            this.linkLabel2.TabIndex = 8;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Tag = "/auth/register";
            this.linkLabel2.Text = "Register";
            this.linkLabel2.TextAlign = ContentAlignment.TopRight;
            this.linkLabel2.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked_1);
            // 
            // forgotPasswordLnk
            // 
            this.forgotPasswordLnk.ActiveLinkColor = Color.DarkRed;
            this.forgotPasswordLnk.BackColor = Color.Transparent;
            this.forgotPasswordLnk.Dock = DockStyle.Fill;
            this.forgotPasswordLnk.Font = new Font("Cambria", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.forgotPasswordLnk.Location = new Point(3, 7);
            this.forgotPasswordLnk.Margin = new Padding(3, 7, 3, 0);
            this.forgotPasswordLnk.Name = "forgotPasswordLnk";
            this.forgotPasswordLnk.Size = new Size(117, 18);
            this.forgotPasswordLnk.TabIndex = 7;
            this.forgotPasswordLnk.TabStop = true;
            this.forgotPasswordLnk.Tag = "/password/reset";
            this.forgotPasswordLnk.Text = "I Forgot Password";
            this.forgotPasswordLnk.LinkClicked += new LinkLabelLinkClickedEventHandler(this.forgotPasswordLnk_LinkClicked_2);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 57.19064F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 42.80936F));
            this.tableLayoutPanel3.Controls.Add(this.RememberMeCheckBox, 1, 0);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Location = new Point(3, 93);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new Size(246, 30);
            this.tableLayoutPanel3.TabIndex = 9;
            // 
            // RememberMeCheckBox
            // 
            this.RememberMeCheckBox.AutoSize = true;
            this.RememberMeCheckBox.CheckAlign = ContentAlignment.TopLeft;
            this.RememberMeCheckBox.Checked = true;
            this.RememberMeCheckBox.CheckState = CheckState.Checked;
            this.RememberMeCheckBox.Dock = DockStyle.Top;
            this.RememberMeCheckBox.Font = new Font("Cambria", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.RememberMeCheckBox.Location = new Point(143, 3);
            this.RememberMeCheckBox.Name = "RememberMeCheckBox";
            this.RememberMeCheckBox.Size = new Size(100, 18);
            this.RememberMeCheckBox.TabIndex = 5;
            this.RememberMeCheckBox.Text = "Remember Me";
            this.RememberMeCheckBox.TextAlign = ContentAlignment.TopRight;
            this.RememberMeCheckBox.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = DockStyle.Fill;
            this.label3.Font = new Font("Cambria", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = Color.FromArgb(28, 57, 76);
            this.label3.Location = new Point(3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(263, 21);
            this.label3.TabIndex = 2;
            this.label3.Text = "WELCOME";
            this.label3.TextAlign = ContentAlignment.TopCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = ImageLayout.None;
            this.pictureBox1.Dock = DockStyle.Top;
            this.pictureBox1.Image = Properties.Resources.Logo_vpn_Transparent;
            this.pictureBox1.Location = new Point(0, 21);
            this.pictureBox1.Margin = new Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(269, 68);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // LoginForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(289, 307);
            this.Controls.Add(this.mainPanel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = true;
            this.Name = "LoginForm";
            this.Text = "";
            this.FormClosed += new FormClosedEventHandler(this.LoginForm_FormClosed);
            this.Load += new EventHandler(this.LoginForm_Load);
            this.Shown += new EventHandler(this.LoginForm_Shown);
            this.mainPanel.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
