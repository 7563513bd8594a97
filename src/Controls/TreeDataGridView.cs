/*
 * Shows a card's trips as unindented header rows, each followed by its chapters as indented rows,
 * in a bound DataTable whose Check column drives selection. SetData builds that table, so it must
 * run before the count, size, path or check-all methods, which all read it. Checking a trip row
 * copies its state to the chapter rows beneath it. Single and bulk check changes both raise
 * CheckedChanged, so the owner can refresh its totals from GetFileSize or GetCheckChapterCount.
 */
using DataLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// トリップとその下のチャプタを一覧し、チェックで選択するグリッド
    /// </summary>
    public class TreeDataGridView : DataGridView
    {
        #region Private member

        /// <summary>
        /// Backing table for the grid. A row whose Chapter cell is DBNull is a trip header; any
        /// other row carries its ChapterData.
        /// </summary>
        private DataTable tblBackup;
        /// <summary>
        /// SetData compares this by reference, so it must be the same object held in the card's
        /// chapter list to preset a check, and it must be set before SetData.
        /// </summary>
        private ChapterData playChapter;

        #endregion

        #region Public Proterties

        /// <summary>再生中のチャプターデータ（その行は最初からチェックされる）</summary>
        public ChapterData PlayChapter
        {
            set { this.playChapter = value; }
        }

        /// <summary>イベント列の表示有無</summary>
        public bool EventVisible
        {
            set { this.colEvent.Visible = value; }
        }

        #endregion

        #region Public event

        /// <summary>チェック状態の変更後に発生する</summary>
        public event EventHandler CheckedChanged;

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TreeDataGridView()
        {
            InitializeComponent();
        }

        #endregion

        #region Public method

        /// <summary>
        /// カードデータのトリップとチャプタを表示する
        /// </summary>
        public void SetData(CardData cardData)
        {
            this.tblBackup = new DataTable("tblBackup");
            this.tblBackup.Columns.Add("Check", typeof(bool));
            this.tblBackup.Columns.Add("Name", typeof(string));
            this.tblBackup.Columns.Add("Event", typeof(string));
            this.tblBackup.Columns.Add("Size", typeof(string));
            this.tblBackup.Columns.Add("Chapter", typeof(ChapterData));

            foreach (TripData trip in cardData.TripList)
            {
                // Trip header row: the null Chapter value is stored as DBNull, which is how later
                // code tells trips from chapters.
                this.tblBackup.Rows.Add(false, trip.Name, "", "", null);
                foreach (ChapterData chapter in trip.ChapterList)
                {
                    // Converts bytes to megabytes with one decimal, e.g. 2,097,152 bytes gives
                    // "2.0 MB" and 1,572,864 gives "1.5 MB".
                    string size = string.Format("{0} MB", (chapter.FileSize / 1024.0 / 1024.0).ToString("#,##0.0"));
                    // The four-space indent marks a chapter under its trip. The Chapter cell keeps
                    // the object itself, so selections map back to it without parsing names.
                    this.tblBackup.Rows.Add(chapter == this.playChapter, "    " + chapter.Name, chapter.Event ? "●" : "", size, chapter);
                }
            }

            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(this.tblBackup);
            this.DataSource = dataSet;
            // Mono は DataSource の設定で DataMember を空にするため、設定し直す
            this.DataMember = this.tblBackup.TableName;
        }

        /// <summary>
        /// チェックされたチャプタの数
        /// </summary>
        public int GetCheckChapterCount()
        {
            return this.GetCheckChapterList().Count;
        }

        /// <summary>
        /// チェックされたチャプタのファイルサイズの合計
        /// </summary>
        public long GetFileSize()
        {
            long fileSize = 0;
            foreach (ChapterData chapter in this.GetCheckChapterList())
            {
                fileSize += chapter.FileSize;
            }
            return fileSize;
        }

        /// <summary>
        /// チェックされたチャプタのファイルパスの一覧（呼ぶたびに新しいリスト）
        /// </summary>
        public List<string> GetPathList()
        {
            return this.GetCheckChapterList().ConvertAll(chapter => chapter.FilePath);
        }

        /// <summary>
        /// 全行をチェックする
        /// </summary>
        public void CheckOnAll()
        {
            this.SetCheckAll(true);
        }

        /// <summary>
        /// 全行のチェックを外す
        /// </summary>
        public void CheckOffAll()
        {
            this.SetCheckAll(false);
        }

        #endregion

        #region Event receiver

        /// <summary>
        /// チェックボックスのクリックをすぐに確定する
        /// </summary>
        private void TreeDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == this.colCheck.Index)
            {
                // Without this, a checkbox toggle stays an uncommitted edit until the cell loses
                // focus. Committing now makes CellValueChanged fire at once.
                this.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// チェック変更処理（トリップ行はその全チャプタに反映する）
        /// </summary>
        private void TreeDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != this.colCheck.Index)
            {
                return;
            }

            // Gets the DataRow through the bound view, so the cascade below can walk tblBackup in
            // row order.
            DataRow row = ((DataRowView)this.Rows[e.RowIndex].DataBoundItem).Row;
            if (row["Chapter"] is DBNull)
            {
                // Walks forward from the trip row until the next trip header or the end of the
                // table. E.g. checking T001 in rows T001, C001, C002, T002 sets rows 1 and 2 only.
                for (int i = this.tblBackup.Rows.IndexOf(row) + 1; i < this.tblBackup.Rows.Count && !(this.tblBackup.Rows[i]["Chapter"] is DBNull); i++)
                {
                    this.tblBackup.Rows[i]["Check"] = row["Check"];
                }
            }

            // Raised after any cascade has been written.
            this.CheckedChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Private method

        /// <summary>
        /// チェックされたチャプタの一覧
        /// </summary>
        private List<ChapterData> GetCheckChapterList()
        {
            List<ChapterData> chapterList = new List<ChapterData>();
            foreach (DataRow row in this.tblBackup.Rows)
            {
                // Trip rows fail the pattern match, so only chapters count. A checked trip with no
                // chapters under it adds nothing.
                if ((bool)row["Check"] && row["Chapter"] is ChapterData chapter)
                {
                    chapterList.Add(chapter);
                }
            }
            return chapterList;
        }

        /// <summary>
        /// 全行のチェック状態の設定
        /// </summary>
        private void SetCheckAll(bool check)
        {
            // Settles any pending cell edit before the table is rewritten.
            this.EndEdit();
            foreach (DataRow row in this.tblBackup.Rows)
            {
                row["Check"] = check;
            }

            // Raised once, after all rows are written.
            this.CheckedChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.colCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEvent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // colCheck
            // 
            this.colCheck.DataPropertyName = "Check";
            this.colCheck.HeaderText = "";
            this.colCheck.Name = "colCheck";
            this.colCheck.Width = 24;
            // 
            // colName
            // 
            this.colName.DataPropertyName = "Name";
            this.colName.HeaderText = "名前";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colName.Width = 240;
            // 
            // colEvent
            // 
            this.colEvent.DataPropertyName = "Event";
            this.colEvent.HeaderText = "イベント";
            this.colEvent.Name = "colEvent";
            this.colEvent.ReadOnly = true;
            this.colEvent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colEvent.Width = 60;
            // 
            // colSize
            // 
            this.colSize.DataPropertyName = "Size";
            this.colSize.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colSize.HeaderText = "容量";
            this.colSize.Name = "colSize";
            this.colSize.ReadOnly = true;
            this.colSize.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSize.Width = 95;
            // 
            // TreeDataGridView
            // 
            this.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCheck,
            this.colName,
            this.colEvent,
            this.colSize});
            this.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.TreeDataGridView_CellContentClick);
            this.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.TreeDataGridView_CellValueChanged);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        private System.Windows.Forms.DataGridViewCheckBoxColumn colCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEvent;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSize;

        #endregion
    }
}
