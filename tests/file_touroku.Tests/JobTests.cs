/*
 * Drives each job of Form1 end to end: each test builds picture folders with the FormTest helpers,
 * sets the form's controls, starts the job through a button, a drop, the program entry point or
 * main_loop_class and del_class, and then checks the grid rows, the files on disk, the saved text
 * files and the message box. Folders built by Duplicates hold a.png, b.png and c.png, of which
 * only a.png and b.png come out as duplicates.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace file_touroku.Tests
{
    /// <summary>
    /// One test for each job of the program, started as Form1 starts it.
    /// </summary>
    public class JobTests : FormTest
    {
        /// <summary>Folders first and second, each holding the same a.png.</summary>
        private (string, string) SamePictureInTwoFolders()
        {
            // Both pictures are made with the same second argument, so each folder alone has no
            // duplicate, while the two folders searched together give one pair.
            string first = Folder("first"), second = Folder("second");
            Picture(Path.Combine(first, "a.png"), 0);
            Picture(Path.Combine(second, "a.png"), 0);
            return (first, second);
        }

        [Fact]
        public void MainOpensTheWindow()
        {
            // The entry point runs on its own thread so that its message loop does not block the
            // test, and Windows Forms needs that thread to be STA.
            var thread = new Thread(() => typeof(Form1).Assembly.EntryPoint.Invoke(null, null));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Form1 main = null;
            // The fixture's own Form is left out, so only the window opened by the entry point is
            // accepted.
            WaitFor(() => (main = Application.OpenForms.OfType<Form1>().FirstOrDefault(f => f != Form && f.Visible)) != null);
            // These four radio buttons are the choices that a new window has checked before any
            // user input.
            Assert.True(main.radioButton9.Checked && main.radioButton6.Checked && main.radioButton12.Checked && main.radioButton17.Checked);
            // The window belongs to the entry point's thread, so Close is marshalled there with
            // Invoke; closing it ends that thread's message loop, and Join then has to succeed
            // within 30 seconds.
            main.Invoke(new Action(main.Close));
            Assert.True(thread.Join(TimeSpan.FromSeconds(30)));
        }

        [Fact]
        public void StartFindsDuplicatesInOneFolder()
        {
            string dir = Duplicates();
            Form.comboBox1.Text = dir;
            Click("button1");
            Assert.Equal(new[] { "a.png", "b.png" }, RowNames());
            // The first copy stays unticked and the later copy is ticked.
            Assert.Equal(new[] { false, true }, Rows().Select(r => r.ticked));
        }

        [Fact]
        public void StartSearchesTheFoldersOfTextBox12Together()
        {
            var (first, second) = SamePictureInTwoFolders();
            Form.radioButton20.Checked = true;
            Form.textBox12.Text = first + Environment.NewLine + second;
            Click("button1");
            Assert.Equal(2, Rows().Count);
        }

        [Fact]
        public void ScannedFoldersAreRememberedAndSearchedTogether()
        {
            var (first, second) = SamePictureInTwoFolders();
            Form.checkBox4.Checked = true;
            // The first folder is scanned twice, yet folder.txt is expected to list it only once,
            // in the order of first use.
            foreach (string dir in new[] { first, second, first })
            {
                Form.comboBox1.Text = dir;
                Click("button1");
                // A single folder holds only one a.png, so each of these scans finds nothing.
                Assert.Empty(Rows());
            }
            Assert.Equal(new[] { first, second }, File.ReadAllLines("folder.txt"));

            // radioButton21 searches every folder listed in folder.txt at once, which pairs the
            // two a.png files.
            Form.radioButton21.Checked = true;
            Click("button1");
            Assert.Equal(2, Rows().Count);
        }

        [Fact]
        public void BatchSearchesEachSavedFolderOnItsOwn()
        {
            // The second folder holds a duplicate pair c.png and d.png plus a copy of the first
            // folder's a.png.
            string first = Duplicates("first"), second = Folder("second");
            Picture(Path.Combine(second, "c.png"), 1);
            File.Copy(Path.Combine(second, "c.png"), Path.Combine(second, "d.png"));
            File.Copy(Path.Combine(first, "a.png"), Path.Combine(second, "a.png"));
            File.WriteAllLines("folder.txt", new[] { first, second });
            // The stale old.png row is expected to be gone after the batch run.
            Grid((Path.Combine(first, "old.png"), true));
            Form.checkBox5.Checked = true;
            Click("button3");
            // The copy of a.png in the second folder adds no row, which shows that the folders are
            // not compared with each other; the rows of the first folder come first.
            Assert.Equal(new[] { "a.png", "b.png", "c.png", "d.png" }, RowNames());
            Assert.All(Rows().Take(2), r => Assert.StartsWith(first, r.path));
            Assert.False(Control<PictureBox>("pictureBox1").Visible);
        }

        [Fact]
        public void SimilarImagesAreCopiedIntoTheProgramFolder()
        {
            string dir = Folder("search"), id = Guid.NewGuid().ToString("N");
            Form.textBox14.Text = Picture(Path.Combine(Dir, "reference.png"), 0);
            // The similar picture is the reference picture at another size, 320 by 240, whereas
            // the other picture is made from a different second argument.
            Picture(Path.Combine(dir, "similar_" + id + ".png"), 0, 320, 240);
            Picture(Path.Combine(dir, "other_" + id + ".png"), 1);
            Form.textBox12.Text = dir;
            Form.radioButton24.Checked = true;
            // radioButton24 copies each match into AppContext.BaseDirectory, outside the test's
            // folders, so the finally block removes both names whatever happens.
            try
            {
                Click("button1");
                Assert.True(File.Exists(AppContext.BaseDirectory + "similar_" + id + ".png"));
                Assert.False(File.Exists(AppContext.BaseDirectory + "other_" + id + ".png"));

                // A threshold that is no number is reported, and nothing is copied.
                File.Delete(AppContext.BaseDirectory + "similar_" + id + ".png");
                Form.textBox15.Text = "abc";
                Click("button1");
                Assert.False(File.Exists(AppContext.BaseDirectory + "similar_" + id + ".png"));
                Assert.False(File.Exists(AppContext.BaseDirectory + "other_" + id + ".png"));
            }
            finally
            {
                File.Delete(AppContext.BaseDirectory + "similar_" + id + ".png");
                File.Delete(AppContext.BaseDirectory + "other_" + id + ".png");
            }
        }

        [Fact]
        public void DriveJobRefusesAnInvalidDriveLetter()
        {
            Form.radioButton7.Checked = true;
            Form.TextBox17.Text = "1";
            // bt_start is called directly, so the run ends before the message is checked.
            new main_loop_class(Form).bt_start();
            Assert.Contains("1 入力されたドライブ名が不正です。", Messages);
        }

        [Fact]
        public void DroppedFilesAndFoldersAreSearchedTogether()
        {
            string dir = Duplicates(), other = Folder("other");
            File.Copy(Path.Combine(dir, "a.png"), Path.Combine(other, "x.png"));
            // Only a.png is dropped from the first folder, so b.png there is expected to be left
            // out, while the dropped folder other is searched as a whole.
            var drop = new DataObject(DataFormats.FileDrop, new[] { Path.Combine(dir, "a.png"), other });
            typeof(Form1).GetMethod("Form1_DragDrop", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(Form, new object[] { Form, new DragEventArgs(drop, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });
            // The drop handler starts the search without waiting for it, so the test polls
            // end_flag until the run has finished.
            WaitFor(() => Form.end_flag);
            Assert.Equal(new[] { "a.png", "x.png" }, RowNames());
        }

        [Fact]
        public void OpenSearchesTheChosenFolder()
        {
            new main_loop_class(Form).open_start(Duplicates());
            Assert.Equal(2, Rows().Count);
        }

        [Fact]
        public void CopyCopiesTickedFiles()
        {
            string dir = Duplicates(), target = Folder("target");
            Grid((Path.Combine(dir, "a.png"), false), (Path.Combine(dir, "b.png"), true));
            Form.textBox3.Text = target;
            Click("button5", true);
            Assert.Equal(new[] { "b.png" }, Directory.GetFiles(target).Select(Path.GetFileName));
            // A copy keeps the source file in place.
            Assert.True(File.Exists(Path.Combine(dir, "b.png")));
        }

        [Fact]
        public void MoveMovesTickedFiles()
        {
            string dir = Duplicates(), target = Folder("target");
            Grid((Path.Combine(dir, "a.png"), false), (Path.Combine(dir, "b.png"), true));
            Form.textBox3.Text = target;
            Click("button6", true);
            Assert.Equal(new[] { "b.png" }, Directory.GetFiles(target).Select(Path.GetFileName));
            // c.png was never ticked and a.png was unticked, so only b.png leaves the folder.
            Assert.Equal(new[] { "a.png", "c.png" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n));
        }

        [Fact]
        public void DeleteDeletesTickedFilesAndLogsThem()
        {
            string dir = Duplicates();
            Grid((Path.Combine(dir, "a.png"), false), (Path.Combine(dir, "b.png"), true));
            Form.checkBox6.Checked = true;
            Click("button7", true);
            Assert.Equal(new[] { "a.png", "c.png" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n));
            // With checkBox6 set, each deleted path is written to delete_log.txt.
            Assert.Equal(new[] { Path.Combine(dir, "b.png") }, File.ReadAllLines("delete_log.txt"));
        }

        [Fact]
        public void StopEndsTheLoops()
        {
            string dir = Duplicates(), target = Folder("target");
            // Stop is pressed before any job starts, and both calls below are then expected to do
            // nothing.
            Control<Button>("button2").PerformClick();
            new main_loop_class(Form).table_insert(Directory.GetFiles(dir).ToList());
            Assert.Empty(Rows());

            Grid((Path.Combine(dir, "b.png"), true));
            Form.textBox3.Text = target;
            new del_class(Form).copy_func();
            Assert.Empty(Directory.GetFiles(target));

            // Stop pressed while a batch lists its first folder: the run still ends as a whole.
            File.WriteAllLines("folder.txt", new[] { dir });
            Form.checkBox5.Checked = true;
            // The handler presses stop as soon as a message containing "を取得します" reaches textBox2,
            // while the batch is still listing its first folder.
            Control<TextBox>("textBox2").TextChanged += (s, e) => { if (Messages.Contains("を取得します")) Control<Button>("button2").PerformClick(); };
            Click("button3");
            Assert.Contains("終わりました。", Messages);
            Assert.False(Control<PictureBox>("pictureBox1").Visible);
            Assert.Empty(Rows());
        }

        [Fact]
        public void CheckBoxesAreKeptBetweenRuns()
        {
            Form.checkBox7.Checked = true;
            Form.checkBox10.Checked = true;
            Form.Close();
            // A new window is opened after Close, so the checkbox states must have been saved and
            // loaded again.
            Form = Open();
            Assert.True(Form.checkBox7.Checked && Form.checkBox10.Checked);
            // checkBox6 was never checked, so it is expected to come back unchecked rather than
            // checked.
            Assert.False(Form.checkBox6.Checked);
        }
    }
}
