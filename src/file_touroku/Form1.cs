/*
 * Main window that starts each job on a thread-pool task and takes its progress back. Start,
 * batch, folder-pick and drop each begin a search with main_loop_class; copy, move and delete each
 * begin a file job with del_class. The jobs share the public fields stop_flag, end_flag and
 * strFileName with the form. Settings load and save the ticks of ten check boxes to setting.json
 * in the working folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace file_touroku
{
    /// <summary>
    /// The main window. The work classes run off its thread, read its controls and report back
    /// through Invoke.
    /// </summary>
    public partial class Form1 : Form
    {
        //実行中はtrue。停止ボタンでfalseにする。
        public bool stop_flag = false;
        //終了フラグ
        public bool end_flag = false;
        //ドロップされたファイルとフォルダ
        public string[] strFileName;

        //チェックボックスの状態を保存するファイル(folder.txtと同じ作業フォルダ)
        const string setting_path = "setting.json";

        public Form1()
        {
            InitializeComponent();
        }

        //状態を保存するチェックボックス
        CheckBox[] setting_checkBoxes => new[] { checkBox1, checkBox3, checkBox4, checkBox5, checkBox6, checkBox7, checkBox8, checkBox9, checkBox10, checkBox11 };

        //メッセージ 2:メッセージ欄に1行加える 5:総数 6:現在の数
        public void mes1_kansu(string mes, int select)
        {
            // The select codes are separate tests, so any code other than 2, 5 or 6 changes
            // nothing.
            if (select == 2)
            {
                textBox2.AppendText(mes + Environment.NewLine);
            }
            if (select == 5)
            {
                label3.Text = mes;
            }
            if (select == 6)
            {
                label5.Text = mes;
            }
        }

        //プログレスバー 1:0に戻す 2:最大値 3:値
        public void prog(int value, int select)
        {
            // A ProgressBar throws if Value is set outside Minimum..Maximum, so callers set the
            // maximum (2) before values (3).
            if (select == 1)
            {
                progressBar1.Value = 0;
            }
            if (select == 2)
            {
                progressBar1.Maximum = value;
            }
            if (select == 3)
            {
                progressBar1.Value = value;
            }
        }

        //背景アニメを動かす。
        public void gif_anime_start()
        {
            pictureBox1.Visible = true;
        }

        //背景アニメを止める。
        public void gif_anime_func()
        {
            pictureBox1.Visible = false;
        }

        //重複ファイルを表に加える。新しい検索を始めるまで前の行は残す。
        public void dataGridView_add(DataTable table)
        {
            // Each row's ItemArray goes straight into the grid's cells, so table columns must
            // match grid column order. The test helpers read cell 0 as the tick and cell 2 as the
            // path.
            foreach (DataRow row in table.Rows)
            {
                dataGridView1.Rows.Add(row.ItemArray);
            }
        }

        //フォルダ欄の文字をフォームのスレッドで読む。
        public string combo_text_read()
        {
            // Invoke blocks the calling worker until the UI thread has read the text, because a
            // control may not be read from another thread.
            return (string)Invoke(new Func<string>(() => comboBox1.Text));
        }

        //新しい検索を別スレッドで始める。表はクリアする。
        private void search_start(Action job)
        {
            // This runs on the UI thread before the task starts, so no row from the last search
            // can mix with new ones.
            dataGridView1.Rows.Clear();
            // The task is not awaited; the click handler returns at once and the job reports back
            // through the form's methods.
            Task.Run(job);
        }

        //コピー・移動・削除を別スレッドで始める。
        private void del_start(Action<del_class> job)
        {
            // Set before the task starts, so the job sees the run state from its first check; the
            // stop button clears it.
            stop_flag = true;
            Task.Run(() => job(new del_class(this)));
        }

        //開始
        private void button1_Click(object sender, EventArgs e)
        {
            search_start(() => new main_loop_class(this).bt_start());
        }

        //停止
        private void button2_Click(object sender, EventArgs e)
        {
            stop_flag = false;
        }

        //一括
        private void button3_Click(object sender, EventArgs e)
        {
            search_start(() => new main_loop_class(this).batch_start());
        }

        //フォルダを選んで開く
        private void button4_Click(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                // The dialog opens at the working folder, the same place setting.json is kept.
                dialog.SelectedPath = Directory.GetCurrentDirectory();
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The path is copied to a local before the dialog is disposed, and the worker
                    // uses that copy.
                    string folder = dialog.SelectedPath;
                    search_start(() => new main_loop_class(this).open_start(folder));
                }
            }
        }

        //コピー
        private void button5_Click(object sender, EventArgs e)
        {
            del_start(d => d.copy_func());
        }

        //移動
        private void button6_Click(object sender, EventArgs e)
        {
            del_start(d => d.move_func());
        }

        //削除
        private void button7_Click(object sender, EventArgs e)
        {
            del_start(d => d.del_func());
        }

        private void Form1_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops get an effect; for other data it stays None and the drop is refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        //ドロップされたファイルとフォルダを検索する。
        private void Form1_DragDrop(object sender, DragEventArgs e)
        {
            // Stored before the search starts, because d_d_start is given no arguments.
            strFileName = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            search_start(() => new main_loop_class(this).d_d_start());
        }

        //チェックボックスの状態を読み込む。ファイルが無ければデザイナーの既定値のまま。
        private void Form1_Load(object sender, EventArgs e)
        {
            if (!File.Exists(setting_path))
            {
                return;
            }
            var bool_text = new bool_to_text();
            try
            {
                // Keys are check box names. Boxes missing from the file keep their default, and
                // unknown keys are ignored.
                var saved = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(setting_path));
                foreach (CheckBox checkBox in setting_checkBoxes)
                {
                    if (saved.TryGetValue(checkBox.Name, out string value))
                    {
                        checkBox.Checked = bool_text.to_bool(value);
                    }
                }
            }
            catch (Exception ex)
            {
                // On bad JSON, boxes set before the error keep their new state.
                mes1_kansu(ex.Message, 2);
            }
        }

        //チェックボックスの状態を保存する。
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            var bool_text = new bool_to_text();
            var saved = new Dictionary<string, string>();
            foreach (CheckBox checkBox in setting_checkBoxes)
            {
                saved[checkBox.Name] = bool_text.to_st(checkBox.Checked);
            }
            try
            {
                // The path is relative, so it resolves against the working folder current at
                // close.
                File.WriteAllText(setting_path, JsonSerializer.Serialize(saved));
            }
            catch (Exception ex)
            {
                // A failed save is only reported; closing is not cancelled.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
