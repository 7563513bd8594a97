/*
 * Base dialog with a title strip docked at the top and a main panel filling the rest. The title
 * strip holds a bold caption label and a popup button on its right. Setting Title writes both the
 * strip label and the window caption, so the two stay equal when set through it.
 */
using System.Windows.Forms;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// タイトル帯と本体パネル（pnlMain）を持つダイアログの基底クラス
    /// </summary>
    public class CustomDialog : Form
    {
        #region Public Proterties

        /// <summary>タイトル（タイトル帯とウィンドウに表示）</summary>
        public string Title
        {
            get { return this.lblTitle.Text; }
            set
            {
                this.lblTitle.Text = value;
                this.Text = value;
            }
        }

        /// <summary>ポップアップボタンの表示有無</summary>
        public bool BtnPopupVisible
        {
            get { return this.btnPopup.Visible; }
            set { this.btnPopup.Visible = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomDialog()
        {
            InitializeComponent();
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnPopup = new System.Windows.Forms.Button();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Controls.Add(this.btnPopup);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(464, 26);
            this.pnlTitle.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnPopup
            // 
            this.btnPopup.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnPopup.Name = "btnPopup";
            this.btnPopup.Size = new System.Drawing.Size(26, 26);
            this.btnPopup.TabStop = false;
            this.btnPopup.Text = "▼";
            // 
            // pnlMain
            // 
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 26);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(464, 310);
            this.pnlMain.TabIndex = 1;
            // 
            // CustomDialog
            // 
            this.ClientSize = new System.Drawing.Size(464, 336);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomDialog";
            this.pnlTitle.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button btnPopup;
        /// <summary>
        /// Protected so derived dialogs can add their own controls to it and resize it in their
        /// designer code, as TaskProgressDialog does.
        /// </summary>
        protected System.Windows.Forms.Panel pnlMain;

        #endregion
    }
}
