/*
 * UI tests that open BackupDialog on a card read by Program.ReadCard and drive it through its
 * buttons and grid cells. They check labels, row states, message-box texts and the files left in
 * the backup folder. Answer polls the open forms on a UI timer while an action runs, recording and
 * replying to each message box and handing any progress dialog to a callback. ClickOk runs the OK
 * button through Answer.
 */
using DataLibrary;
using DataLibrary.Db.Types;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Util;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SportsDriveRecorder.Tests
{
    /// <summary>
    /// BackupDialog をプログラムと同じく ReadCard のカードで開き、そのボタンから操作する
    /// </summary>
    public class BackupDialogTests : CardFixture
    {
        #region Helper

        /// <summary>
        /// Reads the card the same way Main does and shows the dialog modelessly, so tests can act
        /// on it while it stays open. playChapter picks a chapter from the freshly read card, so it
        /// is one of the objects the dialog was given.
        /// </summary>
        private BackupDialog Open(TerminalType terminalType = TerminalType.OTHER, Func<CardData, ChapterData> playChapter = null, string card = null)
        {
            CardData cardData = Program.ReadCard(card ?? this.Card, terminalType);
            BackupDialog dialog = new BackupDialog { CardData = cardData, PathBackup = this.Backup };
            if (playChapter != null)
            {
                dialog.PlayChapter = playChapter(cardData);
            }
            dialog.Show();
            return dialog;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too, and throws when no control has that name.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// action の間に出たメッセージボックスの本文を集め、reply で答える。進捗ダイアログが出ている間は progress を呼ぶ
        /// </summary>
        private static List<string> Answer(Action action, DialogResult reply = DialogResult.OK, Action<Form> progress = null)
        {
            List<string> messages = new List<string>();
            // A Windows Forms timer ticks on the UI thread, so it keeps firing while a modal
            // message box or progress dialog runs its own loop inside action.
            using (Timer timer = new Timer { Interval = 20 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Matches Mono's message box form by type name and reads its text from a
                        // non-public field. Requiring DialogResult None records each box once,
                        // even if it survives several ticks.
                        if (form.GetType().Name == "MessageBoxForm" && form.DialogResult == DialogResult.None)
                        {
                            messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                            // Setting DialogResult closes the modal box and makes its Show call
                            // return reply.
                            form.DialogResult = reply;
                        }
                        else if (form is TaskProgressDialog)
                        {
                            progress?.Invoke(form);
                        }
                    }
                };
                timer.Start();
                // Runs synchronously. Any modal dialogs it opens are handled by the ticks, and the
                // timer is disposed once it returns.
                action();
            }
            return messages;
        }

        private static List<string> ClickOk(BackupDialog dialog, DialogResult reply = DialogResult.OK, Action<Form> progress = null)
        {
            return Answer(() => Find<Button>(dialog, "btnOk").PerformClick(), reply, progress);
        }

        private static DataGridViewRow[] Rows(BackupDialog dialog)
        {
            return Find<DataGridView>(dialog, "dgvBackup").Rows.Cast<DataGridViewRow>().ToArray();
        }

        private static void AssertSameFiles(string srcDir, string dstDir, params string[] names)
        {
            // Relative names come from dropping the destination prefix plus one separator. The
            // listing must hold exactly the given names and no others.
            Assert.Equal(names.OrderBy(name => name), Directory.GetFiles(dstDir, "*", SearchOption.AllDirectories).Select(path => path.Substring(dstDir.Length + 1)).OrderBy(name => name));
            // Each listed file must match its card counterpart byte for byte.
            Assert.All(names, name => Assert.Equal(File.ReadAllBytes(Path.Combine(srcDir, name)), File.ReadAllBytes(Path.Combine(dstDir, name))));
        }

        #endregion

        [Fact]
        public void Open_ListsTripsWithChaptersAndSizes()
        {
            using (BackupDialog dialog = this.Open())
            {
                // Each trip row comes first with its chapters under it, sorted ordinally. Trim
                // removes the indent on chapter rows.
                Assert.Equal(new[] { "T001", "C001.MP4", "C002.MP4", "T002", "C003.MP4" }, Rows(dialog).Select(row => ((string)row.Cells["colName"].Value).Trim()));
                Assert.Equal("2.0 MB", Rows(dialog)[2].Cells["colSize"].Value);
                Assert.EndsWith(" MB", Find<Label>(dialog, "lblFreeDriveSize").Text);
                Assert.Equal("0.0 MB", Find<Label>(dialog, "lblFileSize").Text);
            }
        }

        [Fact]
        public void EventColumn_ShownOnlyWithAlpDTrip()
        {
            // Both dialogs read the same card and differ only in terminal type. Row 1 is C001.MP4,
            // which sits in an EVENT folder.
            using (BackupDialog alpD = this.Open(TerminalType.ALP_D), other = this.Open())
            {
                Assert.True(Find<DataGridView>(alpD, "dgvBackup").Columns["colEvent"].Visible);
                Assert.Equal("●", Rows(alpD)[1].Cells["colEvent"].Value);
                Assert.False(Find<DataGridView>(other, "dgvBackup").Columns["colEvent"].Visible);
            }
        }

        [Fact]
        public void CheckOnAllAndOffAll_SizeLabelFollows()
        {
            // Passing VREC.DAT inside the card opens the same card, because ReadCard splits a file
            // path down to its folder.
            using (BackupDialog dialog = this.Open(card: Path.Combine(this.Card, "VREC.DAT")))
            {
                Find<Button>(dialog, "btnCheckOn").PerformClick();
                Assert.Equal("10.0 MB", Find<Label>(dialog, "lblFileSize").Text);
                Find<Button>(dialog, "btnCheckOff").PerformClick();
                Assert.Equal("0.0 MB", Find<Label>(dialog, "lblFileSize").Text);
            }
        }

        [Fact]
        public void TripCheck_ReachesItsChaptersOnly()
        {
            using (BackupDialog dialog = this.Open())
            {
                // Setting the cell value raises CellValueChanged, which checks both T001 chapters
                // but none of T002's rows.
                Rows(dialog)[0].Cells["colCheck"].Value = true;

                Assert.Equal(new object[] { true, true, true, false, false }, Rows(dialog).Select(row => row.Cells["colCheck"].Value));
                Assert.Equal("6.0 MB", Find<Label>(dialog, "lblFileSize").Text);
            }
        }

        [Fact]
        public void PlayChapter_RowStartsChecked()
        {
            using (BackupDialog dialog = this.Open(playChapter: cardData => cardData.TripList[1].ChapterList[0]))
            {
                // Only the fifth row, C003.MP4 under T002, starts checked; its trip row does not.
                Assert.Equal(new object[] { false, false, false, false, true }, Rows(dialog).Select(row => row.Cells["colCheck"].Value));
                Assert.Equal("7.0 MB", Find<Label>(dialog, "lblFileSize").Text);
            }
        }

        [Fact]
        public void Backup_CopiesCheckedChaptersWithVrecAndPrct()
        {
            using (BackupDialog dialog = this.Open())
            {
                Rows(dialog)[0].Cells["colCheck"].Value = true;
                dialog.FolderName = "bk";

                Assert.Equal(new[] { "バックアップが完了しました。" }, ClickOk(dialog));
                // Chapters keep their path relative to the card, EVENT subfolder included.
                // VREC.DAT and PRCT.DAT from the card root are copied too, though they are not
                // listed as chapters.
                AssertSameFiles(this.Card, Path.Combine(this.Backup, "bk"), "T001/C002.MP4", "T001/EVENT/C001.MP4", "VREC.DAT", "PRCT.DAT");
            }
        }

        [Fact]
        public void Backup_RefusalsBeforeProgress()
        {
            // The new trip T003 gets a chapter as large as the backup drive's free space, so
            // checking everything exceeds it.
            this.Write("T003/BIG.MP4", 0);
            using (FileStream big = File.OpenWrite(Path.Combine(this.Card, "T003/BIG.MP4")))
            {
                big.SetLength(IOUtil.GetFreeDriveSpace(this.Backup));
            }
            // A pre-existing bk folder triggers the overwrite question later.
            Directory.CreateDirectory(Path.Combine(this.Backup, "bk"));

            using (BackupDialog dialog = this.Open())
            {
                // Each refusal is tried with nothing selected, so the last one reaches the
                // empty-selection message only because bk is a valid name.
                foreach (var refusal in new[]
                {
                    ("", "フォルダ名が入力されていません。"),
                    ("a/b", "フォルダ名に使用できない文字が含まれています。"),
                    (".x", "フォルダ名に使用できない文字が含まれています。"),
                    ("123456789012345678901", "フォルダ名は20文字以内で設定してください。"),
                    ("bk", "チャプタが選択されていません。"),
                })
                {
                    dialog.FolderName = refusal.Item1;
                    Assert.Equal(new[] { refusal.Item2 }, ClickOk(dialog));
                }

                Rows(dialog)[1].Cells["colCheck"].Value = true;
                // Answering Cancel to the overwrite question stops the backup before any copy.
                Assert.Equal(new[] { "保存先のフォルダが既に存在します。上書きしますか？" }, ClickOk(dialog, DialogResult.Cancel));

                Find<Button>(dialog, "btnCheckOn").PerformClick();
                Assert.Equal(Color.Red, Find<Label>(dialog, "lblFileSize").ForeColor);
                Assert.Equal(new[] { "バックアップデータの容量がディスクの空き容量を超えています。" }, ClickOk(dialog));
            }
            // None of the refused attempts wrote anything into the pre-existing folder.
            Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(this.Backup, "bk")));
        }

        [Fact]
        public void Backup_Cancelled_RemovesWhatItCreated()
        {
            using (BackupDialog dialog = this.Open())
            {
                Find<Button>(dialog, "btnCheckOn").PerformClick();
                dialog.FolderName = "bk";

                List<string> messages = ClickOk(dialog, progress: form =>
                {
                    // Cancels only after the worker has reported some progress, so cancellation
                    // happens mid-copy rather than before it starts.
                    if (Find<ProgressBar>(form, "pgbProgress").Value > 0)
                    {
                        Find<Button>(form, "btnCancel").PerformClick();
                    }
                });

                Assert.Equal(new[] { "バックアップはキャンセルされました。" }, messages);
                Assert.False(Directory.Exists(Path.Combine(this.Backup, "bk")));
            }
        }

        [Fact]
        public void Backup_FailedCopy_CleansUpAndTells()
        {
            using (BackupDialog dialog = this.Open())
            {
                Find<Button>(dialog, "btnCheckOn").PerformClick();
                dialog.FolderName = "bk";
                // Deleting a chapter file after the card was read makes its copy fail partway
                // through.
                File.Delete(Path.Combine(this.Card, "T002/C003.MP4"));

                Assert.Equal(new[] { "ファイルのコピーに失敗しました。" }, ClickOk(dialog));
                Assert.False(Directory.Exists(Path.Combine(this.Backup, "bk")));
            }
        }

        [Fact]
        public void CancelButton_ClosesWithCancel()
        {
            using (BackupDialog dialog = new BackupDialog { CardData = Program.ReadCard(this.Card, TerminalType.OTHER), PathBackup = this.Backup })
            {
                // Clicking from Shown lets the modal loop start first; ShowDialog then returns the
                // cancel result.
                dialog.Shown += (sender, e) => Find<Button>(dialog, "btnCancel").PerformClick();
                Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());
            }
        }

        [Fact]
        public void HandlerFault_LoggedAndShownAsWarning()
        {
            StringWriter log = new StringWriter();
            TextWriter stderr = Console.Error;
            // Standard error is redirected to capture the Loggers output, and restored in finally
            // even if the test throws.
            Console.SetError(log);
            List<string> messages;
            try
            {
                // No CardData is set, and the test expects loading the dialog to raise a
                // NullReferenceException that is logged and shown as a warning.
                using (BackupDialog dialog = new BackupDialog { PathBackup = this.Backup })
                {
                    messages = Answer(dialog.Show);
                }
            }
            finally
            {
                Console.SetError(stderr);
            }
            // The single warning box's text must appear in the WARN log line after the OnLoad
            // prefix.
            Assert.Contains("[WARN] OnLoad 警告内容:" + Assert.Single(messages), log.ToString());
            Assert.Contains("[DEBUG] System.NullReferenceException", log.ToString());
        }
    }
}
