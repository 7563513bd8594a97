/*
 * Lets the user pick chapters of a loaded card in a tree grid, name a folder, and copy the chosen
 * files into that folder under PathBackup, with progress and cancel handled by a
 * TaskProgressDialog. CardData and PathBackup must both be set before the form loads, because
 * OnLoad uses them to fill the grid, measure the VREC/PRCT files and read free space. The grid's
 * CheckedChanged event keeps backupFileSize current, and btnOk_Click compares it with
 * freeDriveSize before it starts. DoWork runs on the worker thread and copies each file, keeping
 * its path below the card folder. On cancel or failure it deletes only the files it newly created,
 * and free space and size are refreshed after every run.
 */
using DataLibrary;
using DataLibrary.Util;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Controls;
using SportsDriveRecorder.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SportsDriveRecorder.Dialogs
{
    public class BackupDialog : SportsDriveRecorder.Controls.CustomDialog
    {
        #region Struct

        /// <summary>
        /// Carries the work into DoWork as the worker argument. Being a struct, it is boxed on the
        /// way in and unboxed by the cast there, while FilePathList still refers to the list the
        /// grid returned, so files DoWork appends land in that same list.
        /// </summary>
        private struct BwArgument
        {
            public List<string> FilePathList;
            /// <summary>
            /// PathBackup combined with the folder name; paths below the card folder are mapped
            /// into it by string replacement.
            /// </summary>
            public string DestDirPath;
        }

        #endregion

        #region Private member

        private CardData cardData;
        private string pathBackup;
        /// <summary>
        /// Byte sizes of VREC.DAT and PRCT.DAT, read once in OnLoad and left at 0 when the file is
        /// absent or the card was opened through another file.
        /// </summary>
        private long vrecFileSize;
        private long prctFileSize;
        /// <summary>
        /// Free space at PathBackup in bytes, re-read on load and after every backup attempt.
        /// </summary>
        private long freeDriveSize;
        /// <summary>
        /// Checked chapter size plus the .DAT sizes when any chapter is checked; a value equal to
        /// or above freeDriveSize turns the label red and blocks the backup.
        /// </summary>
        private long backupFileSize;

        #endregion

        #region Public Proterties

        /// <summary>カードデータ</summary>
        public CardData CardData
        {
            // Write-only; OnLoad reads it, so it must be set before the dialog is shown.
            set { this.cardData = value; }
        }

        /// <summary>バックアップ先のパス</summary>
        public string PathBackup
        {
            // UpdateFreeDriveSize reads this during OnLoad, so it too must be set before showing.
            get { return this.pathBackup; }
            set { this.pathBackup = value; }
        }

        /// <summary>フォルダ名</summary>
        public string FolderName
        {
            get { return this.txtFolderName.Text; }
            set { this.txtFolderName.Text = value; }
        }

        /// <summary>再生中のチャプターデータ</summary>
        public ChapterData PlayChapter
        {
            set { dgvBackup.PlayChapter = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BackupDialog()
        {
            InitializeComponent();
        }

        #endregion

        #region Event receiver

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                // The grid is filled first because the count and size calls at the end of this
                // method read from it.
                this.dgvBackup.SetData(this.cardData);

                // These sizes stay 0 when the file is absent, so the backup size then counts only
                // the chapter files. They are looked for in the card's folder under the same rule as
                // DoWork: only when the card was opened as its folder, VREC.DAT or PRCT.DAT.
                FileUtil.GetFileName(this.cardData.OpenSourcePath, out var dirPath, out var fileName);
                bool withDat = string.IsNullOrEmpty(fileName) || fileName.ToUpper() == CommonConst.FILE_NAME_VREC || fileName.ToUpper() == CommonConst.FILE_NAME_PRCT;
                string vrecPath = FileUtil.CombinePath(dirPath, CommonConst.FILE_NAME_VREC);
                if (withDat && System.IO.File.Exists(vrecPath))
                {
                    System.IO.FileInfo finfo = new System.IO.FileInfo(vrecPath);
                    this.vrecFileSize = finfo.Length;
                }

                string prctPath = FileUtil.CombinePath(dirPath, CommonConst.FILE_NAME_PRCT);
                if (withDat && System.IO.File.Exists(prctPath))
                {
                    System.IO.FileInfo finfo = new System.IO.FileInfo(prctPath);
                    this.prctFileSize = finfo.Length;
                }

                // The event column is shown only if at least one trip has terminal type ALP_D;
                // with an empty TripList it stays hidden.
                bool eventVisible = false;
                foreach (var trip in this.cardData.TripList)
                {
                    if (trip.TerminalType == DataLibrary.Db.Types.TerminalType.ALP_D)
                    {
                        eventVisible = true;
                        break;
                    }
                }
                this.dgvBackup.EventVisible = eventVisible;

                // Free space has to be read before UpdateFileSize, which compares against it to
                // pick the label colour.
                UpdateFreeDriveSize();
                UpdateFileSize();
            }
            catch (Exception ex)
            {
                // A failure here is logged and shown as a warning, and the dialog still opens with
                // whatever was set up before the error.
                Loggers loggers = new Loggers();
                loggers.Warn(string.Format("{0} 警告内容:{1}", Loggers.GetMethodName(), ex.Message));
                loggers.Debug(ex);
                MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 実行ボタンのクリック処理
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult result;

            try
            {
                // Checks run in order and stop at the first failure, putting focus on the control
                // to correct: empty name, bad characters or a leading dot, length, no chapter
                // checked, too little space, then an existing folder.
                if (string.IsNullOrEmpty(this.txtFolderName.Text))
                {
                    MessageBox.Show(this, "フォルダ名が入力されていません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtFolderName.Focus();
                    return;
                }

                if (!FileUtil.CheckInvalidFileName(this.txtFolderName.Text) || this.txtFolderName.Text.StartsWith("."))
                {
                    MessageBox.Show(this, "フォルダ名に使用できない文字が含まれています。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtFolderName.Focus();
                    return;
                }

                // This repeats the limit of the text box's MaxLength, in case the text is set
                // through FolderName.
                if (this.txtFolderName.Text.Length > this.txtFolderName.MaxLength)
                {
                    MessageBox.Show(this, "フォルダ名は20文字以内で設定してください。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtFolderName.Focus();
                    return;
                }

                if (this.dgvBackup.GetCheckChapterCount() == 0)
                {
                    MessageBox.Show(this, "チャプタが選択されていません。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.dgvBackup.Focus();
                    return;
                }

                // Equal counts as too large, as in UpdateFileSize, so 500 MB to copy with 500 MB
                // free is refused. Both values come from the last update calls and are not re-read
                // here.
                if (this.backupFileSize >= this.freeDriveSize)
                {
                    MessageBox.Show(this, "バックアップデータの容量がディスクの空き容量を超えています。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.dgvBackup.Focus();
                    return;
                }

                string destDirPath = FileUtil.CombinePath(this.PathBackup, this.txtFolderName.Text);
                if (System.IO.Directory.Exists(destDirPath))
                {
                    // Button2, Cancel, is the default, so pressing Enter does not overwrite.
                    // Overwriting copies over same-named files, and other files already in the
                    // folder stay.
                    result = MessageBox.Show(this, "保存先のフォルダが既に存在します。上書きしますか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (result != DialogResult.OK)
                    {
                        txtFolderName.Focus();
                        return;
                    }
                }

                BwArgument bwArgument = new BwArgument();
                bwArgument.DestDirPath = destDirPath;
                // Only the chapter paths are passed; DoWork appends the .DAT files itself.
                bwArgument.FilePathList = this.dgvBackup.GetPathList();

                using (TaskProgressDialog dlg = new TaskProgressDialog("バックアップ", bwArgument))
                {
                    dlg.DoWork += this.DoWork;
                    dlg.Comment = "";
                    result = dlg.ShowDialog(this);

                    // DoWork sets Result to OK only after a full copy, so Cancel with a null
                    // Result means the run was stopped. Abort shows dlg.Error's message.
                    if (result == DialogResult.Cancel && dlg.Result == null)
                    {
                        MessageBox.Show(this, "バックアップはキャンセルされました。", "情報", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (result == DialogResult.Abort)
                    {
                        MessageBox.Show(this, dlg.Error.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (result == DialogResult.OK)
                    {
                        MessageBox.Show(this, "バックアップが完了しました。", "情報", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                // No DialogResult is set, so the dialog stays open after a run and another backup
                // can be started.
                return;
            }
            catch (Exception ex)
            {
                Loggers loggers = new Loggers();
                loggers.Warn(string.Format("{0} 警告内容:{1}", Loggers.GetMethodName(), ex.Message));
                loggers.Debug(ex);
                MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Free space is re-read after every attempt, whether it succeeded, was cancelled
                // or failed, because copying or cleanup changes it. The size label's colour is
                // then compared against it again.
                UpdateFreeDriveSize();
                UpdateFileSize();
            }
        }

        /// <summary>
        /// バックアップ処理
        /// </summary>
        private void DoWork(object sender, DoWorkEventArgs e)
        {
            // Destinations that do not exist before copying; only these are deleted on cancel or
            // failure, so files that were overwritten are left in place.
            List<string> tempCreateFileList = new List<string>();
            BackgroundWorker bw = sender as BackgroundWorker;
            double n = 0;
            e.Result = null;

            bw.ReportProgress(0, "ファイルをバックアップしています。");

            BwArgument bwArgument = (BwArgument)e.Argument;
            List<string> filePathList = bwArgument.FilePathList;

            // Progress denominator, raised by one for each .DAT file appended. For example, 3
            // chapter files plus both .DAT files gives 5, and after the second copy progress is
            // (int)(2/5*100) = 40.
            double maxCount = bwArgument.FilePathList.Count;
            FileUtil.GetFileName(this.cardData.OpenSourcePath, out var dirPath, out var fileName);
            if (string.IsNullOrEmpty(fileName) || fileName.ToUpper() == CommonConst.FILE_NAME_VREC || fileName.ToUpper() == CommonConst.FILE_NAME_PRCT)
            {
                // vrecファイルの追加
                string vrec_Path = FileUtil.CombinePath(dirPath, CommonConst.FILE_NAME_VREC);
                if (System.IO.File.Exists(vrec_Path))
                {
                    filePathList.Add(vrec_Path);
                    maxCount++;
                }

                // prctファイルの追加
                string prct_Path = FileUtil.CombinePath(dirPath, CommonConst.FILE_NAME_PRCT);
                if (System.IO.File.Exists(prct_Path))
                {
                    filePathList.Add(prct_Path);
                    maxCount++;
                }
            }

            foreach (string srcFilePath in filePathList)
            {
                // Maps source to destination by replacing the card folder path. With dirPath
                // E:\CARD and destination D:\BK\Trip1, E:\CARD\sub\a.dat becomes
                // D:\BK\Trip1\sub\a.dat.
                string dstFilePath = srcFilePath.Replace(dirPath, bwArgument.DestDirPath);
                if (!System.IO.File.Exists(dstFilePath))
                {
                    tempCreateFileList.Add(dstFilePath);
                }
            }

            try
            {
                foreach (string srcFilePath in filePathList)
                {
                    // Cancellation is checked before each file, so a file already being copied
                    // finishes first; returning here still runs the finally cleanup.
                    if (bw.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    string dstFilePath = srcFilePath.Replace(dirPath, bwArgument.DestDirPath);
                    string dstDirPath = System.IO.Path.GetDirectoryName(dstFilePath);
                    if (!System.IO.Directory.Exists(dstDirPath))
                    {
                        // Creates the mapped subfolder, which for the first file also creates the
                        // destination folder itself.
                        System.IO.Directory.CreateDirectory(dstDirPath);
                    }

                    IOUtil.CopyFile(srcFilePath, dstFilePath);

                    bw.ReportProgress((int)(++n / maxCount * 100), "ファイルをバックアップしています。");
                }
            }
            catch
            {
                // Any copy or folder error becomes one generic exception. Setting Cancel first
                // makes the finally block delete the copied files before the exception leaves the
                // method.
                e.Cancel = true;
                throw new Exception("ファイルのコピーに失敗しました。");
            }
            finally
            {
                System.Threading.Thread.Sleep(400);
                // Cleanup errors are swallowed so they cannot replace the pending copy exception
                // or turn a cancel into an error. A cancel requested after the last file was
                // copied still rolls the whole backup back.
                try
                {
                    if (bw.CancellationPending)
                    {
                        e.Cancel = true;
                    }

                    if (e.Cancel)
                    {
                        this.DeleteFiles(tempCreateFileList, bwArgument.DestDirPath);
                    }
                }
                catch { }
            }

            // After a cancel Result stays null, which btnOk_Click reads as a user cancel.
            if (e.Cancel)
            {
                return;
            }

            e.Result = DialogResult.OK;
        }

        /// <summary>
        /// ファイル / フォルダの削除
        /// </summary>
        /// <param name="filePathList"></param>
        /// <param name="topPath"></param>
        private void DeleteFiles(List<string> filePathList, string topPath)
        {
            // Deletes each listed file, then removes topPath with its remaining subfolders only
            // when no file is left anywhere under it, so a destination that still holds other
            // files is kept.
            if (filePathList != null)
            {
                foreach (var filePath in filePathList)
                {
                    IOUtil.DeleteFile(filePath);
                }

                if (!string.IsNullOrEmpty(topPath) && System.IO.Directory.GetFiles(topPath, "*", System.IO.SearchOption.AllDirectories).Length == 0)
                {
                    System.IO.Directory.Delete(topPath, true);
                }
            }
        }

        /// <summary>
        /// キャンセルボタンのクリック処理
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it was shown with ShowDialog.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 全選択ボタンのクリック処理
        /// </summary>
        private void btnCheckOn_Click(object sender, EventArgs e)
        {
            try
            {
                this.dgvBackup.CheckOnAll();
            }
            catch (Exception ex)
            {
                Loggers loggers = new Loggers();
                loggers.Warn(string.Format("{0} 警告内容:{1}", Loggers.GetMethodName(), ex.Message));
                loggers.Debug(ex);
                MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 全非選択ボタンのクリック処理
        /// </summary>
        private void btnCheckOff_Click(object sender, EventArgs e)
        {
            try
            {
                this.dgvBackup.CheckOffAll();
            }
            catch (Exception ex)
            {
                Loggers loggers = new Loggers();
                loggers.Warn(string.Format("{0} 警告内容:{1}", Loggers.GetMethodName(), ex.Message));
                loggers.Debug(ex);
                MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// チェックボックスのチェック状態変更処理
        /// </summary>
        private void dgvBackup_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Recomputed on every check change so the label and backupFileSize, which
                // btnOk_Click tests, stay current.
                UpdateFileSize();
            }
            catch (Exception ex)
            {
                Loggers loggers = new Loggers();
                loggers.Warn(string.Format("{0} 警告内容:{1}", Loggers.GetMethodName(), ex.Message));
                loggers.Debug(ex);
                MessageBox.Show(ex.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion

        #region Private method

        /// <summary>
        /// バックアップ先のハードディスクの空き容量の表示更新
        /// </summary>
        private void UpdateFreeDriveSize()
        {
            // バックアップ先の空き容量
            this.freeDriveSize = IOUtil.GetFreeDriveSpace(this.pathBackup);
            this.lblFreeDriveSize.Text = GetCapacityString(this.freeDriveSize);
        }

        /// <summary>
        /// バックアップするファイルのサイズ表示更新
        /// </summary>
        private void UpdateFileSize()
        {
            long fileSize = this.dgvBackup.GetFileSize();
            // For example, 300 MB of checked chapters plus 1 MB and 2 MB .DAT files gives 303 MB;
            // with no chapter checked the .DAT sizes are left out.
            if (this.dgvBackup.GetCheckChapterCount() > 0)
            {
                // チャプタを選択時は、vrec.dat、prct.datも含める。
                fileSize += this.vrecFileSize + this.prctFileSize;
            }

            this.backupFileSize = fileSize;
            if (this.backupFileSize >= this.freeDriveSize)
            {
                this.lblFileSize.ForeColor = Color.Red;
            }
            else
            {
                this.lblFileSize.ForeColor = SystemColors.ControlText;
            }

            this.lblFileSize.Text = GetCapacityString(this.backupFileSize);
        }

        /// <summary>
        /// ファイルサイズを文字列に変換（MB）
        /// </summary>
        /// <param name="n">ファイルサイズ（バイト）</param>
        /// <returns>ファイルサイズ（MB）</returns>
        private string GetCapacityString(long n)
        {
            // A negative size gives an empty string. Otherwise bytes become MB cut to two
            // decimals, and the format then rounds to one: 1,234,567,890 bytes is 1177.3756 MB,
            // floored to 1177.37 and shown as "1,177.4 MB"; 0 gives "0.0 MB".
            if (n < 0)
            {
                return "";
            }

            // バイトをMBに変換し小数第3位を切り捨て、小数第1位を0埋め表示する
            return string.Format("{0} MB", (Math.Floor(n / 1024.0 / 1024.0 * 100) / 100).ToString("#,##0.0"));
        }

        #endregion

        #region Protected override method

        /// <summary>
        /// Releases the component container with the form before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Places the controls inside the inherited pnlMain, limits the folder name to 20
        /// characters, binds the grid to tblBackup, and hooks the button clicks and the grid's
        /// CheckedChanged to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackupDialog));
            this.btnOk = new System.Windows.Forms.Button();
            this.txtFolderName = new System.Windows.Forms.TextBox();
            this.btnCheckOn = new System.Windows.Forms.Button();
            this.btnCheckOff = new System.Windows.Forms.Button();
            this.lblFreeDriveSize = new System.Windows.Forms.Label();
            this.lblFileSize = new System.Windows.Forms.Label();
            this.lblFolderNameTitle = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblFreeDriveSizeTitle = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblFileSizeTitle = new SportsDriveRecorder.Controls.CustomLabel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlFolderName = new System.Windows.Forms.Panel();
            this.dgvBackup = new SportsDriveRecorder.Controls.TreeDataGridView();
            this.pnlMain.SuspendLayout();
            this.pnlFolderName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBackup)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblFreeDriveSizeTitle);
            this.pnlMain.Controls.Add(this.dgvBackup);
            this.pnlMain.Controls.Add(this.lblFreeDriveSize);
            this.pnlMain.Controls.Add(this.lblFileSize);
            this.pnlMain.Controls.Add(this.pnlFolderName);
            this.pnlMain.Controls.Add(this.lblFileSizeTitle);
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Controls.Add(this.btnCheckOff);
            this.pnlMain.Controls.Add(this.btnCheckOn);
            this.pnlMain.Controls.Add(this.btnOk);
            this.pnlMain.Size = new System.Drawing.Size(464, 310);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(283, 275);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 8;
            this.btnOk.Text = "実行";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // txtFolderName
            // 
            this.txtFolderName.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.txtFolderName.Location = new System.Drawing.Point(74, 0);
            this.txtFolderName.MaxLength = 20;
            this.txtFolderName.Name = "txtFolderName";
            this.txtFolderName.Size = new System.Drawing.Size(169, 22);
            this.txtFolderName.TabIndex = 1;
            // 
            // btnCheckOn
            // 
            this.btnCheckOn.Location = new System.Drawing.Point(15, 216);
            this.btnCheckOn.Name = "btnCheckOn";
            this.btnCheckOn.Size = new System.Drawing.Size(75, 23);
            this.btnCheckOn.TabIndex = 1;
            this.btnCheckOn.Text = "全選択";
            this.btnCheckOn.UseVisualStyleBackColor = true;
            this.btnCheckOn.Click += new System.EventHandler(this.btnCheckOn_Click);
            // 
            // btnCheckOff
            // 
            this.btnCheckOff.Location = new System.Drawing.Point(94, 216);
            this.btnCheckOff.Name = "btnCheckOff";
            this.btnCheckOff.Size = new System.Drawing.Size(75, 23);
            this.btnCheckOff.TabIndex = 2;
            this.btnCheckOff.Text = "全選択解除";
            this.btnCheckOff.UseVisualStyleBackColor = true;
            this.btnCheckOff.Click += new System.EventHandler(this.btnCheckOff_Click);
            // 
            // lblFreeDriveSize
            // 
            this.lblFreeDriveSize.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.lblFreeDriveSize.Location = new System.Drawing.Point(331, 218);
            this.lblFreeDriveSize.Name = "lblFreeDriveSize";
            this.lblFreeDriveSize.Size = new System.Drawing.Size(121, 15);
            this.lblFreeDriveSize.TabIndex = 4;
            this.lblFreeDriveSize.Text = "0 MB";
            this.lblFreeDriveSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFileSize
            // 
            this.lblFileSize.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.lblFileSize.Location = new System.Drawing.Point(331, 241);
            this.lblFileSize.Name = "lblFileSize";
            this.lblFileSize.Size = new System.Drawing.Size(121, 15);
            this.lblFileSize.TabIndex = 6;
            this.lblFileSize.Text = "0 MB";
            this.lblFileSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFolderNameTitle
            // 
            this.lblFolderNameTitle.AutoSize = true;
            this.lblFolderNameTitle.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.lblFolderNameTitle.Location = new System.Drawing.Point(3, 3);
            this.lblFolderNameTitle.Name = "lblFolderNameTitle";
            this.lblFolderNameTitle.Size = new System.Drawing.Size(65, 15);
            this.lblFolderNameTitle.TabIndex = 0;
            this.lblFolderNameTitle.Text = "フォルダ名";
            // 
            // lblFreeDriveSizeTitle
            // 
            this.lblFreeDriveSizeTitle.AutoSize = true;
            this.lblFreeDriveSizeTitle.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.lblFreeDriveSizeTitle.Location = new System.Drawing.Point(182, 218);
            this.lblFreeDriveSizeTitle.Name = "lblFreeDriveSizeTitle";
            this.lblFreeDriveSizeTitle.Size = new System.Drawing.Size(116, 15);
            this.lblFreeDriveSizeTitle.TabIndex = 3;
            this.lblFreeDriveSizeTitle.Text = "ディスクの空き容量";
            // 
            // lblFileSizeTitle
            // 
            this.lblFileSizeTitle.AutoSize = true;
            this.lblFileSizeTitle.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.lblFileSizeTitle.Location = new System.Drawing.Point(182, 241);
            this.lblFileSizeTitle.Name = "lblFileSizeTitle";
            this.lblFileSizeTitle.Size = new System.Drawing.Size(146, 15);
            this.lblFileSizeTitle.TabIndex = 5;
            this.lblFileSizeTitle.Text = "バックアップデータの容量";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(376, 275);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlFolderName
            // 
            this.pnlFolderName.Controls.Add(this.lblFolderNameTitle);
            this.pnlFolderName.Controls.Add(this.txtFolderName);
            this.pnlFolderName.Location = new System.Drawing.Point(15, 275);
            this.pnlFolderName.Name = "pnlFolderName";
            this.pnlFolderName.Size = new System.Drawing.Size(262, 23);
            this.pnlFolderName.TabIndex = 7;
            // 
            // dgvBackup
            // 
            this.dgvBackup.AllowUserToAddRows = false;
            this.dgvBackup.AllowUserToDeleteRows = false;
            this.dgvBackup.AllowUserToResizeColumns = false;
            this.dgvBackup.AllowUserToResizeRows = false;
            this.dgvBackup.AutoGenerateColumns = false;
            this.dgvBackup.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvBackup.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBackup.DataMember = "tblBackup";
            this.dgvBackup.Location = new System.Drawing.Point(12, 15);
            this.dgvBackup.MultiSelect = false;
            this.dgvBackup.Name = "dgvBackup";
            this.dgvBackup.RowHeadersVisible = false;
            this.dgvBackup.RowTemplate.Height = 21;
            this.dgvBackup.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBackup.Size = new System.Drawing.Size(440, 180);
            this.dgvBackup.TabIndex = 12;
            this.dgvBackup.CheckedChanged += new System.EventHandler(this.dgvBackup_CheckedChanged);
            // 
            // BackupDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BtnPopupVisible = false;
            this.ClientSize = new System.Drawing.Size(464, 336);
            this.Name = "BackupDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Title = "バックアップデータ選択";
            this.Controls.SetChildIndex(this.pnlMain, 0);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlFolderName.ResumeLayout(false);
            this.pnlFolderName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBackup)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.TextBox txtFolderName;
        private System.Windows.Forms.Button btnCheckOff;
        private System.Windows.Forms.Button btnCheckOn;
        private System.Windows.Forms.Label lblFileSize;
        private System.Windows.Forms.Label lblFreeDriveSize;
        private SportsDriveRecorder.Controls.CustomLabel lblFolderNameTitle;
        private SportsDriveRecorder.Controls.CustomLabel lblFreeDriveSizeTitle;
        private SportsDriveRecorder.Controls.CustomLabel lblFileSizeTitle;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel pnlFolderName;
        /// <summary>
        /// The grid holds the chapter check state and supplies the sizes, counts and paths the
        /// handlers above use.
        /// </summary>
        private SportsDriveRecorder.Controls.TreeDataGridView dgvBackup;

        #endregion
    }
}
