/*
 * Copies, moves or deletes the files listed in the form's grid, one row at a time, using the
 * form's check boxes and text boxes as options. copy_func, move_func and del_func walk the grid
 * rows and send each checked row's path to copy, move or del. Those helpers apply the age and
 * protect rules, then do the file operation and report each step back to the form. Each call to
 * the form goes through Invoke on the form's thread, for status messages and progress bar updates.
 * A small helper class also turns "1"/"0" strings into bools and back.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Data.Common;
using CoenM.ImageHash;
using CoenM.ImageHash.HashAlgorithms;
using IOPath = System.IO.Path;
using Encoding = System.Text.Encoding;
using Image = System.Drawing.Image;
using Application = System.Windows.Forms.Application;
using Path = System.IO.Path;
using System.Drawing.Imaging;
using Microsoft.VisualBasic.FileIO;

namespace file_touroku {
    /// <summary>
    /// Converts between bools and the "1"/"0" text form.
    /// </summary>
    public class bool_to_text {
        /// <summary>
        /// Only "1" gives true. "0" and any other text, null included, give false, so "yes" reads
        /// as false.
        /// </summary>
        public bool to_bool(string get) {
            bool set=false;
            if (get == "1") { set = true; }
            if (get == "0") { set = false; }
            return set;
        }
        /// <summary>
        /// Always returns "1" or "0"; the empty default is always overwritten by one of the two
        /// branches.
        /// </summary>
        public string to_st(bool get) {
            string set="";
            if (get == true) { set = "1"; }
            if (get == false) { set = "0"; }
            return set;
        }
    }
/// <summary>
/// Holds the owning form and reads its controls on every call, so option changes made between rows
/// take effect on the next row.
/// </summary>
public class del_class{
     Form1 _Form1;
        /// <summary>
        /// Rebuilt at the start of each move_func run; records each source path once so the
        /// dictionary below is never given a duplicate key.
        /// </summary>
        List<string> before_List;
        /// <summary>
        /// Source path to planned target path, filled during move_func for each distinct checked
        /// source.
        /// </summary>
        Dictionary<string, string> dic_List;
        public del_class(Form1 form1){
            _Form1 = form1;
        }
        /// <summary>
        /// Matches the form's prog method; the second argument is a mode code, passed as 1, 2 or 3
        /// in this class.
        /// </summary>
        private delegate void progDelegate(int del1, int del2);
        /// <summary>
        /// Matches the form's mes1_kansu; the int selects the message kind, 2 for status text and 5
        /// or 6 for counts in this class.
        /// </summary>
        private delegate void del_mes(string mes_del, int select);

        /// <summary>
        /// Runs the age rule, then the protect rule, then deletes; each rule that stops the file
        /// reports why and returns before anything is removed.
        /// </summary>
        void del(string path) {
            //1日前のファイルは削除しない
            if (_Form1.checkBox7.Checked == true) {
                //今の時間
                DateTime time_now = DateTime.Now;
                //ファイルの最終更新日
                DateTime start = File.GetLastWriteTime(path);
                TimeSpan span = time_now - start;
                // Whole days only: a file last written a full day ago or more is skipped. A write
                // time in the future gives a negative span and is never skipped.
                int day = span.Days;
                // Example: a file written 30 hours ago gives Days = 1 and is kept; one written 23
                // hours ago gives Days = 0 and goes on to deletion.
                if (day > 0) {
                    this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), path + ":1日以上前の古いファイルなので削除しません。", 2);
                    return;
                }
            }
            //プロテクトタグ
            if (_Form1.checkBox11.Checked == true) {
                //プロテクトフォルダが含まれる場合、消さない。
                string pattern = _Form1.textBox8.Text;
                try {
                    // The protect box text is used as a regular expression, not a folder name, and
                    // is matched anywhere in the full path without regard to case. If the pattern
                    // is invalid, the error is shown and the file is left alone.
                    var r = new Regex(pattern, RegexOptions.IgnoreCase);
                    if (r.IsMatch(path)) {
                        //プロテクトフォルダ内にあった場合はスルー
                        this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), path + ":プロテクトで守られたフォルダ内のファイルなので削除しません。スルーします。", 2);
                        return;
                    }
                } catch (System.Exception er) {
                    this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), er.Message, 2);
                    return;
                    }
                }
            //削除します
            this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), path + "を削除します。", 2);
            // Checked means a permanent delete; unchecked sends the file to the recycle bin. An
            // exception from the recycle-bin call is not caught here and leaves through the
            // caller's row handler.
            if (_Form1.checkBox10.Checked == true) {
                //直接削除
                try {
                    File.Delete(path);
                } catch (System.Exception er) {
                    this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), er.Message, 2);
                    return;
                }
            } else {
                //ごみ箱に移動
                FileSystem.DeleteFile(path, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
            }
            // The log line is written only after the delete went through.
            if (_Form1.checkBox6.Checked == true) {
                //ログを取る。
                //先にストリーム宣言しとく。
                StreamWriter stw = null;
                // Opens delete_log.txt in append mode in the process's current directory, adding
                // one line per deleted path.
                try {
                    //書き込みストリーム用意。
                    stw = new StreamWriter("delete_log.txt", true, Encoding.UTF8);
                    //削除したファイルを書く
                    stw.WriteLine(path);
                } catch (System.Exception er) {
                    this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), er.Message, 2);
                } finally {
                    // The writer is null if its constructor threw, so Close is only tried on a
                    // stream that was opened.
                    if (stw != null) {
                        try {
                            stw.Close();
                        } catch (System.Exception er) {
                            this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), er.Message, 2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same age and protect rules as del, then File.Move; a failed move is reported and the
        /// file stays in place.
        /// </summary>
        void move(string path, string after_path) {
            //1日前のファイルは移動しない
            if (_Form1.checkBox7.Checked == true) {
                //今の時間
                DateTime time_now = DateTime.Now;
                //ファイルの最終更新日
                DateTime start = File.GetLastWriteTime(path);
                TimeSpan span = time_now - start;
                // Same whole-day rule as in del.
                int day = span.Days;
                if (day > 0) {
                    this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), path + ":1日以上前の古いファイルなので移動しません。", 2);
                    return;
                }
            }
            //プロテクトタグ
            if (_Form1.checkBox11.Checked == true) {
                //プロテクトフォルダが含まれる場合、動かさない。
                string pattern = _Form1.textBox8.Text;
                try {
                    // Same regex check as in del. If the pattern does not compile, the error is
                    // shown and the file is not moved.
                    var r = new Regex(pattern, RegexOptions.IgnoreCase);
                    if (r.IsMatch(path)) {
                        //プロテクトフォルダ内にあった場合はスルー
                        this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), path + ":プロテクトで守られたフォルダ内のファイルなので削除しません。スルーします。", 2);
                        return;
                    }
                } catch (System.Exception er) {
                    this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), er.Message, 2);
                    return;
                }
            }
            //移動
            this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), path + "を移動します。", 2);
            try {
               // Callers check that the target does not exist first, since File.Move does not
               // overwrite an existing file.
               File.Move(path, after_path);
                } catch (System.Exception er) {
                    this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), er.Message, 2);
            }
        }

        /// <summary>
        /// Only the age rule is applied before copying; the protect pattern is not consulted in
        /// this method.
        /// </summary>
        void copy(string path, string after_path) {
            //1日前のファイルはコピーしない
            if (_Form1.checkBox7.Checked == true) {
                //今の時間
                DateTime time_now = DateTime.Now;
                //ファイルの最終更新日
                DateTime start = File.GetLastWriteTime(path);
                TimeSpan span = time_now - start;
                // Same whole-day rule as in del.
                int day = span.Days;
                if (day > 0) {
                    this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), path + ":1日以上前の古いファイルなのでコピーしません。", 2);
                    return;
                }
            }
            //コピー
            this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), path + "を" + after_path + "にコピーします。", 2);
            try {
                // Uses the overload without overwrite, so an existing target makes File.Copy throw
                // and the error is shown.
                File.Copy(path, after_path);
            } catch (System.Exception er) {
                this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), er.Message, 2);
            }
            }
        /// <summary>
        /// The target folder must be set and must exist before any row is read; both failures end
        /// the run with a message and no progress reset.
        /// </summary>
        public void copy_func() {
            //コピー（同名のファイルがコピー先にある時はコピーしない。）
            // コピー先フォルダー
            string folder = _Form1.textBox3.Text;
            //空っぽ
            if (string.IsNullOrEmpty(folder)) {
                this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), folder + "フォルダが空です。", 2);
                return;
            }
            //フォルダ存在チェック
            if (Directory.Exists(folder) == false) {
                this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), folder + "フォルダが存在しません。", 2);
                return;
            }
            // 1-based count of rows visited, including unchecked ones, used for progress.
            int cc = 0; // カウント用

            //Progressbar remaker
            if (_Form1.checkBox3.Checked == true) {
                // Resets the bar, shows the row total, then sets the bar's range to that total.
                try {
                    this._Form1.Invoke(new progDelegate(_Form1.prog), 0, 1);
                    this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), _Form1.dataGridView1.Rows.Count.ToString(), 5);
                    this._Form1.Invoke(new progDelegate(_Form1.prog), _Form1.dataGridView1.Rows.Count, 2);
                } catch (System.Exception er) {
                    this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), er.Message, 2);
                }
            }

            foreach (DataGridViewRow r in this._Form1.dataGridView1.Rows) {
                // すぐ戻る処理
                if (this._Form1.stop_flag == false) {
                    // The loop only keeps running while stop_flag is true. Leaving here skips the
                    // closing "finished" message.
                    return;
                }

                cc++;
                //Progressbarを変更
                if (_Form1.checkBox3.Checked == true) {
                    try {
                        this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), cc.ToString(), 6);
                        // Keeps the bar value from exceeding the range set before the loop.
                        if (cc <= _Form1.dataGridView1.Rows.Count) {
                            this._Form1.Invoke(new progDelegate(_Form1.prog), cc, 3);
                        }
                    } catch (System.Exception er) {
                        this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), er.Message, 2);
                    }
                }

                try {
                    // Column 0 is the check box and column 2 the source path. A row with an empty
                    // check cell or path throws here and is skipped without a message.
                    if ((bool)r.Cells[0].Value == true) {
                        //元画像
                        string before = r.Cells[2].Value.ToString();

                        //後画像
                        string fname = System.IO.Path.GetFileName(before);
                        // Only the file name is kept, so two sources with the same name in
                        // different folders share one target; the first to arrive wins and later
                        // ones are skipped by the check below.
                        string after = folder + "\\" + fname;
                        // A missing source or an existing target skips the row silently, without
                        // calling copy.
                        if (File.Exists(before) && !File.Exists(after)) {
                            //コピーを実行
                            copy(before, after);
                        }
                    }

                } catch (System.Exception) {

                }
            }
            // Shown only when the loop ran to the end without a stop.
            this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), "終わりました。", 2);
        }
        public void move_func() {
            //移動元と移動先の記録。重複確認用。
            dic_List = new Dictionary<string, string>();
            // Both records are fresh for each run, so nothing carries over from an earlier move.
            before_List = new List<string>();

            // 移動先フォルダー
            string folder = _Form1.textBox3.Text;
            //空っぽ
            if (string.IsNullOrEmpty(folder)) {
                this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), folder + "フォルダが空です。", 2);
                return;
            }
            //フォルダ存在チェック
            if (Directory.Exists(folder) == false) {
                this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), folder + "フォルダが存在しません。", 2);
                return;
            }
            int cc = 0; // カウント用

            //Progressbar remaker
            if (_Form1.checkBox3.Checked == true) {
                try {
                    this._Form1.Invoke(new progDelegate(_Form1.prog), 0, 1);
                    this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), _Form1.dataGridView1.Rows.Count.ToString(), 5);
                    this._Form1.Invoke(new progDelegate(_Form1.prog), _Form1.dataGridView1.Rows.Count, 2);
                } catch (System.Exception er) {
                    this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), er.Message, 2);
                }
            }

            foreach (DataGridViewRow r in this._Form1.dataGridView1.Rows) {
                // すぐ戻る処理
                if (this._Form1.stop_flag == false) {
                    return;
                }

                cc++;
                //Progressbarを変更
                if (_Form1.checkBox3.Checked == true) {
                    try {
                        this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), cc.ToString(), 6);
                        if (cc <= _Form1.dataGridView1.Rows.Count) {
                            this._Form1.Invoke(new progDelegate(_Form1.prog), cc, 3);
                        }
                    } catch (System.Exception er) {
                        this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), er.Message, 2);
                    }
                }

                try {
                    if ((bool)r.Cells[0].Value == true) {
                        //元画像
                        string before = r.Cells[2].Value.ToString();

                        //後画像
                        string fname = System.IO.Path.GetFileName(before);
                        string after = folder + "\\" + fname;


                        //同じ画像の移動元と移動先を一度だけ記録する。
                        if (before_List.Contains(before) == false) {
                            before_List.Add(before);
                            // The target is recorded even if the move below is skipped or fails.
                            dic_List.Add(before, after);
                        }


                        // Same skip rule as copy_func: the source must exist and the target must
                        // not.
                        if (File.Exists(before) && !File.Exists(after)) {
                            //移動を実行
                            move(before, after);
                        }
                    }

                } catch (System.Exception) {

                }
            }
            this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), "終わりました。", 2);
        }
        /// <summary>
        /// Unlike copy and move, no target folder is needed and no progress bar is updated.
        /// </summary>
        public void del_func() {
            //削除
            foreach (DataGridViewRow r in this._Form1.dataGridView1.Rows) {
                // すぐ戻る処理
                if (this._Form1.stop_flag == false) {
                    return;
                }
                try {
                    // Rows whose check cell is empty, or whose path cell is null, throw and are
                    // skipped without a message.
                    if ((bool)r.Cells[0].Value == true) {
                        //元画像
                        string before = r.Cells[2].Value.ToString();
                        //元画像の存在チェック
                        if (File.Exists(before)) {
                            // The existence check here means del is only reached for files that
                            // were present when the row was read.
                            del(before);
                        }
                    }
                } catch (System.Exception) {

                }
            }
            // Reached only if stop_flag stayed true for every row.
            this._Form1.Invoke(new del_mes(_Form1.mes1_kansu), "終わりました。", 2);
        }
    }
}
