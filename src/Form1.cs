/*
 * Shows a small installer window that first tries to start an already installed kliker.exe and
 * closes itself if that works. Otherwise the button creates C:\kliker, downloads a zip into it,
 * extracts it and starts the executable from the extracted folder. If any step throws, it tries
 * once more to start the executable, and only if that also fails does it show the first
 * exception's message.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace klikerinstaller
{
    [DesignerGenerated()]
    public class Form1 : Form
    {
        public Form1()
        {
            Load += Form1_Load;
            InitializeComponent();
        }
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private IContainer components;
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            Button1 = new Button();
            PictureBox1 = new PictureBox();
            Label1 = new Label();
            ((ISupportInitialize)PictureBox1).BeginInit();
            SuspendLayout();
            // 
            // Button1
            // 
            Button1.Location = new Point(34, 189);
            Button1.Name = "Button1";
            Button1.Size = new Size(127, 32);
            Button1.TabIndex = 0;
            Button1.Text = "Zainstaluj";
            Button1.UseVisualStyleBackColor = true;
            // 
            // PictureBox1
            // 
            PictureBox1.Image = (Image)resources.GetObject("PictureBox1.Image");
            PictureBox1.Location = new Point(34, 65);
            PictureBox1.Name = "PictureBox1";
            PictureBox1.Size = new Size(127, 118);
            PictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            PictureBox1.TabIndex = 1;
            PictureBox1.TabStop = false;
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Font = new Font("SimSun", 18f, FontStyle.Regular, GraphicsUnit.Point);
            Label1.Location = new Point(27, 24);
            Label1.Name = "Label1";
            Label1.Size = new Size(154, 24);
            Label1.TabIndex = 2;
            Label1.Text = "Cooke Kliker";
            // 
            // Form1
            // 
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Aqua;
            ClientSize = new Size(193, 233);
            Controls.Add(Label1);
            Controls.Add(PictureBox1);
            Controls.Add(Button1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "Form1";
            Text = "Cooke Kliker Installer";
            ((ISupportInitialize)PictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private Button _Button1;

        internal virtual Button Button1
        {
            get
            {
                return _Button1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Moving the Click handler from the old button to the new one means the assignment
                // in InitializeComponent is what wires up Button1_Click.
                EventHandler eventHandler = Button1_Click;
                if (_Button1 != null)
                {
                    _Button1.Click -= eventHandler;
                }

                _Button1 = value;
                if (_Button1 != null)
                {
                    _Button1.Click += eventHandler;
                }
            }
        }

        private PictureBox _PictureBox1;

        internal virtual PictureBox PictureBox1
        {
            get
            {
                return _PictureBox1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _PictureBox1 = value;
            }
        }

        private Label _Label1;

        internal virtual Label Label1
        {
            get
            {
                return _Label1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label1 = value;
            }
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            try
            {
                if (!System.IO.Directory.Exists(@"C:\kliker"))
                    System.IO.Directory.CreateDirectory(@"C:\kliker");
                // The arguments are an empty user name and password, no progress dialog, a 100000
                // ms connection timeout, and overwrite of an existing zip.
                My.MyProject.Computer.Network.DownloadFile(@"https://downloads.example/kliker.zip", @"C:\kliker\kliker.zip", "", "", false, 100000, true);
                // This overload throws if an extracted file already exists, so a repeat install
                // ends up in the catch, which then starts the existing executable.
                System.IO.Compression.ZipFile.ExtractToDirectory(@"C:\kliker\kliker.zip", @"C:\kliker");
                Process.Start(@"C:\kliker\kliker nowa era 2\kliker.exe");
            }
            catch (Exception ex) {
                try { 
                Process.Start(@"C:\kliker\kliker nowa era 2\kliker.exe");
            }
                catch (Exception)
                {
                    // This shows ex from the outer catch, not the failure of the retry.
                    Interaction.MsgBox("Połącz z Internetem" + Constants.vbCrLf + ex.Message, MsgBoxStyle.Critical, "kliker");
                }
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                // If the executable is missing, the empty catch keeps the form open so the user
                // can install.
                Process.Start(@"C:\kliker\kliker nowa era 2\kliker.exe");
                Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
