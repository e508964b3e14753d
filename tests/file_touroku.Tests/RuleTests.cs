/*
 * Checks the options of the duplicate scan, of the copy, move and delete jobs and of the drive
 * job, one option at a time, on folders built for each test. The scan tests call open_start and
 * read the rows back as name and tick. The file job tests tick rows in a fresh source folder and
 * press the job buttons with textBox3 pointing at a fresh target folder. The drive test checks the
 * last timing line written before "終わりました。".
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace file_touroku.Tests
{
    /// <summary>
    /// The options of the scans: hash kind, listing, order and ticking, progress.
    /// </summary>
    public class ScanRuleTests : FormTest
    {
        /// <summary>
        /// Gives the rows as a comma-separated list, each file name followed by + if the row is
        /// ticked or - if it is not, so that "wide.bmp-,small.png+" means that wide.bmp comes first
        /// and is unticked.
        /// </summary>
        private string Scan(string folder)
        {
            new main_loop_class(Form).open_start(folder);
            return string.Join(",", Rows().Select(r => Path.GetFileName(r.path) + (r.ticked ? "+" : "-")));
        }

        [Theory]
        [InlineData("radioButton16")]
        [InlineData("radioButton15")]
        [InlineData("radioButton4")]
        [InlineData("checkBox8")]
        public void HashKindsListingsAndParallelHashingFindTheCopies(string option)
        {
            // Each option has to leave the result the same: a.png and b.png paired and c.png left
            // out.
            Check(option);
            Scan(Duplicates());
            Assert.Equal(new[] { "a.png", "b.png" }, RowNames());
        }

        [Theory]
        [InlineData("checkBox9", "textBox9", "a*")]
        [InlineData(null, "textBox7", @"c\.png$")]
        public void MaskAndPathPatternLeaveFilesOut(string check, string box, string text)
        {
            // The textBox7 pattern takes effect without any checkbox, whereas the textBox9 mask
            // needs checkBox9.
            if (check != null)
            {
                Check(check);
            }
            Control<TextBox>(box).Text = text;
            // Either filter leaves no pair in Duplicates, so no row is made and the no-duplicates
            // message is shown.
            Assert.Equal("", Scan(Duplicates()));
            Assert.Contains("重複ファイルは無いです。", Messages);
        }

        [Theory]
        [InlineData("radioButton12", "wide.bmp-,small.png+")]
        [InlineData("radioButton11", "small.png-,wide.bmp+")]
        [InlineData("radioButton8", "small.png-,wide.bmp+")]
        [InlineData("radioButton10", "wide.bmp-,small.png+")]
        [InlineData("radioButton13", "wide.bmp-,small.png+")]
        [InlineData("radioButton14", "small.png-,wide.bmp+")]
        [InlineData("radioButton18", "wide.bmp-,small.png+")]
        [InlineData("radioButton19", "wide.bmp+,small.png-")]
        public void OrderAndTicking(string order, string rows)
        {
            // The two files are the same picture in two formats and sizes, 200 by 150 and 100 by
            // 75, and small.png is also three days older, so each order option can rank them
            // differently.
            string dir = Folder("order");
            Picture(Path.Combine(dir, "wide.bmp"), 0, 200, 150, System.Drawing.Imaging.ImageFormat.Bmp);
            string small = Picture(Path.Combine(dir, "small.png"), 0, 100, 75);
            File.SetLastWriteTime(small, DateTime.Now.AddDays(-3));
            // The date order goes by the last write time, whatever the progress box says.
            File.SetLastAccessTime(small, DateTime.Now.AddDays(1));
            Form.checkBox3.Checked = true;
            Form.textBox11.Text = "SMALL";
            Check(order);
            // Under radioButton12, for example, wide.bmp comes first and stays unticked while
            // small.png is ticked; radioButton19 is the only case that ticks wide.bmp while it is
            // listed first.
            Assert.Equal(rows, Scan(dir));
        }

        [Fact]
        public void FileThatIsNoImageIsReported()
        {
            string dir = Duplicates();
            // d.png has a picture's name but text content, so no hash can be taken for it; it is
            // reported by its full path and adds no row.
            File.WriteAllText(Path.Combine(dir, "d.png"), "no image");
            Scan(dir);
            Assert.Contains(Path.Combine(dir, "d.png") + "：ハッシュが取得できません。", Messages);
            Assert.Equal(2, Rows().Count);
        }

        [Fact]
        public void ProgressShowsTheCounts()
        {
            Form.checkBox3.Checked = true;
            Scan(Duplicates());
            // With checkBox3 set, both labels and the progress bar are expected to read 2 once the
            // scan of Duplicates ends.
            Assert.Equal("2", Control<Label>("label3").Text);
            Assert.Equal("2", Control<Label>("label5").Text);
            Assert.Equal(2, Control<ProgressBar>("progressBar1").Value);
        }
    }

    /// <summary>
    /// The rules of copy, move and delete, and of their target folder.
    /// </summary>
    public class FileJobRuleTests : FormTest
    {
        private readonly string source, target;

        /// <summary>
        /// Each test gets a new source and target folder, and every job writes into target unless
        /// the test changes textBox3.
        /// </summary>
        public FileJobRuleTests()
        {
            source = Folder("source");
            target = Folder("target");
            Form.textBox3.Text = target;
        }

        /// <summary>
        /// Makes a picture in the source folder, sets its last write time back by hoursOld, and
        /// adds it to the grid as a ticked row.
        /// </summary>
        private string Ticked(string name, double hoursOld = 0)
        {
            string path = Picture(Path.Combine(source, name), 0);
            File.SetLastWriteTime(path, DateTime.Now.AddHours(-hoursOld));
            Grid((path, true));
            return path;
        }

        private string[] Names(string dir) => Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n).ToArray();

        [Theory]
        [InlineData("button5", "old.png,recent.png", "recent.png")]
        [InlineData("button6", "old.png", "recent.png")]
        [InlineData("button7", "old.png", "")]
        public void FilesADayOldAreSkippedWithCheckBox7(string button, string left, string moved)
        {
            // At 24.5 hours old.png passes the one-day limit and is skipped with a message, while
            // recent.png at 13 hours is handled as usual.
            Ticked("old.png", 24.5);
            Ticked("recent.png", 13);
            Form.checkBox7.Checked = true;
            Click(button, true);
            Assert.Equal(left, string.Join(",", Names(source)));
            Assert.Equal(moved, string.Join(",", Names(target)));
            Assert.Contains(Path.Combine(source, "old.png") + ":1日以上前の古いファイルなので", Messages);
        }

        [Theory]
        [InlineData("button6")]
        [InlineData("button7")]
        public void ProtectPatternKeepsMatchingFiles(string button)
        {
            Ticked("keep.png");
            Ticked("other.png");
            Form.checkBox11.Checked = true;
            // The pattern is in capitals yet protects keep.png, so the match is expected to ignore
            // case.
            Form.textBox8.Text = "KEEP";
            Click(button, true);
            Assert.Equal(new[] { "keep.png" }, Names(source));
            Assert.Contains("プロテクトで守られたフォルダ内のファイル", Messages);
        }

        [Theory]
        [InlineData("button6")]
        [InlineData("button7")]
        public void InvalidProtectPatternIsReportedAndKeepsTheFile(string button)
        {
            Ticked("keep.png");
            Form.checkBox11.Checked = true;
            // "[" is no valid pattern, so the file is kept and no message about acting on keep.png
            // may appear.
            Form.textBox8.Text = "[";
            Click(button, true);
            Assert.Equal(new[] { "keep.png" }, Names(source));
            Assert.Empty(Names(target));
            Assert.DoesNotContain("keep.pngを", Messages);
        }

        [Theory]
        [InlineData("button5")]
        [InlineData("button6")]
        public void FailedCopyOrMoveIsReported(string button)
        {
            Ticked("a.png");
            // A folder where no file may be made, even by root.
            Form.textBox3.Text = "/sys";
            Click(button, true);
            Assert.Equal(new[] { "a.png" }, Names(source));
            string[] lines = Messages.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            // The failure is expected to give exactly three non-empty message lines, the second of
            // them naming the target folder.
            Assert.Equal(3, lines.Length);
            Assert.Contains("/sys", lines[1]);
        }

        [Fact]
        public void PermanentDeleteWithCheckBox10()
        {
            Ticked("a.png");
            Grid((Path.Combine(source, "a.png"), false));
            Form.checkBox10.Checked = true;
            Click("button7", true);
            // With checkBox10 set, the file is expected to be gone from the source folder
            // entirely.
            Assert.Empty(Names(source));
            Assert.Contains(Path.Combine(source, "a.png") + "を削除します。", Messages);
        }

        [Theory]
        [InlineData("button5")]
        [InlineData("button6")]
        public void ExistingTargetIsLeftAlone(string button)
        {
            Ticked("a.png");
            File.WriteAllText(Path.Combine(target, "a.png"), "kept");
            // A file of the same name already in the target keeps its content, and the source file
            // also stays, even for a move.
            Click(button, true);
            Assert.Equal("kept", File.ReadAllText(Path.Combine(target, "a.png")));
            Assert.Equal(new[] { "a.png" }, Names(source));
        }

        [Theory]
        [InlineData("", "フォルダが空です。")]
        [InlineData("missing", "フォルダが存在しません。")]
        public void TargetFolderMustExist(string folder, string message)
        {
            Ticked("a.png");
            Form.textBox3.Text = folder;
            new del_class(Form).copy_func();
            // The message starts with the folder text itself, so the empty case checks the message
            // alone.
            Assert.Contains(folder + message, Messages);
        }
    }

    public class DriveRuleTests : FormTest
    {
        [Fact]
        public void ElapsedTimeIsShownForAShortRun()
        {
            Form.radioButton7.Checked = true;
            Form.TextBox17.Text = "C";
            new main_loop_class(Form).bt_start();
            string[] lines = Messages.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            // The line just before the last "終わりました。" must be a time such as "2秒15ミリ秒", or "15ミリ秒"
            // when the run takes less than a second.
            Assert.Matches("^([0-9]+秒)?[0-9]+ミリ秒$", lines[Array.LastIndexOf(lines, "終わりました。") - 1]);
        }
    }
}
