using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using file_touroku;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace file_touroku.Tests
{
    /// <summary>
    /// Each test gets a shown Form1 and a new working folder, where the program keeps folder.txt,
    /// setting.json and delete_log.txt.
    /// </summary>
    public abstract class FormTest : IDisposable
    {
        protected readonly string Dir;
        protected Form1 Form;
        private readonly string previousDir = Environment.CurrentDirectory;

        protected FormTest()
        {
            Dir = Path.Combine(Path.GetTempPath(), "touroku_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            Environment.CurrentDirectory = Dir;
            Form = Open();
        }

        protected static Form1 Open()
        {
            var form = new Form1();
            form.Show();
            return form;
        }

        public void Dispose()
        {
            Form.Close();
            Environment.CurrentDirectory = previousDir;
            Directory.Delete(Dir, true);
        }

        /// <summary>A folder under the working folder, made if missing.</summary>
        protected string Folder(string name)
        {
            string path = Path.Combine(Dir, name);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>A folder holding a.png, its copy b.png and a different c.png.</summary>
        protected string Duplicates(string name = "one")
        {
            string dir = Folder(name);
            Picture(Path.Combine(dir, "a.png"), 0);
            File.Copy(Path.Combine(dir, "a.png"), Path.Combine(dir, "b.png"));
            Picture(Path.Combine(dir, "c.png"), 1);
            return dir;
        }

        /// <summary>
        /// Draws picture kind 0 (a black circle) or 1 (a black top-right quarter) on white.
        /// </summary>
        protected static string Picture(string path, int kind, int width = 200, int height = 150, ImageFormat format = null)
        {
            using (var bmp = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    if (kind == 0)
                    {
                        g.FillEllipse(Brushes.Black, width / 4, height / 4, width / 2, height / 2);
                    }
                    else
                    {
                        g.FillRectangle(Brushes.Black, width / 2, 0, width / 2, height / 2);
                    }
                }
                bmp.Save(path, format ?? ImageFormat.Png);
            }
            return path;
        }

        protected T Control<T>(string name) =>
            (T)typeof(Form1).GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);

        /// <summary>Ticks the check box or radio button of that name.</summary>
        protected void Check(string name)
        {
            object control = Control<object>(name);
            control.GetType().GetProperty("Checked").SetValue(control, true);
        }

        protected string Messages => Control<TextBox>("textBox2").Text;

        /// <summary>
        /// Clicks a button, then pumps the form's messages until the job has ended: by default
        /// until the end flag is set, for the file jobs until their closing message.
        /// </summary>
        protected void Click(string button, bool fileJob = false)
        {
            Control<TextBox>("textBox2").Clear();
            Form.end_flag = false;
            Control<Button>(button).PerformClick();
            WaitFor(() => fileJob ? Messages.Contains("終わりました。") : Form.end_flag);
        }

        protected static void WaitFor(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(60), "the job did not end");
                Application.DoEvents();
            }
        }

        /// <summary>Puts rows into the grid as a scan leaves them: tick, name, path.</summary>
        protected void Grid(params (string path, bool ticked)[] rows)
        {
            foreach (var row in rows)
            {
                Form.dataGridView1.Rows.Add(row.ticked, Path.GetFileName(row.path), row.path);
            }
        }

        /// <summary>The file names of the grid rows, sorted.</summary>
        protected string[] RowNames() => Rows().Select(r => Path.GetFileName(r.path)).OrderBy(n => n).ToArray();

        /// <summary>(path, ticked) of each grid row, in order.</summary>
        protected List<(string path, bool ticked)> Rows() =>
            Form.dataGridView1.Rows.Cast<DataGridViewRow>().Select(r => ((string)r.Cells[2].Value, (bool)r.Cells[0].Value)).ToList();
    }
}
