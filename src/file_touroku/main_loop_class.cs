/*
 * Finds duplicate and similar images for a Windows Forms window and reports them back to it. Each
 * entry point gathers file paths through folder_get, which may record the folder in folder.txt. It
 * then either passes them to table_insert or, for the similar-image search, to search2.
 * table_insert hashes every path with the image-hash algorithm selected on the form, in sequence
 * or with Parallel.ForEach, and hands the path-to-hash map to table_insert2. table_insert2 groups
 * files with equal hashes, sorts each group by the chosen key, sets the check column and sends the
 * table to the form's grid. All run state lives on Form1: a false stop_flag aborts loops, end_flag
 * turns true once a run finishes, and every label, progress, animation and grid update goes
 * through Form1.Invoke.
 */
using CoenM.ImageHash;
using CoenM.ImageHash.HashAlgorithms;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace file_touroku
{
    /// <summary>
    /// Keeps no data of its own between runs apart from the form reference. Every option is read
    /// from Form1 controls, and all output is marshalled onto the form's thread with Invoke, which
    /// is what lets these methods be called from a thread other than the UI thread.
    /// </summary>
    public class main_loop_class
    {
        //フォーム1
        private Form1 _Form1 = null;

        /// <summary>
        /// Stores the form that supplies every option and flag and receives every message; no work
        /// starts until one of the public entry points is called.
        /// </summary>
        public main_loop_class(Form1 form1)
        {
            //フォーム1
            _Form1 = form1;
        }
        //主ループ
        public void d_d_start()
        {
            //ファイルリスト一時配列
            List<string> files_Arraylists = new List<string>();

            //スタート・ストップボタン
            _Form1.stop_flag = true;
            //終了フラグ
            _Form1.end_flag = false;
            //背景アニメを動かす。
            if (_Form1.checkBox5.Checked == true)
            {
                //Formの上にあるコントロールを操作できるInvoke()なので、スレッドセーフ
                _Form1.Invoke(new del_gif_anime(_Form1.gif_anime_start));
            }

            //時計を作る。
            Stopwatch stopWatch = new Stopwatch();
            //時計をスタート。
            stopWatch.Start();

            //
            //指定されたファイルとフォルダからファイルを読み取る。
            //

            foreach (var dropped_path in _Form1.strFileName)
            {
                // A false stop_flag means a stop was requested; checking before each dropped entry
                // lets a stop skip all entries not yet listed.
                if (_Form1.stop_flag == false)
                {
                    break;
                }

                //ファイルだったら
                if (File.Exists(dropped_path))
                {
                    // A dropped file is kept as is, without the image-extension filter that
                    // folder_get applies, so non-image files reach table_insert and only fail
                    // later when hashing returns 0.
                    files_Arraylists.Add(dropped_path);
                }
                //フォルダだったら
                if (Directory.Exists(dropped_path))
                {
                    // A dropped folder is expanded recursively by folder_get, which may also
                    // append it to folder.txt; a path that is neither an existing file nor an
                    // existing folder is skipped without a message.
                    files_Arraylists.AddRange(folder_get(dropped_path));
                }
                // Checked again after the folder walk, which can take long, so a stop requested
                // during it takes effect before the next dropped entry is listed.
                if (_Form1.stop_flag == false)
                {
                    break;
                }
            }//foreach (var dropped_path in _Form1.strFileName)

            // Runs even after a stop; table_insert and table_insert2 test stop_flag themselves and
            // return early, so the elapsed time and finish message below are still shown.
            table_insert(files_Arraylists);

            //
            //終わり、かかった時間を取得する。
            //
            try
            {
                stopWatch.Stop();

                //ラベルにかかった時間を加える。
                TimeSpan ts = stopWatch.Elapsed;
                // Builds the elapsed-time text from TimeSpan components. Example: 1 h 2 min 0 s
                // 350 ms gives "1時間2分350ミリ秒", while 0 h 0 min 5 s 120 ms gives just "5秒". Hours is
                // the 0-23 component, so whole days are not shown.
                string ts2 = "";
                if (ts.Hours != 0)
                {
                    ts2 += ts.Hours.ToString() + "時間";
                }
                if (ts.Minutes != 0)
                {
                    ts2 += ts.Minutes.ToString() + "分";
                }
                // Seconds and milliseconds are exclusive: milliseconds appear only when the
                // seconds component is zero, so a run of exactly 3 minutes shows minutes followed
                // by milliseconds.
                if (ts.Seconds != 0)
                {
                    ts2 += ts.Seconds.ToString() + "秒";
                }
                else
                {
                    ts2 += ts.Milliseconds.ToString() + "ミリ秒";
                }
                // Invoke waits for the form to handle the message, so the time is displayed before
                // the animation is stopped.
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ts2, 2);
            }
            catch (Exception ex)
            {
                // A failure while building or showing the time text is shown as a message instead,
                // so the animation stop and end_flag below are still reached.
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
            }

            //背景アニメを止める。
            if (_Form1.checkBox5.Checked == true)
            {
                //Formの上にあるコントロールを操作できるInvoke()なので、スレッドセーフ
                _Form1.Invoke(new del_gif_anime(_Form1.gif_anime_func));
            }

            // end_flag is set only after this synchronous Invoke returns, so anything polling
            // end_flag sees completion after the last message has been handled.
            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "終わりました。", 2);

            //終了フラグ
            _Form1.end_flag = true;
        }

        //ファイルの履歴を保存
        //folder.txt
        private void write_text_sub(string path)
        {
            // A relative name, so folder.txt resolves against the process's current working
            // directory, which is not necessarily the program folder used by search2.
            string txt_filepath1 = "folder.txt";
            // Stays null when the file is missing or cannot be read; the path is then treated as
            // new and appended.
            string[] first_check_texLines = null;

            //ファイルが存在するか確認する。
            if (File.Exists(txt_filepath1))
            {
                try
                {
                    // The whole history is re-read on every call, so each folder scan costs one
                    // full read of folder.txt.
                    first_check_texLines = File.ReadAllLines(txt_filepath1, Encoding.UTF8);
                }
                catch (Exception ex)
                {
                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                }
            }

            bool already_saved = false;

            if (first_check_texLines != null)
            {
                try
                {
                    if (first_check_texLines.Length > 0)
                    {
                        foreach (var a_first_check_texLines in first_check_texLines)
                        {
                            // The comparison is exact and case-sensitive, so the same folder typed
                            // with different letter case or a trailing backslash counts as new and
                            // is stored again.
                            if (path == a_first_check_texLines)
                            {
                                already_saved = true;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                }
            }
            //リストに同じパスが無い
            if (already_saved == false)
            {
                //値を乗せる。
                StreamWriter sw = null;
                try
                {
                    // Append mode creates folder.txt when it does not exist and otherwise adds one
                    // UTF-8 line per new folder.
                    sw = new StreamWriter(txt_filepath1, true, Encoding.UTF8);

                    sw.WriteLine(path);
                }
                catch (Exception ex)
                {
                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                }
                finally
                {
                    // Closing in finally releases the file handle even when WriteLine throws; a
                    // failure while closing is only reported.
                    if (sw != null)
                    {
                        try
                        {
                            sw.Close();
                        }
                        catch (Exception ex)
                        {
                            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                        }
                    }
                }
            }
        }//private void write_text_sub(string path)


        #region カレントフォルダ直下のフォルダを開く




        //カレントフォルダ直下のフォルダを開く
        public void open_start(string folder)
        {
            // An empty or missing folder returns before stop_flag, end_flag or the animation are
            // touched, so end_flag keeps whatever value the previous run left.
            if (string.IsNullOrEmpty(folder))
            {
                return;
            }
            if (!(Directory.Exists(folder)))
            {
                return;
            }

            //スタート・ストップボタン
            _Form1.stop_flag = true;
            //終了フラグ
            _Form1.end_flag = false;

            //背景アニメを動かす。
            if (_Form1.checkBox5.Checked == true)
            {
                //Formの上にあるコントロールを操作できるInvoke()なので、スレッドセーフ
                _Form1.Invoke(new del_gif_anime(_Form1.gif_anime_start));
            }

            //時計を作る。
            Stopwatch stopWatch = new Stopwatch();
            //時計をスタート。
            stopWatch.Start();

            //ファイルリスト一時配列
            List<string> str_list = folder_get(folder);

            //データテーブルに登録
            table_insert(str_list);

            //
            //終わり、かかった時間を取得する。
            //
            stopWatch.Stop();

            //ラベルにかかった時間を加える。
            TimeSpan ts = stopWatch.Elapsed;
            // Same duration text as the other entry points: hours and minutes only when non-zero,
            // then seconds, or milliseconds when the seconds component is zero. Unlike them, this
            // copy is not wrapped in try.
            string ts2 = "";
            if (ts.Hours != 0)
            {
                ts2 += ts.Hours.ToString() + "時間";
            }
            if (ts.Minutes != 0)
            {
                ts2 += ts.Minutes.ToString() + "分";
            }
            if (ts.Seconds != 0)
            {
                ts2 += ts.Seconds.ToString() + "秒";
            }
            else
            {
                ts2 += ts.Milliseconds.ToString() + "ミリ秒";
            }
            // Elapsed time is shown before the animation stops and before the finish message.
            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ts2, 2);

            //背景アニメを止める。
            if (_Form1.checkBox5.Checked == true)
            {
                //Formの上にあるコントロールを操作できるInvoke()なので、スレッドセーフ
                _Form1.Invoke(new del_gif_anime(_Form1.gif_anime_func));
            }

            // Finish message; end_flag follows so the completion signal comes after every message
            // of this run.
            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "終わりました。", 2);

            //終了フラグ
            _Form1.end_flag = true;
        }//public void open_start(string folder)
        #endregion

        //データテーブルに登録2(ファイルに保存されているハッシュのリストから、同じハッシュを整理する。)
        public void table_insert2(ConcurrentDictionary<string, ulong> hash_pair_lists)
        {
            // Runs in two passes: the first copies every hashed file with its date, size and
            // dimensions into dataTable1 and collects the distinct hashes; the second builds
            // dataTable2 from each hash shared by two or more files.
            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "取得したデータを整理します。", 2);

            //一時データテーブルを作成
            System.Data.DataTable dataTable1 = new System.Data.DataTable("table1");
            // dataTable1 is only a working table for filtering and sorting; dataTable2 has the
            // check column and is the one handed to the form's grid.
            System.Data.DataTable dataTable2 = new System.Data.DataTable("table2");

            //データテーブルに列を追加する。
            dataTable1.Columns.Add("path", typeof(string));
            // Stored as ulong so the group queries can cast the column back with (ulong) and
            // compare it with the values in hashLists.
            dataTable1.Columns.Add("hash", typeof(ulong));
            dataTable1.Columns.Add("date", typeof(DateTime));
            // size is the numeric length used when sorting by size, while GetDetails_size keeps
            // the length as text for display in the grid.
            dataTable1.Columns.Add("size", typeof(long));
            // width stays 0 when the image cannot be opened, so such files sort as the narrowest
            // in width ordering.
            dataTable1.Columns.Add("width", typeof(int));
            dataTable1.Columns.Add("width_height", typeof(string));
            dataTable1.Columns.Add("GetDetails_size", typeof(string));

            //データテーブルに列を追加する。
            dataTable2.Columns.Add("check", typeof(bool));
            dataTable2.Columns.Add("name", typeof(string));
            dataTable2.Columns.Add("path", typeof(string));
            dataTable2.Columns.Add("hash", typeof(ulong));
            dataTable2.Columns.Add("date", typeof(DateTime));
            dataTable2.Columns.Add("GetDetails_size", typeof(string));
            dataTable2.Columns.Add("width_height", typeof(string));

            //プログレスバー
            if (_Form1.checkBox3.Checked == true)
            {
                //最大値をクリア
                _Form1.Invoke(new progDelegate(_Form1.prog), 0, 1);
                //最大値
                try
                {
                    // The dictionary count is sent both as a message and to prog, so the first
                    // progress range is the number of hashed files.
                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), hash_pair_lists.Count.ToString(), 5);
                    _Form1.Invoke(new progDelegate(_Form1.prog), hash_pair_lists.Count, 2);
                }
                catch (Exception ex)
                {
                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                }
            }//プログレスバー


            try
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "取得ファイル数：" + hash_pair_lists.Count.ToString(), 2);
            }
            catch (Exception ex)
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
            }

            // Distinct hash values in first-seen order; they drive the second pass and their count
            // becomes the second progress range. Contains is a linear scan, so this grows with the
            // square of the number of distinct hashes.
            List<ulong> hashLists = new List<ulong>();

            int count2 = 0;

            //2.dataTable１に保存。
            foreach (KeyValuePair<string, ulong> item in hash_pair_lists)
            {
                string path = "";
                try
                {
                    path = item.Key;
                }
                catch (Exception)
                {
                }

                // Returning here drops both tables, so after a stop nothing reaches the grid and
                // no duplicate count is shown.
                if (_Form1.stop_flag == false)
                {
                    return;
                }

                count2 += 1;

                //プログレスバー
                if (_Form1.checkBox3.Checked == true)
                {
                    //値
                    try
                    {
                        // count2 starts at 1 for the first file and never exceeds the dictionary
                        // count in this single-threaded loop, so the bound test always passes
                        // here.
                        _Form1.Invoke(new del_mes(_Form1.mes1_kansu), count2.ToString(), 6);
                        //プログレスバー
                        if (count2 <= hash_pair_lists.Count)
                        {
                            _Form1.Invoke(new progDelegate(_Form1.prog), count2, 3);
                        }
                    }
                    catch (Exception ex)
                    {
                        _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                    }
                }//プログレスバー
                //
                //取得したハッシュを代入する変数
                ulong get_hash2 = 0;
                try
                {
                    get_hash2 = item.Value;
                }
                catch (Exception)
                {
                }

                // table_insert never stores 0, and here too a zero hash is reported and left out
                // of both tables, so 0 can never form a duplicate group.
                if (get_hash2 == 0)
                {
                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), path + "：ハッシュが取得できません。", 2);
                }
                else
                {
                    //取得したハッシュをリストに加える。
                    if (!(hashLists.Contains(get_hash2)))
                    {
                        // Only the first occurrence of a value is kept, so each shared hash is
                        // processed once in the second pass however many files carry it.
                        hashLists.Add(get_hash2);
                    }
                    try
                    {
                        //
                        //DataTableにハッシュを登録
                        //
                        DataRow dataRow = dataTable1.NewRow();

                        //ファイルサイズ。
                        string file_size_str = "";
                        //画像の幅
                        int width = 0;
                        //画像の高さ
                        int height_int = 0;
                        //横×縦
                        string width_height = "";
                        //横
                        string width_str = "";
                        //縦
                        string height_str = "";

                        //写真のファイルの情報
                        DateTime dateTime = DateTime.Now;

                        // One try covers date, length and dimensions. If the image fails to open,
                        // date and file_size_str are already set but width stays 0 and the
                        // dimension strings stay empty, so width_height stays empty.
                        // GetLastWriteTime does not throw for a missing file; the Length read
                        // does.
                        try
                        {
                            //更新日取得
                            dateTime = File.GetLastWriteTime(path);
                            var file = new FileInfo(path);
                            file_size_str = file.Length.ToString();

                            // The image is decoded only to read its size; using disposes it so the
                            // file is not left locked by Image.FromFile.
                            using (Image image = Image.FromFile(path))
                            {
                                width = image.Width;
                                height_int = image.Height;
                            }

                            //幅
                            width_str = width.ToString();
                            //高さ
                            height_str = height_int.ToString();
                        }
                        catch (Exception ex)
                        {
                            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                        }
                        //
                        //横×縦
                        //
                        if (!(string.IsNullOrEmpty(width_str)))
                        {
                            if (!(string.IsNullOrEmpty(height_str)))
                            {
                                //入力が数字かチェックする。大文字小文字無視。
                                if ((System.Text.RegularExpressions.Regex.IsMatch(width_str, "^[0-9]+$", System.Text.RegularExpressions.RegexOptions.IgnoreCase)))
                                {
                                    //入力が数字かチェックする。大文字小文字無視。
                                    if ((System.Text.RegularExpressions.Regex.IsMatch(height_str, "^[0-9]+$", System.Text.RegularExpressions.RegexOptions.IgnoreCase)))
                                    {
                                        width_height = width_str + "x" + height_str;
                                    }
                                }
                            }
                        }

                        // The length is read again for the numeric size; if the file disappeared
                        // since hashing this throws and the file gets no row, so it cannot appear
                        // in any group even though its hash is still in hashLists.
                        try
                        {
                            var file = new FileInfo(path);
                            long size = file.Length;

                            dataRow["path"] = path;
                            dataRow["hash"] = get_hash2;
                            dataRow["date"] = dateTime;
                            dataRow["size"] = size;
                            dataRow["width"] = width;
                            dataRow["width_height"] = width_height;
                            dataRow["GetDetails_size"] = file_size_str;
                            // Each successfully read file adds one row, so dataTable1 has at most
                            // as many rows as the dictionary has entries.
                            dataTable1.Rows.Add(dataRow);
                        }
                        catch (Exception ex)
                        {
                            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                        }
                    }
                    catch (Exception ex)
                    {
                        _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                    }
                }
            }//foreach (KeyValuePair<string, ulong> item in hash_pair_lists)

            //プログレスバーをリセット
            int count1_prog2 = 0;
            if (_Form1.checkBox3.Checked == true)
            {
                //最大値をクリア
                _Form1.Invoke(new progDelegate(_Form1.prog), 0, 1);
                //最大値
                try
                {
                    // The second progress range is the number of distinct hashes, not files, so
                    // the bar restarts and advances once per hash.
                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), hashLists.Count.ToString(), 5);
                    _Form1.Invoke(new progDelegate(_Form1.prog), hashLists.Count, 2);
                }
                catch (Exception ex)
                {
                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                }
            }//プログレスバー

            //3.同じハッシュのデータが複数あったら、重複リストに加える。

            //
            //ハッシュのリストを取り出す。
            //
            foreach (ulong hash_ulong in hashLists)
            {
                // A stop between groups abandons dataTable2 as well, so groups already built are
                // never shown.
                if (_Form1.stop_flag == false)
                {
                    return;
                }

                count1_prog2 += 1;

                //プログレスバー
                if (_Form1.checkBox3.Checked == true)
                {
                    //値
                    if (count1_prog2 <= hashLists.Count)
                    {
                        try
                        {
                            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), count1_prog2.ToString(), 6);
                            _Form1.Invoke(new progDelegate(_Form1.prog), count1_prog2, 3);
                        }
                        catch (Exception ex)
                        {
                            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                        }
                    }
                }//プログレスバー

                //
                //同じハッシュのデータを並び替える。
                //
                int filecount2 = 0;

                // LINQ to DataSet queries are deferred: kyu_dataRow2 is evaluated when enumerated
                // below, and filecount2 counts the same filter in a separate pass over dataTable1.
                System.Data.OrderedEnumerableRowCollection<DataRow> kyu_dataRow2 = null;
                // Each sort choice is a separate if, so the query from the last matching test is
                // kept. When none of the tested buttons is checked, kyu_dataRow2 stays null and
                // filecount2 stays 0, and the hash yields no rows.
                try
                {
                    //降順(大→小)
                    if (_Form1.radioButton12.Checked == true)
                    {
                        //ファイルサイズの大きい順に並び替える。
                        kyu_dataRow2 = from x in dataTable1.AsEnumerable()
                                       where (ulong)x["hash"] == hash_ulong
                                       orderby x["size"] descending
                                       select x;
                        //データテーブルの数を取得する。
                        filecount2 = (from x in dataTable1.AsEnumerable()
                                      where (ulong)x["hash"] == hash_ulong
                                      orderby x["size"] descending
                                      select x
                                              ).Count();
                    }
                    //昇順(小→大)
                    if (_Form1.radioButton11.Checked == true)
                    {
                        //ファイルサイズの小さい順に並び替える。
                        kyu_dataRow2 = from x in dataTable1.AsEnumerable()
                                       where (ulong)x["hash"] == hash_ulong
                                       orderby x["size"] ascending
                                       select x;
                        //データテーブルの数を取得する。
                        filecount2 = (from x in dataTable1.AsEnumerable()
                                      where (ulong)x["hash"] == hash_ulong
                                      orderby x["size"] ascending
                                      select x
                                              ).Count();
                    }

                    //
                    //日付の古い順
                    //
                    if (_Form1.radioButton8.Checked == true)
                    {
                        //日付の古い順に並び替える。
                        kyu_dataRow2 = from x in dataTable1.AsEnumerable()
                                       where (ulong)x["hash"] == hash_ulong
                                       orderby x["date"] ascending
                                       select x;
                        //データテーブルの数を取得する。
                        filecount2 = (from x in dataTable1.AsEnumerable()
                                      where (ulong)x["hash"] == hash_ulong
                                      orderby x["date"] ascending
                                      select x
                                              ).Count();
                    }
                    //日付の新しい順
                    if (_Form1.radioButton10.Checked == true)
                    {
                        //日付の新しい順に並び替える。
                        kyu_dataRow2 = from x in dataTable1.AsEnumerable()
                                       where (ulong)x["hash"] == hash_ulong
                                       orderby x["date"] descending
                                       select x;
                        //データテーブルの数を取得する。
                        filecount2 = (from x in dataTable1.AsEnumerable()
                                      where (ulong)x["hash"] == hash_ulong
                                      orderby x["date"] descending
                                      select x
                                          ).Count();
                    }
                    //
                    //入力した文字で選ぶ
                    //
                    if (_Form1.radioButton19.Checked == true || _Form1.radioButton18.Checked == true)
                    {
                        //日付の新しい順に並び替える。
                        kyu_dataRow2 = from x in dataTable1.AsEnumerable()
                                       where (ulong)x["hash"] == hash_ulong
                                       orderby x["date"] descending
                                       select x;
                        //データテーブルの数を取得する。
                        filecount2 = (from x in dataTable1.AsEnumerable()
                                      where (ulong)x["hash"] == hash_ulong
                                      orderby x["date"] descending
                                      select x
                                              ).Count();
                    }
                    //
                    //幅
                    //
                    if (_Form1.radioButton13.Checked == true)
                    {
                        //幅の大きい順に並び替える。
                        kyu_dataRow2 = from x in dataTable1.AsEnumerable()
                                       where (ulong)x["hash"] == hash_ulong
                                       orderby x["width"] descending
                                       select x;
                        //データテーブルの数を取得する。
                        filecount2 = (from x in dataTable1.AsEnumerable()
                                      where (ulong)x["hash"] == hash_ulong
                                      orderby x["width"] descending
                                      select x
                                              ).Count();
                    }

                    // LINQ ordering is stable, so files with equal keys keep dataTable1 order,
                    // which follows the ConcurrentDictionary's enumeration order rather than the
                    // order in which paths were listed.
                    if (_Form1.radioButton14.Checked == true)
                    {
                        //幅の小さい順に並び替える。
                        kyu_dataRow2 = from x in dataTable1.AsEnumerable()
                                       where (ulong)x["hash"] == hash_ulong
                                       orderby x["width"] ascending
                                       select x;
                        //データテーブルの数を取得する。
                        filecount2 = (from x in dataTable1.AsEnumerable()
                                      where (ulong)x["hash"] == hash_ulong
                                      orderby x["width"] ascending
                                      select x
                                              ).Count();
                    }
                    //昇順(小→大)
                    if (_Form1.radioButton11.Checked == true)
                    {
                        //ファイルサイズの小さい順に並び替える。
                        kyu_dataRow2 = from x in dataTable1.AsEnumerable()
                                       where (ulong)x["hash"] == hash_ulong
                                       orderby x["size"] ascending
                                       select x;
                        //データテーブルの数を取得する。
                        filecount2 = (from x in dataTable1.AsEnumerable()
                                      where (ulong)x["hash"] == hash_ulong
                                      orderby x["size"] ascending
                                      select x
                                              ).Count();
                    }
                }
                catch (Exception ex)
                {
                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                }

                // Only hashes carried by at least two rows produce output; a hash seen once adds
                // nothing to dataTable2, and with no sort option matched the count is 0 and the
                // group is skipped.
                if (filecount2 > 1)
                {
                    if (filecount2 > 1)
                    {
                        //入力した文字でチェックを付ける。
                        if (_Form1.radioButton19.Checked == true || _Form1.radioButton18.Checked == true)
                        {
                            //コピー挿入
                            foreach (DataRow dataRow in kyu_dataRow2)
                            {
                                // A stop inside a group returns from the whole method, so the
                                // partly filled dataTable2 is discarded.
                                if (_Form1.stop_flag == false)
                                {
                                    return;
                                }

                                try
                                {
                                    // Values are read back from dataTable1 by column name; a
                                    // failing cast or parse throws and only this row is skipped,
                                    // with the message shown.
                                    string text_kyu1 = dataRow["width_height"].ToString();
                                    string path_kyu1 = dataRow["path"].ToString();
                                    string filesize_kyu1_str = dataRow["GetDetails_size"].ToString();
                                    ulong hash_kyu1 = (ulong)dataRow["hash"];
                                    string FileName_kyu1 = Path.GetFileName(path_kyu1);
                                    long filesize_kyu1_int = (long)dataRow["size"];
                                    // The date goes through ToString and Parse in the current
                                    // culture, which drops the sub-second part of the last-write
                                    // time.
                                    var date_kyu1 = DateTime.Parse(dataRow["date"].ToString());

                                    // NewRow only creates a row with dataTable2's schema; it is
                                    // not part of the table until Rows.Add below succeeds.
                                    System.Data.DataRow dataRow2 = dataTable2.NewRow();

                                    //入力した文字を取得する。
                                    string moji_text1 = _Form1.textBox11.Text;

                                    //
                                    //入力した文字をパスから検索する。大文字小文字は無視する。
                                    //
                                    //入力した文字に一致するパスにチェックを付ける。
                                    if (_Form1.radioButton18.Checked == true)
                                    {
                                        // textBox11 is a regex pattern. With radioButton18 the
                                        // paths that match are checked; with radioButton19 the
                                        // paths that do not match are checked. An invalid
                                        // pattern throws, the row is skipped and the message is
                                        // shown.
                                        if ((Regex.IsMatch(path_kyu1, moji_text1, RegexOptions.IgnoreCase)) == true)
                                        {
                                            //チェックマーク
                                            dataRow2["check"] = true;
                                        }
                                        else
                                        {
                                            // With radioButton18 a non-matching path stays
                                            // unchecked, so files outside the pattern are left as
                                            // they are.
                                            dataRow2["check"] = false;
                                        }
                                    }
                                    //入力した文字に一致しないパスにチェックを付ける。
                                    if (_Form1.radioButton19.Checked == true)
                                    {
                                        // Inverse rule of the block above. An empty textBox11
                                        // matches every path, so with radioButton19 no row of the
                                        // group is checked and with radioButton18 every row is.
                                        if ((Regex.IsMatch(path_kyu1, moji_text1, RegexOptions.IgnoreCase)) == true)
                                        {
                                            //クリアする。
                                            dataRow2["check"] = false;
                                        }
                                        else
                                        {
                                            //チェックマーク
                                            dataRow2["check"] = true;
                                        }
                                    }

                                    //ファイル名
                                    dataRow2["name"] = FileName_kyu1;
                                    //パス
                                    dataRow2["path"] = path_kyu1;
                                    //ハッシュ
                                    dataRow2["hash"] = hash_kyu1;
                                    //日付
                                    dataRow2["date"] = date_kyu1;
                                    //ファイルサイズ
                                    if (!(string.IsNullOrEmpty(filesize_kyu1_str)))
                                    {
                                        // The text length from dataTable1 is preferred; it is
                                        // empty only when the first read failed before the length
                                        // was taken, and then the numeric size is used.
                                        dataRow2["GetDetails_size"] = filesize_kyu1_str;
                                    }
                                    else
                                    {
                                        // Reached only when the text form is empty; the numeric
                                        // size was read in a separate step, so it can still be
                                        // present.
                                        dataRow2["GetDetails_size"] = filesize_kyu1_int.ToString();
                                    }
                                    //横×縦
                                    dataRow2["width_height"] = text_kyu1;
                                    // Rows of one group are added consecutively in sorted order,
                                    // so the grid shows each duplicate set as a contiguous block.
                                    dataTable2.Rows.Add(dataRow2);
                                }
                                catch (Exception ex)
                                {
                                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                                }
                            }
                        }
                        else
                        {
                            // Counts rows within this group only. With descending size and sizes
                            // 500, 300 and 800, the 800 row comes first and is unchecked, while
                            // the 500 and 300 rows are checked, so exactly one file per group
                            // stays unmarked.
                            int group_row_count = 0;

                            //コピー挿入
                            foreach (DataRow dataRow in kyu_dataRow2)
                            {
                                if (_Form1.stop_flag == false)
                                {
                                    return;
                                }

                                // Incremented before the try, so a row that fails to copy still
                                // uses up its position and the next row is checked even if the
                                // first row was the one that failed.
                                group_row_count += 1;

                                try
                                {
                                    string text_kyu1 = dataRow["width_height"].ToString();
                                    string path_kyu1 = dataRow["path"].ToString();
                                    string filesize_kyu1_str = dataRow["GetDetails_size"].ToString();
                                    ulong hash_kyu1 = (ulong)dataRow["hash"];
                                    string FileName_kyu1 = Path.GetFileName(path_kyu1);
                                    long filesize_kyu1_int = (long)dataRow["size"];
                                    var date_kyu1 = DateTime.Parse(dataRow["date"].ToString());

                                    System.Data.DataRow dataRow2 = dataTable2.NewRow();

                                    //1つ目
                                    if (group_row_count == 1)
                                    {
                                        //クリアする
                                        dataRow2["check"] = false;
                                    }
                                    //2つ以上
                                    if (group_row_count > 1)
                                    {
                                        //チェックマーク
                                        dataRow2["check"] = true;
                                    }

                                    //ファイル名
                                    dataRow2["name"] = FileName_kyu1;
                                    //パス
                                    dataRow2["path"] = path_kyu1;
                                    //ハッシュ
                                    dataRow2["hash"] = hash_kyu1;
                                    //日付
                                    dataRow2["date"] = date_kyu1;
                                    //ファイルサイズ
                                    if (!(string.IsNullOrEmpty(filesize_kyu1_str)))
                                    {
                                        dataRow2["GetDetails_size"] = filesize_kyu1_str;
                                    }
                                    else
                                    {
                                        dataRow2["GetDetails_size"] = filesize_kyu1_int.ToString();
                                    }
                                    //横×縦
                                    dataRow2["width_height"] = text_kyu1;
                                    // Every copied row of a group with two or more files lands in
                                    // dataTable2, the first unchecked and the rest checked.
                                    dataTable2.Rows.Add(dataRow2);
                                }
                                catch (Exception ex)
                                {
                                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                                }
                            }//コピー挿入
                        }
                    }
                }
            }//ハッシュのリストを取り出す。

            // Both tests run but exactly one can be true; only a non-empty result is passed to
            // dataGridView_add, so with no duplicates the grid is not sent a table.
            if (dataTable2.Rows.Count == 0)
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "重複ファイルは無いです。", 2);
            }
            if (dataTable2.Rows.Count > 0)
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "重複ファイル数：" + dataTable2.Rows.Count.ToString(), 2);
                // The whole result table is handed to the form's grid method on the form's thread;
                // the row count above counts files in groups, not groups.
                _Form1.Invoke(new del_dataGridView(_Form1.dataGridView_add), dataTable2);
            }
        }

        //類似画像を検索する。Listに画像のパスを入れて、ParallelのForEachで、1行ずつ取り出す。
        public void search2(List<string> files_Arraylists)
        {
            //プログラムのフォルダ
            string app_Dir = AppContext.BaseDirectory;

            //ハッシュ
            ulong imageHash2 = 0;

            //ファイルストリーム
            System.IO.FileStream fs = null;

            // Reference image whose hash every candidate is compared with; it must be an existing
            // file.
            string path2 = (_Form1.textBox14.Text);

            //一致率が何%なら一致したとみなすか。
            double percent_d = 0;
            //0~100パーセント

            //
            //テキストボックスが空ではないか。
            //
            if (string.IsNullOrEmpty(path2))
            {
                // Returns before any hashing, leaving stop_flag, end_flag and the animation as
                // bt_search set them; bt_search still shows the time and finish message.
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "比較する画像ファイルのパスが空です。", 2);
                return;
            }

            //
            //一致率が何%なら一致したとみなすか。
            //
            string percent_str = (_Form1.textBox15.Text);
            // Threshold text from textBox15; the comparison further down is strictly greater, so
            // the value itself is not accepted.
            if (string.IsNullOrEmpty(percent_str))
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "類似画像検索で検出する一致率が空です。。", 2);
                return;
            }

            //
            //doubleにキャスト
            //
            try
            {
                // If the text does not parse, the error is shown and nothing is searched.
                percent_d = Double.Parse(percent_str);
            }
            catch (Exception ex)
            {
                // A non-numeric threshold is reported and the search ends before the reference is
                // opened.
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                return;
            }

            // Checked after the threshold so both inputs are validated before the reference file
            // is read.
            if (!(File.Exists(path2)))
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), path2 + "が存在しません。", 2);
                return;
            }

            //検査するパスをラベルに表示する。
            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), path2 + "の類似画像を検索します。", 2);

            //ハッシュを取得する。
            try
            {
                // The reference is hashed with the same radio-button choice as the candidates
                // below, which the similarity comparison relies on; if none of radioButton15-17 is
                // checked the hash stays 0 and the search stops.
                fs = System.IO.File.OpenRead(path2);

                if (_Form1.radioButton17.Checked == true)
                {
                    AverageHash averageHash = new AverageHash();
                    imageHash2 = ImageHashExtensions.Hash(averageHash, fs);
                }
                if (_Form1.radioButton16.Checked == true)
                {
                    PerceptualHash perceptualHash = new PerceptualHash();
                    imageHash2 = ImageHashExtensions.Hash(perceptualHash, fs);
                }
                if (_Form1.radioButton15.Checked == true)
                {
                    DifferenceHash differenceHash = new DifferenceHash();
                    imageHash2 = ImageHashExtensions.Hash(differenceHash, fs);
                }
            }
            catch (Exception ex)
            {
                // Hash errors for the reference go to the console only; the form learns of them
                // through the zero check below.
                Console.WriteLine(ex.Message);
            }
            finally
            {
                if (fs != null)
                {
                    try
                    {
                        // Close already releases the stream; Dispose after it does nothing
                        // further, and any error from either is written to the console.
                        fs.Close();
                        fs.Dispose();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            }

            // Without the reference hash there is nothing to compare with, so the search ends.
            if (imageHash2 == 0)
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "：ハッシュが取得できません。", 2);
                return;
            }

            //スレッド用
            System.Threading.Tasks.ParallelOptions parallelOptions1 = new System.Threading.Tasks.ParallelOptions();

            //Array配列の、要素数をstring配列に指定して取得する。
            string[] string_lists = files_Arraylists.ToArray();

            // Thread settings are read only when parallel mode is on; otherwise parallelOptions1
            // is never used.
            if (_Form1.checkBox8.Checked == true)
            {
                string thread_text = (_Form1.textBox10.Text);

                //指定スレッド数
                int threadct = 1;
                if (!(string.IsNullOrEmpty(thread_text)))
                {
                    try
                    {
                        // A non-numeric thread count is reported and threadct stays 1.
                        threadct = int.Parse(thread_text);
                    }
                    catch (Exception ex)
                    {
                        _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                    }
                }

                // Shows the raw text, not the clamped value, so "8" is shown even when only 3
                // files cap the degree at 3.
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "スレッド数：" + thread_text, 2);

                //threadctの値が、get_ulrのサイズより大きければ、get_urlのサイズの値にし、MaxDegreeOfParallelism最大並列度に値を代入する。
                try
                {
                    // Clamps to 1..file count. Example: "8" with 3 files gives 3; "0", "-2" or an
                    // empty file list give 1. MaxDegreeOfParallelism accepts only -1 or a positive
                    // value, so the lower bound keeps the setter from throwing.
                    if (threadct > string_lists.Length)
                    {
                        threadct = string_lists.Length;
                    }
                    if (threadct < 1)
                    {
                        threadct = 1;
                    }
                    //値を持たせる。並列度を指定する。
                    parallelOptions1.MaxDegreeOfParallelism = threadct;
                }
                catch (Exception ex)
                {
                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                }
            }

            // Announces the hashing pass; after this, each file is hashed and compared immediately
            // instead of being collected as in table_insert.
            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "ハッシュを取得します。", 2);

            // Shared by the parallel branch, where it is updated only through
            // Interlocked.Increment.
            int count2 = 0;

            //プログレスバー
            if (_Form1.checkBox3.Checked == true)
            {
                //値
                try
                {
                    // The progress range is the number of listed files, including those the
                    // textBox7 pattern will later skip.
                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), string_lists.Length.ToString(), 5);
                    _Form1.Invoke(new progDelegate(_Form1.prog), string_lists.Length, 2);
                }
                catch (Exception ex)
                {
                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                }
            }//プログレスバー

            //処理を実行し、foreachバリエーション。
            if (_Form1.checkBox8.Checked == false)
            {
                // Sequential variant, used when checkBox8 is off; files are hashed and compared
                // one at a time in list order.
                foreach (string get_url in files_Arraylists)
                {
                    // A stop returns from search2 at once; files already copied stay copied.
                    if (_Form1.stop_flag == false)
                    {
                        return;
                    }

                    // Counts every listed file, matched or not, so the progress reaches the list
                    // length even when the pattern filters out most files.
                    count2 += 1;

                    //入力が文字か確認する。大文字小文字は無視する。
                    string moji_text1 = _Form1.textBox7.Text;
                    //プログレスバー
                    if (_Form1.checkBox3.Checked == true)
                    {
                        //値
                        try
                        {
                            // The counter is also sent as a message, then to prog while it is
                            // within the range set earlier.
                            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), count2.ToString(), 6);
                            if (count2 <= string_lists.Length)
                            {
                                _Form1.Invoke(new progDelegate(_Form1.prog), count2, 3);
                            }
                        }
                        catch (Exception ex)
                        {
                            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                        }
                    }//プログレスバー

                    //入力が文字か確認する。大文字小文字は無視する。
                    if (Regex.IsMatch(get_url, moji_text1, RegexOptions.IgnoreCase))
                    {
                        //
                        //ハッシュ取得 初期化
                        //
                        //ハッシュを代入する変数
                        ulong main_hash_ulong = 0;

                        // textBox7 is used as a regular expression on the full path, re-read for
                        // every file; an empty box matches every path, and an invalid pattern
                        // throws out of search2 into the catch in bt_search.
                        System.IO.FileStream file_stream = null;
                        try
                        {
                            // Opened read-only for the hash library; the finally block closes the
                            // stream whichever branch runs.
                            file_stream = System.IO.File.OpenRead(get_url);


                            if (_Form1.radioButton17.Checked == true)
                            {
                                AverageHash averageHash = new AverageHash();
                                main_hash_ulong = ImageHashExtensions.Hash(averageHash, file_stream);
                            }
                            if (_Form1.radioButton16.Checked == true)
                            {
                                PerceptualHash perceptualHash = new PerceptualHash();
                                main_hash_ulong = ImageHashExtensions.Hash(perceptualHash, file_stream);
                            }
                            if (_Form1.radioButton15.Checked == true)
                            {
                                DifferenceHash differenceHash = new DifferenceHash();
                                main_hash_ulong = ImageHashExtensions.Hash(differenceHash, file_stream);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Unreadable or non-image files leave the hash at 0 and are reported
                            // by the zero check below rather than here.
                            Console.WriteLine(ex.Message);
                        }
                        finally
                        {
                            if (file_stream != null)
                            {
                                try
                                {
                                    file_stream.Close();
                                    file_stream.Dispose();
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }

                        // Zero doubles as the failure value, so an image whose real hash is 0 is
                        // also reported as unreadable.
                        if (main_hash_ulong == 0)
                        {
                            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), get_url + "：ハッシュが取得できません。", 2);
                        }
                        else
                        {
                            // Similarity is a percentage of matching bits between the two 64-bit
                            // hashes. Example: 3 differing bits give 61/64 × 100 = 95.3125, which
                            // passes a threshold of 95; a threshold of 100 accepts nothing, not
                            // even an identical image.
                            double similarity = CompareHash.Similarity(main_hash_ulong, imageHash2);

                            //ハッシュを比較する。
                            if (percent_d < similarity)
                            {
                                // Each match is announced with its similarity value before the
                                // copy is attempted.
                                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), get_url + ":一致率:" + similarity.ToString() + "：一致率が高いのでコピーします。", 2);

                                //プログラムのフォルダにファイル名だけをつけて保存する。
                                string file_name = Path.GetFileName(get_url);
                                // BaseDirectory ends with a separator, so concatenation puts the
                                // copy in the program folder under the bare file name; matches
                                // with the same name from different folders share one target, and
                                // only the first is copied.
                                string copy_path = app_Dir + file_name;

                                //
                                //画像ファイルをコピー
                                //
                                //存在するか確認する。
                                if ((File.Exists(get_url)))
                                {
                                    //存在するか確認する。
                                    if (!(File.Exists(copy_path)))
                                    {
                                        // An existing target is left untouched rather than
                                        // overwritten; a failed copy is reported and the loop
                                        // continues with the next file.
                                        try
                                        {
                                            //ファイルをコピーする。
                                            File.Copy(get_url, copy_path);
                                        }
                                        catch (Exception ex)
                                        {
                                            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                                        }
                                    }
                                }
                            }
                        }//ハッシュを比較する。
                    }
                }
            }//処理を実行し、foreachバリエーション。
             //処理を実行し、Parallel.ForEachバリエーション。
            if (_Form1.checkBox8.Checked == true)
            {
                // Parallel variant: items run concurrently and in no fixed order, so messages and
                // copies of different files interleave.
                System.Threading.Tasks.Parallel.ForEach(string_lists, parallelOptions1, get_url =>
                {
                    // return only ends this item; each remaining item sees the flag and skips, so
                    // items already running finish their hash and copy.
                    if (_Form1.stop_flag == false)
                    {
                        return;
                    }

                    // The value shown is read after the increment and may include other workers'
                    // increments, so progress values can arrive out of order or repeat.
                    System.Threading.Interlocked.Increment(ref count2);

                    //入力が文字か確認する。大文字小文字は無視する。
                    string moji_text1 = _Form1.textBox7.Text;
                    //プログレスバー
                    if (_Form1.checkBox3.Checked == true)
                    {
                        //値
                        try
                        {
                            // Each Invoke blocks the worker until the form handles it, so progress
                            // updates also pace the parallel loop on the form's thread.
                            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), count2.ToString(), 6);
                            if (count2 <= string_lists.Length)
                            {
                                _Form1.Invoke(new progDelegate(_Form1.prog), count2, 3);
                            }
                        }
                        catch (Exception ex)
                        {
                            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                        }
                    }
                    //プログレスバー

                    //入力が文字か確認する。大文字小文字は無視する。
                    if ((Regex.IsMatch(get_url, moji_text1, RegexOptions.IgnoreCase)) == true)
                    {
                        //
                        //ハッシュ取得 初期化
                        //
                        //ハッシュを代入する変数
                        ulong main_hash_ulong = 0;

                        // Each worker opens and closes its own stream and creates its own hash
                        // object, so nothing from the hash library is shared between items.
                        System.IO.FileStream file_stream = null;
                        try
                        {
                            file_stream = System.IO.File.OpenRead(get_url);


                            if (_Form1.radioButton17.Checked == true)
                            {
                                AverageHash averageHash = new AverageHash();
                                main_hash_ulong = ImageHashExtensions.Hash(averageHash, file_stream);
                            }
                            if (_Form1.radioButton16.Checked == true)
                            {
                                PerceptualHash perceptualHash = new PerceptualHash();
                                main_hash_ulong = ImageHashExtensions.Hash(perceptualHash, file_stream);
                            }
                            if (_Form1.radioButton15.Checked == true)
                            {
                                DifferenceHash differenceHash = new DifferenceHash();
                                main_hash_ulong = ImageHashExtensions.Hash(differenceHash, file_stream);
                            }
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            if (file_stream != null)
                            {
                                try
                                {
                                    file_stream.Close();
                                    file_stream.Dispose();
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                        // return ends only this item, the lambda's counterpart to the else branch
                        // of the sequential loop.
                        if (main_hash_ulong == 0)
                        {
                            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), get_url + "：ハッシュが取得できません。", 2);
                            return;
                        }
                        {
                            // Same strict threshold test as the sequential variant; imageHash2 and
                            // percent_d are only read here, never written, by the workers.
                            double similarity = CompareHash.Similarity(main_hash_ulong, imageHash2);

                            //ハッシュを比較する。
                            if (percent_d < similarity)
                            {
                                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), get_url + ":一致率:" + similarity.ToString() + "：一致率が高いのでコピーします。", 2);

                                //プログラムのフォルダにファイル名だけをつけて保存する。
                                string file_name = Path.GetFileName(get_url);
                                string copy_path = app_Dir + file_name;

                                //
                                //画像ファイルをコピー
                                //
                                //存在するか確認する。
                                if ((File.Exists(get_url)))
                                {
                                    //存在するか確認する。
                                    if (!(File.Exists(copy_path)))
                                    {
                                        // Two workers can pass the existence check for the same
                                        // name at once; File.Copy without overwrite then throws
                                        // for the later one, and that is reported here.
                                        try
                                        {
                                            //ファイルをコピーする。
                                            File.Copy(get_url, copy_path);
                                        }
                                        catch (Exception ex)
                                        {
                                            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                                        }
                                    }
                                }
                            }
                        }//ハッシュを比較する。
                    }
                });//foreachLoop Parallel.ForEachバリエーション。
            }//処理を実行し、Parallel.ForEachバリエーション。
        }//public void search2(List<string> files_Arraylists)


        //データテーブルに登録
        //ハッシュを取得する。
        public void table_insert(List<string> files_Arraylists)
        {
            //スレッド用
            System.Threading.Tasks.ParallelOptions parallelOptions1 = new System.Threading.Tasks.ParallelOptions();

            //Array配列の、要素数をstring配列に指定して取得する。
            string[] string_lists = files_Arraylists.ToArray();

            //Parallel.ForEachバリエーションの時だけ行なう。
            if (_Form1.checkBox8.Checked == true)
            {
                // Parallel settings are parsed the same way as in search2; the thread count only
                // applies when checkBox8 is on.
                string thread_text = (_Form1.textBox10.Text);

                //指定スレッド数
                int threadct = 1;
                if (!(string.IsNullOrEmpty(thread_text)))
                {
                    try
                    {
                        // A non-numeric entry is reported and one thread is used.
                        threadct = int.Parse(thread_text);
                    }
                    catch (Exception ex)
                    {
                        _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                    }
                }

                // Shows the text as typed, before clamping.
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "スレッド数：" + thread_text, 2);

                //threadctの値が、get_ulrのサイズより大きければ、get_urlのサイズの値にし、MaxDegreeOfParallelism最大並列度に値を代入する。
                try
                {
                    // Clamped so the degree is between 1 and the number of files; an empty list
                    // gives 1, keeping the MaxDegreeOfParallelism setter valid.
                    if (threadct > string_lists.Length)
                    {
                        threadct = string_lists.Length;
                    }
                    if (threadct < 1)
                    {
                        threadct = 1;
                    }
                    //値を持たせる。並列度を指定する。
                    parallelOptions1.MaxDegreeOfParallelism = threadct;
                }
                catch (Exception ex)
                {
                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                }
            }

            // Announces the hashing pass; the progress bar below is then sized to the number of
            // listed files.
            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "ハッシュを取得します。", 2);

            //一時保存リストを作る。
            ConcurrentDictionary<string, ulong> hash_pair_lists = new ConcurrentDictionary<string, ulong>();

            // hash_pair_lists, created just above, maps each path to its hash.
            // ConcurrentDictionary lets parallel workers add entries safely, and a path listed
            // twice ends as one entry, so a file can never be grouped with itself.
            int count2 = 0;

            //プログレスバー
            if (_Form1.checkBox3.Checked == true)
            {
                //値
                try
                {
                    // Both the message and prog receive the full list length, matching the
                    // per-file counter below.
                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), string_lists.Length.ToString(), 5);
                    _Form1.Invoke(new progDelegate(_Form1.prog), string_lists.Length, 2);
                }
                catch (Exception ex)
                {
                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                }
            }//プログレスバー

            //処理を実行し、foreachバリエーション。
            if (_Form1.checkBox8.Checked == false)
            {
                // Sequential variant, used when checkBox8 is off; order of hashing follows the
                // list.
                foreach (string get_url in files_Arraylists)
                {
                    // Returning here skips table_insert2 entirely. The parallel branch instead
                    // still calls table_insert2, which stops at its own first check if any hashes
                    // were collected.
                    if (_Form1.stop_flag == false)
                    {
                        return;
                    }

                    // Counts every listed file, including those the pattern below skips.
                    count2 += 1;

                    //入力が文字か確認する。大文字小文字は無視する。
                    string moji_text1 = _Form1.textBox7.Text;

                    //プログレスバー
                    if (_Form1.checkBox3.Checked == true)
                    {
                        //値
                        try
                        {
                            // In this single-threaded loop count2 never exceeds the list length,
                            // so the bound test always passes.
                            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), count2.ToString(), 6);
                            if (count2 <= string_lists.Length)
                            {
                                _Form1.Invoke(new progDelegate(_Form1.prog), count2, 3);
                            }
                        }
                        catch (Exception ex)
                        {
                            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                        }
                    }//プログレスバー

                    //入力が文字か確認する。大文字小文字は無視する。
                    if (Regex.IsMatch(get_url, moji_text1, RegexOptions.IgnoreCase))
                    {
                        //
                        //ハッシュ取得 初期化
                        //
                        //ハッシュを代入する変数
                        ulong main_hash_ulong = 0;

                        // The textBox7 pattern is applied just above, after the counter, so
                        // filtered-out files still advance the progress but are never opened.
                        System.IO.FileStream file_stream = null;
                        try
                        {
                            file_stream = System.IO.File.OpenRead(get_url);


                            // The algorithm is chosen per file from the radio buttons; all files
                            // of one run use the same choice as long as the selection is not
                            // changed while it runs.
                            if (_Form1.radioButton17.Checked == true)
                            {
                                AverageHash averageHash = new AverageHash();
                                main_hash_ulong = ImageHashExtensions.Hash(averageHash, file_stream);
                            }
                            if (_Form1.radioButton16.Checked == true)
                            {
                                PerceptualHash perceptualHash = new PerceptualHash();
                                main_hash_ulong = ImageHashExtensions.Hash(perceptualHash, file_stream);
                            }
                            if (_Form1.radioButton15.Checked == true)
                            {
                                DifferenceHash differenceHash = new DifferenceHash();
                                main_hash_ulong = ImageHashExtensions.Hash(differenceHash, file_stream);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Failures such as a non-image file leave the hash at 0 and surface
                            // through the zero check below, not as an exception.
                            Console.WriteLine(ex.Message);
                        }
                        finally
                        {
                            if (file_stream != null)
                            {
                                try
                                {
                                    file_stream.Close();
                                    file_stream.Dispose();
                                }
                                catch (Exception ex)
                                {
                                    Console.WriteLine(ex.Message);
                                }
                            }
                        }
                        // A zero hash is reported and not stored, so table_insert2 only receives
                        // readable images.
                        if (main_hash_ulong == 0)
                        {
                            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), get_url + "：ハッシュが取得できません。", 2);
                        }
                        else
                        {
                            //一時保存リストに代入する。
                            hash_pair_lists.AddOrUpdate(get_url, main_hash_ulong, (key, value) => main_hash_ulong);
                        }
                    }
                }
            }//処理を実行し、foreachバリエーション。
             //処理を実行し、Parallel.ForEachバリエーション。
            if (_Form1.checkBox8.Checked == true)
            {
                // Parallel variant; entries reach the dictionary in completion order, which does
                // not matter because table_insert2 reads it only as an unordered set.
                System.Threading.Tasks.Parallel.ForEach(string_lists, parallelOptions1, get_url =>
                {
                    // A stop skips each item not yet started; items already running still finish
                    // and may add their hash.
                    if (_Form1.stop_flag == false)
                    {
                        return;
                    }

                    // Atomic increment; the value displayed below may already include other
                    // workers' increments.
                    System.Threading.Interlocked.Increment(ref count2);

                    //入力が文字か確認する。大文字小文字は無視する。
                    string moji_text1 = _Form1.textBox7.Text;
                    //プログレスバー
                    if (_Form1.checkBox3.Checked == true)
                    {
                        //値
                        try
                        {
                            // Each progress Invoke waits for the form's thread, so heavy progress
                            // reporting serialises part of the parallel work.
                            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), count2.ToString(), 6);
                            if (count2 <= string_lists.Length)
                            {
                                _Form1.Invoke(new progDelegate(_Form1.prog), count2, 3);
                            }
                        }
                        catch (Exception ex)
                        {
                            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                        }
                    }
                    //プログレスバー

                    //入力が文字か確認する。大文字小文字は無視する。
                    if ((Regex.IsMatch(get_url, moji_text1, RegexOptions.IgnoreCase)) == true)
                    {
                        //
                        //ハッシュ取得 初期化
                        //
                        //ハッシュを代入する変数
                        ulong main_hash_ulong = 0;

                        // Each worker owns its stream and hash object; only the dictionary and
                        // count2 are shared between workers.
                        System.IO.FileStream file_stream = null;
                        try
                        {
                            // Unlike the sequential variant, exceptions here are swallowed without
                            // a console message; the zero check still reports the file.
                            file_stream = System.IO.File.OpenRead(get_url);
                            if (_Form1.radioButton17.Checked == true)
                            {
                                AverageHash averageHash = new AverageHash();
                                main_hash_ulong = ImageHashExtensions.Hash(averageHash, file_stream);
                            }
                            if (_Form1.radioButton16.Checked == true)
                            {
                                PerceptualHash perceptualHash = new PerceptualHash();
                                main_hash_ulong = ImageHashExtensions.Hash(perceptualHash, file_stream);
                            }
                            if (_Form1.radioButton15.Checked == true)
                            {
                                DifferenceHash differenceHash = new DifferenceHash();
                                main_hash_ulong = ImageHashExtensions.Hash(differenceHash, file_stream);
                            }
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            if (file_stream != null)
                            {
                                try
                                {
                                    file_stream.Close();
                                    file_stream.Dispose();
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                        // return leaves only this item's lambda; the path is then simply absent
                        // from the dictionary.
                        if (main_hash_ulong == 0)
                        {
                            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), get_url + "：ハッシュが取得できません。", 2);
                            return;
                        }
                        {
                            //一時保存リストに代入する。
                            hash_pair_lists.AddOrUpdate(get_url, main_hash_ulong, (key, value) => main_hash_ulong);
                        }
                    }
                });//foreachLoop Parallel.ForEachバリエーション。
            }//処理を実行し、Parallel.ForEachバリエーション。

            // Parallel.ForEach returns only after every item has finished, so the dictionary is
            // complete and no longer written when table_insert2 enumerates it.
            table_insert2(hash_pair_lists);
        }//public void table_insert(List<string> files_Arraylists)

        //一括開始
        public void batch_start()
        {
            //スタート・ストップボタン
            _Form1.stop_flag = true;
            //終了フラグ
            _Form1.end_flag = false;
            //背景アニメを動かす。
            if (_Form1.checkBox5.Checked == true)
            {
                //Formの上にあるコントロールを操作できるInvoke()なので、スレッドセーフ
                _Form1.Invoke(new del_gif_anime(_Form1.gif_anime_start));
            }

            //時計を作る。
            Stopwatch stopWatch = new Stopwatch();
            //時計をスタート。
            stopWatch.Start();

            // Same relative history file that write_text_sub appends to, resolved against the
            // current working directory.
            string filepath_moto = "folder.txt";

            string[] first_check_texLines = null;

            //ファイルが存在するか確認する。
            if (File.Exists(filepath_moto))
            {
                try
                {
                    // A read failure is reported and first_check_texLines stays null, so the batch
                    // does nothing but show the time.
                    first_check_texLines = File.ReadAllLines(filepath_moto, Encoding.UTF8);
                }
                catch (Exception ex)
                {
                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                }
            }

            // Stored folders are processed in file order, one after another.
            if (first_check_texLines != null)
            {
                try
                {
                    if (first_check_texLines.Length > 0)
                    {
                        // Each stored folder is listed and passed to table_insert separately, so
                        // duplicates are only found within one folder's files and each folder's
                        // result goes to dataGridView_add on its own.
                        foreach (var item_txt_files in first_check_texLines)
                        {
                            // A stop ends the batch before the next stored folder starts.
                            if (_Form1.stop_flag == false)
                            {
                                break;
                            }

                            //ファイルリスト一時配列
                            List<string> str_list = folder_get(item_txt_files);

                            // Checked again after listing, which can take long, so a stop during
                            // folder_get prevents hashing that folder.
                            if (_Form1.stop_flag == false)
                            {
                                break;
                            }

                            //データテーブルに登録
                            table_insert(str_list);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The try encloses the whole loop, so an exception in any one folder ends the
                    // batch and the remaining folders are not processed.
                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                }
            }
            //
            //終わり、かかった時間を取得する。
            //
            try
            {
                stopWatch.Stop();

                //ラベルにかかった時間を加える。
                TimeSpan ts = stopWatch.Elapsed;
                // Same duration text as the other entry points, hours and minutes only when
                // non-zero, then seconds or, when those are zero, milliseconds.
                string ts2 = "";
                if (ts.Hours != 0)
                {
                    ts2 += ts.Hours.ToString() + "時間";
                }
                if (ts.Minutes != 0)
                {
                    ts2 += ts.Minutes.ToString() + "分";
                }
                if (ts.Seconds != 0)
                {
                    ts2 += ts.Seconds.ToString() + "秒";
                }
                else
                {
                    ts2 += ts.Milliseconds.ToString() + "ミリ秒";
                }
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ts2, 2);
            }
            catch (Exception ex)
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
            }

            //背景アニメを止める。
            if (_Form1.checkBox5.Checked == true)
            {
                //Formの上にあるコントロールを操作できるInvoke()なので、スレッドセーフ
                _Form1.Invoke(new del_gif_anime(_Form1.gif_anime_func));
            }

            // The finish message appears after the duration, and end_flag is set after it.
            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "終わりました。", 2);

            //終了フラグ
            _Form1.end_flag = true;
        }//public void batch_start()


        //類似画像検索
        public void bt_search()
        {
            //
            //テキストボックスが空ではないか。
            //
            if (string.IsNullOrEmpty(_Form1.textBox12.Text))
            {
                // An empty box returns before any flag changes or animation start, so end_flag
                // keeps its previous value.
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "入力フォルダが空です。", 2);
                return;
            }

            // Collects every file of every listed folder before search2 runs, so the whole list is
            // known before comparing.
            List<string> str_list = new List<string>();

            //スタート・ストップボタン
            _Form1.stop_flag = true;
            //終了フラグ
            _Form1.end_flag = false;
            //背景アニメを動かす。
            if (_Form1.checkBox5.Checked == true)
            {
                //Formの上にあるコントロールを操作できるInvoke()なので、スレッドセーフ
                _Form1.Invoke(new del_gif_anime(_Form1.gif_anime_start));
            }

            //時計を作る。
            Stopwatch stopWatch = new Stopwatch();
            //時計をスタート。
            stopWatch.Start();

            //同じパスをなくす
            try
            {
                //各行を取得する。
                var sr = new System.IO.StringReader(_Form1.textBox12.Text);
                //peekは次の値を返します。
                while (sr.Peek() > -1)
                {
                    // ReadLine splits on CR, LF or CRLF; blank lines and lines that are not
                    // existing folders are skipped without a message.
                    var gyou1 = sr.ReadLine();

                    // The same folder listed twice is tolerated because each of its files is added
                    // below only if not already present.
                    if (!(str_list.Contains(gyou1)))
                    {
                        //パスがあるかを調べる
                        if (Directory.Exists(gyou1))
                        {
                            //保存する
                            var get_urls = folder_get(gyou1);

                            foreach (var add_get_urls in get_urls)
                            {
                                // List.Contains is a linear scan, so merging many files grows with
                                // the square of their count.
                                if (!(str_list.Contains(add_get_urls)))
                                {
                                    str_list.Add(add_get_urls);
                                }
                            }
                        }
                    }
                }
                sr.Close();

                // search2 runs inside the try, so an exception thrown from it, such as an invalid
                // textBox7 pattern, is shown with its stack trace and the run still finishes
                // normally.
                search2(str_list);
            }
            catch (Exception ex)
            {
                // The stack trace is appended to the message, unlike most other catches in this
                // class.
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message + ex.StackTrace, 2);
            }

            //
            //終わり、かかった時間を取得する。
            //
            try
            {
                stopWatch.Stop();

                //ラベルにかかった時間を加える。
                TimeSpan ts = stopWatch.Elapsed;
                // Same duration text as the other entry points; days are not shown because Hours
                // is the 0-23 component.
                string ts2 = "";
                if (ts.Hours != 0)
                {
                    ts2 += ts.Hours.ToString() + "時間";
                }
                if (ts.Minutes != 0)
                {
                    ts2 += ts.Minutes.ToString() + "分";
                }
                if (ts.Seconds != 0)
                {
                    ts2 += ts.Seconds.ToString() + "秒";
                }
                else
                {
                    ts2 += ts.Milliseconds.ToString() + "ミリ秒";
                }
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ts2, 2);
            }
            catch (Exception ex)
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
            }

            //背景アニメを止める。
            if (_Form1.checkBox5.Checked == true)
            {
                //Formの上にあるコントロールを操作できるInvoke()なので、スレッドセーフ
                _Form1.Invoke(new del_gif_anime(_Form1.gif_anime_func));
            }

            // Shown even when search2 returned early on invalid input.
            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "終わりました。", 2);

            //終了フラグ
            _Form1.end_flag = true;
        }//public void bt_search()

        //複数(txt)
        public void bt_fukusu_txt()
        {
            //ファイルリスト一時配列
            List<string> str_list = new List<string>();

            //スタート・ストップボタン
            _Form1.stop_flag = true;
            //終了フラグ
            _Form1.end_flag = false;
            //背景アニメを動かす。
            if (_Form1.checkBox5.Checked == true)
            {
                //Formの上にあるコントロールを操作できるInvoke()なので、スレッドセーフ
                _Form1.Invoke(new del_gif_anime(_Form1.gif_anime_start));
            }

            //時計を作る。
            Stopwatch stopWatch = new Stopwatch();
            //時計をスタート。
            stopWatch.Start();

            //
            //folder.txtに保存されたフォルダからファイルを読み取る。
            //
            try
            {
                // Relative to the current working directory; if the file is missing, StreamReader
                // throws, the catch reports it and table_insert is not called.
                string filePath = @"folder.txt";
                //txtファイルを開くストリームを作る
                using (StreamReader strmReader = new StreamReader(filePath, System.Text.Encoding.GetEncoding("UTF-8")))
                {
                    // Unlike batch_start, all stored folders are merged into one list, so
                    // duplicates are also found across folders and one table reaches the grid.
                    while (!strmReader.EndOfStream)
                    {
                        // Lines are used as typed; lines that are not existing folders are skipped
                        // without a message.
                        String main_line1_str = strmReader.ReadLine();

                        //
                        //リストに同じパスが無い
                        //
                        if (!(str_list.Contains(main_line1_str)))
                        {
                            //パスがあるかを調べる
                            if (Directory.Exists(main_line1_str))
                            {
                                //保存する
                                var get_urls = folder_get(main_line1_str);

                                // Files already collected from an earlier folder are not added
                                // again, so overlapping folders such as a parent and its child do
                                // not produce self-duplicates.
                                foreach (var add_get_urls in get_urls)
                                {
                                    // Linear Contains per file, the same cost as in the text-box
                                    // variants.
                                    if (!(str_list.Contains(add_get_urls)))
                                    {
                                        str_list.Add(add_get_urls);
                                    }
                                }
                            }
                        }
                    }
                }
                //データテーブルに登録
                table_insert(str_list);
            }
            catch (Exception ex)
            {
                // Reading, listing and hashing share this one catch, so a failure anywhere ends
                // the whole step with a single message.
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
            }

            //
            //終わり、かかった時間を取得する。
            //
            try
            {
                stopWatch.Stop();

                //ラベルにかかった時間を加える。
                TimeSpan ts = stopWatch.Elapsed;
                // Same duration formatting as the other entry points.
                string ts2 = "";
                if (ts.Hours != 0)
                {
                    ts2 += ts.Hours.ToString() + "時間";
                }
                if (ts.Minutes != 0)
                {
                    ts2 += ts.Minutes.ToString() + "分";
                }
                if (ts.Seconds != 0)
                {
                    ts2 += ts.Seconds.ToString() + "秒";
                }
                else
                {
                    ts2 += ts.Milliseconds.ToString() + "ミリ秒";
                }
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ts2, 2);
            }
            catch (Exception ex)
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
            }

            //背景アニメを止める。
            if (_Form1.checkBox5.Checked == true)
            {
                //Formの上にあるコントロールを操作できるInvoke()なので、スレッドセーフ
                _Form1.Invoke(new del_gif_anime(_Form1.gif_anime_func));
            }

            // Finish message, then end_flag, as in every entry point.
            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "終わりました。", 2);

            //終了フラグ
            _Form1.end_flag = true;
        }//public void bt_fukusu_txt()

        //複数(textBox)
        public void bt_fukusu_textbox()
        {
            //
            //テキストボックスが空ではないか。
            //
            if (string.IsNullOrEmpty(_Form1.textBox12.Text))
            {
                // Returns before any flag or animation changes, so end_flag keeps its previous
                // value.
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "入力フォルダが空です。", 2);
                return;
            }

            // Merged list of files from every folder line in textBox12.
            List<string> str_list = new List<string>();

            //スタート・ストップボタン
            _Form1.stop_flag = true;
            //終了フラグ
            _Form1.end_flag = false;
            //背景アニメを動かす。
            if (_Form1.checkBox5.Checked == true)
            {
                //Formの上にあるコントロールを操作できるInvoke()なので、スレッドセーフ
                _Form1.Invoke(new del_gif_anime(_Form1.gif_anime_start));
            }

            //時計を作る。
            Stopwatch stopWatch = new Stopwatch();
            //時計をスタート。
            stopWatch.Start();

            //同じパスをなくす
            try
            {
                //各行を取得する。
                var sr = new System.IO.StringReader(_Form1.textBox12.Text);
                //peekは次の値を返します。
                while (sr.Peek() > -1)
                {
                    // Lines are taken verbatim; blank lines and non-folders are skipped without a
                    // message.
                    var gyou1 = sr.ReadLine();
                    //リストに同じパスが無い
                    if (!(str_list.Contains(gyou1)))
                    {
                        //パスがあるかを調べる
                        if (Directory.Exists(gyou1))
                        {
                            //保存する
                            var get_urls = folder_get(gyou1);

                            // Each file is added once even if its folder appears on several lines
                            // or inside another listed folder.
                            foreach (var add_get_urls in get_urls)
                            {
                                if (!(str_list.Contains(add_get_urls)))
                                {
                                    str_list.Add(add_get_urls);
                                }
                            }
                        }
                    }
                }
                // Reading is finished before hashing, so the full merged list goes to table_insert
                // in one call.
                sr.Close();

                //データテーブルに登録
                table_insert(str_list);
            }
            catch (Exception ex)
            {
                // Message plus stack trace, as in bt_search.
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message + ex.StackTrace, 2);
            }

            //
            //終わり、かかった時間を取得する。
            //
            try
            {
                stopWatch.Stop();

                //ラベルにかかった時間を加える。
                TimeSpan ts = stopWatch.Elapsed;
                // Same duration text as the other entry points.
                string ts2 = "";
                if (ts.Hours != 0)
                {
                    ts2 += ts.Hours.ToString() + "時間";
                }
                if (ts.Minutes != 0)
                {
                    ts2 += ts.Minutes.ToString() + "分";
                }
                if (ts.Seconds != 0)
                {
                    ts2 += ts.Seconds.ToString() + "秒";
                }
                else
                {
                    ts2 += ts.Milliseconds.ToString() + "ミリ秒";
                }
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ts2, 2);
            }
            catch (Exception ex)
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
            }

            //背景アニメを止める。
            if (_Form1.checkBox5.Checked == true)
            {
                //Formの上にあるコントロールを操作できるInvoke()なので、スレッドセーフ
                _Form1.Invoke(new del_gif_anime(_Form1.gif_anime_func));
            }

            // Finish message, then end_flag.
            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "終わりました。", 2);

            //終了フラグ
            _Form1.end_flag = true;
        }//public void bt_fukusu_textbox()

        //開始ボタン
        public void bt_start()
        {
            //複数フォルダを、一時保存して、重複を探す。
            if (_Form1.radioButton20.Checked == true)
            {
                // The options are tested in a fixed order and each branch returns, so the first
                // checked one wins; with none of them checked nothing runs and no flag changes.
                bt_fukusu_textbox();
                return;
            }

            //txtファイルに以前選択したパスが入っていたら、そのフォルダのファイルを取得する。
            if (_Form1.radioButton21.Checked == true)
            {
                // Uses folder.txt as the folder list, merged into one search.
                bt_fukusu_txt();
                return;
            }

            //
            //類似画像を検索する。
            //
            if (_Form1.radioButton24.Checked == true)
            {
                // The similarity search copies matches into the program folder instead of filling
                // the grid.
                bt_search();
                return;
            }

            //フォルダを一つだけ指定する。
            if (_Form1.radioButton9.Checked == true)
            {
                // Single folder taken from the form's combo text.
                bt_single();
                return;
            }

            //
            //MFT
            //
            if (_Form1.radioButton7.Checked == true)
            {
                // mft receives the same form, so it shares stop_flag, end_flag and the form's
                // controls with this class.
                mft mft1 = new mft(_Form1);

                mft1.mft_start();

                return;
            }
        }//public void bt_start()

        //下のシングルボタンをクリックしたら実行
        public void bt_single()
        {
            //ファイルリスト一時配列
            List<string> str_list = new List<string>();

            // Read before any flag changes; an empty or missing folder returns silently and leaves
            // end_flag as it was.
            string folder_path = _Form1.combo_text_read();

            //パスが無ければ返す。
            if (string.IsNullOrEmpty(folder_path))
            {
                return;
            }
            //フォルダが無ければ返す。
            if (!(Directory.Exists(folder_path)))
            {
                return;
            }
            //スタート・ストップボタン
            _Form1.stop_flag = true;
            //終了フラグ
            _Form1.end_flag = false;
            //背景アニメを動かす。
            if (_Form1.checkBox5.Checked == true)
            {
                //Formの上にあるコントロールを操作できるInvoke()なので、スレッドセーフ
                _Form1.Invoke(new del_gif_anime(_Form1.gif_anime_start));
            }

            //時計を作る。
            Stopwatch stopWatch = new Stopwatch();
            //時計をスタート。
            stopWatch.Start();

            //
            //パスがあれば。
            //
            if (Directory.Exists(folder_path))
            {
                // Checked again after the guard above; if the folder vanished in between, str_list
                // stays empty and table_insert runs on no files.
                str_list = folder_get(folder_path);
            }

            //データテーブルに登録
            table_insert(str_list);

            //
            //終わり、かかった時間を取得する。
            //

            try
            {
                stopWatch.Stop();

                //ラベルにかかった時間を加える。
                TimeSpan ts = stopWatch.Elapsed;
                // Same duration text as the other entry points.
                string ts2 = "";
                if (ts.Hours != 0)
                {
                    ts2 += ts.Hours.ToString() + "時間";
                }
                if (ts.Minutes != 0)
                {
                    ts2 += ts.Minutes.ToString() + "分";
                }
                if (ts.Seconds != 0)
                {
                    ts2 += ts.Seconds.ToString() + "秒";
                }
                else
                {
                    ts2 += ts.Milliseconds.ToString() + "ミリ秒";
                }
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ts2, 2);
            }
            catch (Exception ex)
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
            }

            //背景アニメを止める。
            if (_Form1.checkBox5.Checked == true)
            {
                //Formの上にあるコントロールを操作できるInvoke()なので、スレッドセーフ
                _Form1.Invoke(new del_gif_anime(_Form1.gif_anime_func));
            }

            // Finish message, then end_flag.
            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "終わりました。", 2);

            //終了フラグ
            _Form1.end_flag = true;
        }//public void bt_single()


        //フォルダ以下のファイルを取得する。
        private List<string> folder_get(string folder_path)
        {
            // Announces each folder before listing; the listing method is chosen by radioButton5,
            // 6 or 4 below.
            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), folder_path + "を取得します", 2);

            //return values for
            List<string> files_Arraylists = new List<string>();

            //ファイルの保存
            if (_Form1.checkBox4.Checked == true)
            {
                // Recorded before listing, so a folder is remembered in folder.txt even if listing
                // later fails or is stopped.
                write_text_sub(folder_path);
            }

            //コマンドプロンプトで取得
            if (_Form1.radioButton5.Checked == true)
            {
                // Runs the recursive dir listing; an empty string comes back when the path
                // contains a quote or the process fails, and then the list stays empty.
                string dir_output = cmd_get(folder_path);

                var reg_chu_Array = new reg_chu_Array_class(_Form1);

                List<string> str_list = new List<string>();

                // The pattern matches text starting with a drive letter, colon and backslash and
                // running to the end of the line; reg_chu_kan_Array fills str_list from the dir
                // output with it.
                str_list = reg_chu_Array.reg_chu_kan_Array(dir_output, @"([a-zA-Z]:\\.*)", str_list);

                // This branch filters by the textBox7 pattern and File.Exists only, without the
                // image-extension test of the other two, so every file type is kept while folder
                // lines are dropped by File.Exists.
                foreach (var get_str_list in str_list)
                {
                    //存在するか確認する。大文字小文字は無視する。                  
                    string moji_text1 = _Form1.textBox7.Text;
                    //入力が文字か確認する。大文字小文字は無視する。
                    if ((Regex.IsMatch(get_str_list, moji_text1, RegexOptions.IgnoreCase)) == true)
                    {
                        //STOPボタン
                        if (_Form1.stop_flag == false)
                        {
                            // A stop ends the listing and returns the files found so far; the
                            // caller's own stop checks then prevent hashing them.
                            break;
                        }

                        // Trim removes whitespace such as the carriage return of the dir output's
                        // CRLF line ends, which .* in the pattern does not stop at.
                        string get_url_trim = get_str_list.Trim();

                        //ファイルの存在確認
                        if (File.Exists(get_url_trim))
                        {
                            files_Arraylists.Add(get_url_trim);
                        }
                    }
                }
                // Returning here keeps the other listing branches from also running for the same
                // folder.
                return files_Arraylists;
            }
            if (_Form1.radioButton6.Checked == true)
            {
                //GetFilesで取得
                string search_mask = "*";
                // checkBox9 replaces the default "*" with the wildcard mask from textBox9, which
                // Directory matches against file names before the extension test.
                if (_Form1.checkBox9.Checked == true)
                {
                    search_mask = (_Form1.textBox9.Text);
                }
                //foreachを使用して、ディレクトリ以下すべて取得
                foreach (var f in Directory.GetFiles(folder_path, search_mask, SearchOption.AllDirectories))
                {
                    //検索するファイルの拡張子
                    string ext_pattern = @"\.(jpg|jpeg|png|bmp|gif)$";
                    // Case-insensitive and anchored at the end. Example: "photo.JPG" matches,
                    // while "photo.jpg.txt" and "photo.webp" do not.
                    if ((Regex.IsMatch(f, ext_pattern, RegexOptions.IgnoreCase)) == true)
                    {
                        // GetFiles builds the whole array before this loop, and an inaccessible
                        // subfolder makes it throw out of folder_get.
                        if (File.Exists(f))
                        {
                            files_Arraylists.Add(f);
                        }
                    }
                }
                return files_Arraylists;
            }
            // EnumerateFiles yields paths while walking, so the loop starts before the whole tree
            // is read; filtering is the same as the GetFiles branch.
            if (_Form1.radioButton4.Checked == true)
            {
                //EnumerateFilesで取得
                string search_mask = "*";
                if (_Form1.checkBox9.Checked == true)
                {
                    search_mask = (_Form1.textBox9.Text);
                }
                //foreachを使用して、ディレクトリ以下すべて取得

                foreach (var f in Directory.EnumerateFiles(folder_path, search_mask, SearchOption.AllDirectories))
                {
                    //検索するファイルの拡張子
                    string ext_pattern = @"\.(jpg|jpeg|png|bmp|gif)$";
                    // Same extension list and anchoring as the GetFiles branch.
                    if ((Regex.IsMatch(f, ext_pattern, RegexOptions.IgnoreCase)) == true)
                    {
                        if (File.Exists(f))
                        {
                            files_Arraylists.Add(f);
                        }
                    }
                }
                return files_Arraylists;
            }
            // Reached when none of the three listing options is checked, giving an empty list.
            return files_Arraylists;
        }//private List<string> folder_get(string folder_path)


        #region コマンドプロンプト

        /// <summary>
        /// Returns the raw text of "dir /s /b" for the folder: one full path per line for every
        /// file and subfolder beneath it, or an empty string on refusal or failure.
        /// </summary>
        private string cmd_get(string path)
        {
            string result = "";

            //パスに引用符が含まれていたら実行しない。
            if (path != null && path.IndexOf('"') >= 0)
            {
                // A quote in the path could end the quoted argument built below, so such paths are
                // refused and the empty result means no files.
                return result;
            }

            try
            {
                System.Diagnostics.Process pro_p = new System.Diagnostics.Process();
                // ComSpec names the command interpreter, so the dir built-in is run through it.
                pro_p.StartInfo.FileName = Environment.GetEnvironmentVariable("ComSpec");

                pro_p.StartInfo.UseShellExecute = false;
                // Output is redirected so it can be read as one string; UseShellExecute must be
                // false for redirection to be allowed.
                pro_p.StartInfo.RedirectStandardOutput = true;
                pro_p.StartInfo.RedirectStandardInput = false;
                pro_p.StartInfo.CreateNoWindow = true;

                // Example: C:\pics gives the arguments /c dir /s /b "C:\pics"; /c makes the
                // interpreter exit after the command.
                pro_p.StartInfo.Arguments = "/c dir /s /b \"" + path + "\"";

                pro_p.Start();
                // The output is read to the end before WaitForExit; waiting first could block for
                // ever once the output pipe's buffer filled.
                result = pro_p.StandardOutput.ReadToEnd();
                pro_p.WaitForExit();
                // Close releases the process resources after exit; the collected text is already
                // in result.
                pro_p.Close();
            }
            catch (Exception ex)
            {
                // Start failures are reported and the empty result is returned.
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
            }

            return result;
        }//private string cmd_get(string path)
        #endregion
        //メイン(サブ)
        private void main_loop_sub(string drive)
        {
        }//private void main_loop_sub(string drive)
        /// <summary>
        /// Delegate types that wrap form methods for Invoke; their signatures must match those
        /// methods, mes1_kansu taking the message text and an int selector that is passed through
        /// unchanged.
        /// </summary>
        private delegate void del_mes(string mes_del, int select);
        /// <summary>
        /// Matches dataGridView_add, which receives the finished dataTable2.
        /// </summary>
        private delegate void del_dataGridView(System.Data.DataTable dataTable);
        /// <summary>
        /// Matches both gif_anime_start and gif_anime_func, which take no arguments.
        /// </summary>
        private delegate void del_gif_anime();
        /// <summary>
        /// Matches prog; both ints are passed straight through from the callers above.
        /// </summary>
        private delegate void progDelegate(int del1, int del2);
        private delegate void del_exit();
    }
}
