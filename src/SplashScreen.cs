/*
 * Shows a borderless start-up window with an image and three labels that the caller fills through
 * the public Label fields. Once the window is shown, it closes after three seconds if AutoClose is
 * true. It also closes at any time on a click on the form, the image or any label. The timer and
 * all the click handlers share SplashScreen_Close.
 */
using System;
using System.Windows.Forms;

namespace Veldato
{
    public partial class SplashScreen : Form
    {
        private System.ComponentModel.IContainer components;
        private PictureBox pictureBox1;
        private Timer closeTimer;
        public Label Label1;
        public Label Label2;
        public Label Label3;
        private bool autoClose = true;

        public SplashScreen()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// When true the screen closes by itself after a few seconds, else on a click
        /// </summary>
        public bool AutoClose
        {
            get { return autoClose; }
            set { autoClose = value; }
        }

        private void SplashScreen_Shown(object sender, EventArgs e)
        {
            if (this.AutoClose)
            {
                // AutoClose is read only here, when the form is first shown, so it has to be set
                // before Show; changing it later does not start or stop the timer.
                this.closeTimer.Start();
            }
        }

        private void SplashScreen_Close(object sender, EventArgs e)
        {
            // The timer is stopped first so that a Tick arriving after a click cannot call Close a
            // second time.
            this.closeTimer.Stop();
            this.Close();
        }

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.closeTimer = new System.Windows.Forms.Timer(this.components);
            this.Label1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Properties.Resources.veldato_icon;
            this.pictureBox1.Location = new System.Drawing.Point(20, 20);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(64, 64);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.Click += new System.EventHandler(this.SplashScreen_Close);
            // 
            // closeTimer
            // 
            this.closeTimer.Interval = 3000;
            this.closeTimer.Tick += new System.EventHandler(this.SplashScreen_Close);
            // 
            // Label1
            // 
            this.Label1.Location = new System.Drawing.Point(100, 25);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(280, 20);
            this.Label1.Click += new System.EventHandler(this.SplashScreen_Close);
            // 
            // Label2
            // 
            this.Label2.Location = new System.Drawing.Point(100, 50);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(280, 20);
            this.Label2.Click += new System.EventHandler(this.SplashScreen_Close);
            // 
            // Label3
            // 
            this.Label3.Location = new System.Drawing.Point(100, 75);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(280, 20);
            this.Label3.Click += new System.EventHandler(this.SplashScreen_Close);
            // 
            // SplashScreen
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 110);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Label3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Veldato";
            this.Click += new System.EventHandler(this.SplashScreen_Close);
            this.Shown += new System.EventHandler(this.SplashScreen_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
