/*
 * Runs caller-supplied work on a BackgroundWorker while showing a progress bar, a message line, a
 * comment and a cancel button. Handlers attach through DoWork before the dialog is shown. The work
 * starts only once the dialog appears, and receives the constructor's argument. Progress reports
 * update the bar and message. On completion, the dialog sets Result or Error and its DialogResult,
 * which closes a modal dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SportsDriveRecorder.Dialogs
{
    /// <summary>
    /// 処理をバックグラウンドで実行し、進捗を表示するダイアログ
    /// </summary>
    public class TaskProgressDialog : SportsDriveRecorder.Controls.CustomDialog
    {
        #region Private member

        /// <summary>
        /// Held from construction until OnShown passes it to the worker as e.Argument.
        /// </summary>
        private object argument;

        #endregion

        #region Public Proterties

        /// <summary>コメント</summary>
        public string Comment
        {
            get { return this.lblComment.Text; }
            set { this.lblComment.Text = value; }
        }

        /// <summary>処理結果（キャンセル時は null）</summary>
        public object Result { get; private set; }

        /// <summary>処理中に発生した例外</summary>
        public Exception Error { get; private set; }

        #endregion

        #region Public event

        /// <summary>バックグラウンドで実行する処理（sender は BackgroundWorker）</summary>
        public event DoWorkEventHandler DoWork
        {
            // Forwards to the worker, so handlers run on its thread and report progress through
            // the sender rather than touching controls.
            add { this.bw.DoWork += value; }
            remove { this.bw.DoWork -= value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="title">タイトル</param>
        /// <param name="argument">処理に渡す引数（e.Argument）</param>
        public TaskProgressDialog(string title, object argument)
        {
            InitializeComponent();
            this.Title = title;
            this.argument = argument;
        }

        #endregion

        #region Event receiver

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Starting here means the window exists before the progress and completion handlers
            // update or close it.
            this.bw.RunWorkerAsync(this.argument);
        }

        /// <summary>
        /// 進捗の表示更新
        /// </summary>
        private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressPercentage must lie within the bar's range, 0 to 100 by default, or the
            // assignment throws. A UserState that is not a string blanks the message.
            this.pgbProgress.Value = e.ProgressPercentage;
            this.lblMessage.Text = e.UserState as string;
        }

        /// <summary>
        /// 処理終了（エラーは Abort、キャンセルは Cancel、それ以外は OK で閉じる）
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Error is checked first. e.Result is read only on success, because reading it throws
            // when the work failed or was cancelled.
            if (e.Error != null)
            {
                this.Error = e.Error;
                this.DialogResult = DialogResult.Abort;
            }
            else if (e.Cancelled)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                this.Result = e.Result;
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// キャンセルボタンのクリック処理
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // This only requests cancellation. The work must check CancellationPending and set
            // e.Cancel to produce the Cancel result.
            this.bw.CancelAsync();
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.bw = new System.ComponentModel.BackgroundWorker();
            this.lblMessage = new System.Windows.Forms.Label();
            this.pgbProgress = new System.Windows.Forms.ProgressBar();
            this.lblComment = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblMessage);
            this.pnlMain.Controls.Add(this.pgbProgress);
            this.pnlMain.Controls.Add(this.lblComment);
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Size = new System.Drawing.Size(384, 124);
            // 
            // bw
            // 
            this.bw.WorkerReportsProgress = true;
            this.bw.WorkerSupportsCancellation = true;
            this.bw.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bw_ProgressChanged);
            this.bw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bw_RunWorkerCompleted);
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(360, 15);
            this.lblMessage.TabIndex = 0;
            // 
            // pgbProgress
            // 
            this.pgbProgress.Location = new System.Drawing.Point(12, 33);
            this.pgbProgress.Name = "pgbProgress";
            this.pgbProgress.Size = new System.Drawing.Size(360, 23);
            this.pgbProgress.TabIndex = 1;
            // 
            // lblComment
            // 
            this.lblComment.Location = new System.Drawing.Point(12, 62);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(360, 15);
            this.lblComment.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(297, 89);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // TaskProgressDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BtnPopupVisible = false;
            this.ClientSize = new System.Drawing.Size(384, 150);
            this.ControlBox = false;
            this.Name = "TaskProgressDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Controls.SetChildIndex(this.pnlMain, 0);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.BackgroundWorker bw;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.ProgressBar pgbProgress;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.Button btnCancel;

        #endregion
    }
}
