/*
 * Reads the file records of one NTFS drive and keeps the files that pass an extension filter, a
 * size check and an optional limit, then hands their full paths to main_loop_class.table_insert.
 * mft_start checks for administrator rights and a one-letter drive name taken from Form1, reads
 * the nodes with NtfsReader, calls nodes_table_insert, and then reports the elapsed time.
 * nodes_table_insert filters the nodes one by one or with Parallel.ForEach, depending on
 * checkBox8, and takes its settings from Form1 controls. Messages and progress updates go through
 * Form1.Invoke, and Form1.stop_flag is checked between steps so that a run ends early once the
 * flag becomes false.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Filesystem.Ntfs;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace file_touroku
{
    public class mft
    {
        /// <summary>
        /// These delegate types wrap Form1 methods so that Invoke can run them on the form's
        /// thread; the int passed to del_mes and progDelegate is a selector that Form1 reads.
        /// </summary>
        delegate void del_dataGridView(DataTable dataTable);
        delegate void progDelegate(int del1, int del2);
        delegate void del_gif_anime();
        delegate void del_mes(string mes_del, int select);

        /// <summary>
        /// Supplies every input control, both run flags and the message and progress methods this
        /// class uses.
        /// </summary>
        Form1 _Form1;
        public mft(Form1 form1)
        {
            _Form1 = form1;
        }

        /// <summary>
        /// Returns the MD5 of the file as lowercase hex, or an empty string when the file cannot be
        /// read.
        /// </summary>
        string hash_get(string path)
        {
      //strhash2にハッシュ値が返る
      string strhash2="";
      byte[] ret = null;
      FileStream fs = null;
      MD5CryptoServiceProvider md5 = null;
	   
	   //Hash作成
       try
      {
        fs = new System.IO.FileStream(
            path, System.IO.FileMode.Open,
            System.IO.FileAccess.Read,
            System.IO.FileShare.Read);
        md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
        ret = md5.ComputeHash(fs);
     }
     catch(Exception e)
     {
		  Console.WriteLine(e.Message + e.StackTrace);
     }
      finally
     {
       try{  if (md5 != null) 
             {
               md5.Clear();
             }
             if (fs != null) 
             {
               fs.Close();
             }
          }
       catch(Exception e)
       {
         _Form1.Invoke(new del_mes(_Form1.mes1_kansu), e.Message,2);
       }
     }
    
        System.Text.StringBuilder sb = null;
      try
     {
       //文字列に変換
       sb = new System.Text.StringBuilder();
       // When the file could not be opened, ret stays null, so this loop throws; the catch prints
       // the error and the method returns "".
       foreach (byte b in ret)
       {
           // "x2" writes two lowercase hex digits per byte, so the 16-byte MD5 becomes a
           // 32-character string.
           sb.Append(b.ToString("x2"));
       }
       strhash2=sb.ToString();
     }
     catch(Exception e)
     {
       Console.WriteLine(e.Message + e.StackTrace);
     }
     return(strhash2);
   }

      bool IsAdministrator()
      {
        WindowsIdentity identity = WindowsIdentity.GetCurrent();
        WindowsPrincipal principal = new WindowsPrincipal(identity);
        return principal.IsInRole(WindowsBuiltInRole.Administrator);
    }

    public void mft_start()
    {
      // Reading the volume this way needs the Administrators role, so the run stops here with a
      // message if the user lacks it.
      if(IsAdministrator()==false)
      {
        _Form1.Invoke(new del_mes(_Form1.mes1_kansu)," 管理者権限が無いので実行できません。この機能は管理者権限で実行してください。",2);
        return;
      }
      
      // stop_flag true means keep going; every check below returns once it turns false. end_flag
      // stays false until the final message has been sent.
      _Form1.stop_flag = true;
      _Form1.end_flag = false;

      Stopwatch sw = new Stopwatch();
      sw.Start();

      string drv =_Form1.TextBox17.Text;
      if(drv.Equals("")) return;
      // Only a single letter such as C passes; inputs like "C:" or "CD" are rejected.
      if (!System.Text.RegularExpressions.Regex.IsMatch(drv, @"^[A-Za-z]$",System.Text.RegularExpressions.RegexOptions.IgnoreCase))
      {
        _Form1.Invoke(new del_mes(_Form1.mes1_kansu), drv + " 入力されたドライブ名が不正です。",2);
        return;
      }
      _Form1.Invoke(new del_mes(_Form1.mes1_kansu), drv + "ドライブ：開始します。",2);

      _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "mftを取得します。",2);
      _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "しばらく時間が掛かるのでお待ち下さい。",2);

      // One listener under one name, however many runs there are.
      Trace.Listeners.Remove("mft");
      Trace.Listeners.Add(new TextWriterTraceListener(Console.Out, "mft"));
      IEnumerable<INode> nodes = null;
      DriveInfo drive = null;
      try{
        drive = new DriveInfo(drv);
        // A return inside this try leaves mft_start itself, so a stop here skips the time and end
        // messages as well.
        if(!_Form1.stop_flag){ return;}
        // Standard information supplies each node's attributes, and the flags also request file
        // names and stream names, which the filter below reads.
        var reader = new NtfsReader(drive, RetrieveMode.StandardInformations | RetrieveMode.FileNames | RetrieveMode.StreamNames);
        if(!_Form1.stop_flag){ return;}
        // drive.Name has the form "C:\", built from the single letter entered in the box.
        nodes = reader.GetNodes(drive.Name);
        if(!_Form1.stop_flag){ return;}
      }

      catch (Exception e) {
        // On failure nodes stays null and nodes_table_insert returns at once, so the run still
        // finishes with the time and end messages.
        _Form1.Invoke(new del_mes(_Form1.mes1_kansu), e.Message,2);
      }
      
      nodes_table_insert(nodes,drive);

      try
      {
        sw.Stop();
        TimeSpan ts = sw.Elapsed;
       //処理時間を分・秒・ミリ秒で表示
          string worktime = "";
          // Only non-zero parts are written, so a 65.5 second run shows "1分5秒500ミリ秒".
          if (ts.Hours != 0)
          {
            worktime = worktime + ts.Hours.ToString() + "時間";
          } 
          if (ts.Minutes != 0)
          {
            worktime = worktime + ts.Minutes.ToString() + "分";
          } 
          if (ts.Seconds != 0)
          {
           worktime = worktime +  ts.Seconds.ToString() + "秒";
          } 
         // Milliseconds are shown when they are not zero; a 1.250 second run shows "1秒250ミリ秒".
         if (ts.Milliseconds != 0)
         {
           worktime = worktime +ts.Milliseconds.ToString() + "ミリ秒";
         } 
         //フォーム1の関数mes1_kansu
         _Form1.Invoke(new del_mes(_Form1.mes1_kansu), worktime,2);
         //テロップの終了を徐々に遅くする処理
         if(_Form1.checkBox5.Checked)
         {
           _Form1.Invoke(new del_gif_anime(_Form1.gif_anime_func));
         }
      }
      catch (Exception e) {
        _Form1.Invoke(new del_mes(_Form1.mes1_kansu), e.Message,2);
      }
       _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "終わりました。",2);
       _Form1.end_flag = true;

    }

    private void nodes_table_insert(IEnumerable<INode> nodes, DriveInfo driveInfo)
    {
      // nodes is null when reading the drive failed in mft_start.
      if(nodes == null) return;
      // Collects the full paths that pass every filter; in the parallel branch a lock guards each
      // Add.
      List<string>files_Arraylists=new List<string>();
      if(_Form1.checkBox3.Checked)
      {
        // With checkBox3 on, prog is called with selector 1 and then with the node count and
        // selector 2; later calls use selector 3 with the running count.
        _Form1.Invoke(new progDelegate(_Form1.prog),0,1);
        _Form1.Invoke(new progDelegate(_Form1.prog),nodes.Count(),2);
      }

      int NodeCount=0;
      if(!_Form1.stop_flag){ return;}
      // This count includes only non-directory nodes and is used only for the message below, not
      // for filtering.
      foreach (INode node in nodes)
      {
        if(!_Form1.stop_flag){ return;}
        if((node.Attributes &FileAttributes.Directory) ==0)NodeCount++;
      }
      try
      {
        _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "ドライブ内のファイル総数：" + NodeCount.ToString(),2);
      }
      catch(Exception e)
      {
        _Form1.Invoke(new del_mes(_Form1.mes1_kansu),e.Message,2);
      }

      int prog_count=0;
      int count=0;

      if(!_Form1.stop_flag){ return;}
      // Unless checkBox8 sets MaxDegreeOfParallelism, the default options leave parallelism to the
      // runtime.
      ParallelOptions opt=new ParallelOptions();

      if(_Form1.checkBox8.Checked)
      {
        string thread_text =_Form1.textBox10.Text;
        int threadct=1;

        if(thread_text.Equals("")==false)
        {
          try
          {
            // If parsing fails, threadct stays 1.
            threadct = int.Parse(thread_text);
          }
          catch(Exception e) 
          {
             _Form1.Invoke(new del_mes(_Form1.mes1_kansu),e.Message,2);
          }
        }

        // The raw text is shown here, not the value that will be used.
        _Form1.Invoke(new del_mes(_Form1.mes1_kansu), "スレッド数：" + thread_text,2);
        try
        {
          // The value is clamped to between 1 and the node count: "0" gives 1, and "64" with 10
          // nodes gives 10.
          if(threadct > nodes.Count()) threadct = nodes.Count();
          if(threadct < 1)  threadct =1;
          opt.MaxDegreeOfParallelism = threadct;
        }
        catch(Exception e) 
        {
           _Form1.Invoke(new del_mes(_Form1.mes1_kansu),e.Message,2);
        }
      }
      // The extension box is taken as plain text at the end of the name, so "jpg" matches "a.jpg"
      // but not "a.jpgx" or "x.jpg.bak". An empty box keeps every name with a dot.
      string ext_pattern="\\."+(_Form1.textBox7.Text.Length==0?"":Regex.Escape(_Form1.textBox7.Text)+"$");
      count=0;
      if(_Form1.checkBox8.Checked)
      {
        Parallel.ForEach<INode>(nodes,opt,node=>
        {
          if(!_Form1.stop_flag){ return;}
          // count and prog_count are shared by all workers, so they are counted up atomically.
          System.Threading.Interlocked.Increment(ref count);System.Threading.Interlocked.Increment(ref prog_count);
          if(_Form1.checkBox3.Checked)
          {
            // textBox4 is read and parsed again for every node, so bad text sends both messages
            // once per node.
            int prog_interval = 10000;
            string prog_interval_text =_Form1.textBox4.Text;
            try
            {
              prog_interval = int.Parse(prog_interval_text);
            }
            catch (Exception e)
            {
              _Form1.Invoke(new del_mes(_Form1.mes1_kansu),e.Message, 2);
              _Form1.Invoke(new del_mes(_Form1.mes1_kansu),"プログレスバーを更新する間隔に数値以外の文字列があると思われます。", 2);
            }
      
            // The progress bar is updated once every prog_interval nodes, 10000 by default when
            // the box holds no number.
            if(prog_count >prog_interval)
            {
              try
              {
                // Progress is sent only while count is no larger than the node total.
                if(count <= nodes.Count())
                {
                  _Form1.Invoke(new progDelegate(_Form1.prog),count,3);
                  prog_count=0;
                }
              }
              catch(Exception e)
              {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu),e.Message, 2);
              }
            }
          }
          // true marks the node to be skipped: directories, names that fail ext_pattern, and
          // non-positive sizes.
          bool bol_node = false;

          if((node.Attributes & FileAttributes.Directory ) !=0)bol_node =true;
          if(!Regex.IsMatch(node.Name,ext_pattern,RegexOptions.IgnoreCase))bol_node=true;
 
          //取得リミットをチェック
          if(_Form1.checkBox1.Checked)
          {
            int node_limit = 10000;
            string node_limit_text = _Form1.textBox1.Text;
            try
            {
              node_limit = int.Parse(node_limit_text);
            }
            catch(Exception e) 
            {
               _Form1.Invoke(new del_mes(_Form1.mes1_kansu),e.Message,2);
               _Form1.Invoke(new del_mes(_Form1.mes1_kansu),"ドライブの一括取得で取得リミット数に数値以外の文字列があるように思われます。",2);
            }
            // count includes every node visited, directories too, not only kept files. Here return
            // only skips this node, so once count passes the limit, later nodes on every worker
            // are skipped one by one.
            if(count >node_limit) return;
          }
      
          long node_size =0;
          string file_Name="";
          try
          {
            file_Name = node.FullName;
            // If reading the name or size throws, node_size stays 0, so the check below drops the
            // node.
            node_size = (long)node.Size;
          }

          catch(Exception e)
          {
            _Form1.Invoke(new del_mes(_Form1.mes1_kansu),e.Message,2);
          }

          //ファイルサイズが、０バイトは省く
          if(node_size ==0)bol_node=true;
          if(node_size<0)bol_node=true;
          if(bol_node == false)
          {
            lock(files_Arraylists)
            {
              files_Arraylists.Add(file_Name);
            }
          }
        }
        );
      }
      // count is reset so the serial loop starts from zero; this branch runs only when checkBox8
      // is off.
      count=0;
      if(!_Form1.checkBox8.Checked)
      {
        foreach (INode node in nodes)
        { 
          if(!_Form1.stop_flag){ return;}
          count +=1;prog_count=prog_count +1;

          if(_Form1.checkBox3.Checked)
          {
            int prog_interval = 10000;
            string prog_interval_text =_Form1.textBox4.Text;
            try
            {
              prog_interval = int.Parse(prog_interval_text);
            }
            catch (Exception e)
            {
              _Form1.Invoke(new del_mes(_Form1.mes1_kansu),e.Message,2);
              _Form1.Invoke(new del_mes(_Form1.mes1_kansu),"プログレスバーを更新する間隔に数値以外の文字列があると思われます。",2);
            }
      
            if(prog_count >prog_interval)
            {
              try
              {
                if(count <= nodes.Count())
                {
                  _Form1.Invoke(new progDelegate(_Form1.prog),count,3);
                  prog_count=0;
                }
              }
              catch(Exception e)
              {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu),e.Message,2);
              }
            }
          }
      
          // The serial loop applies the same filters as the parallel branch, but it uses continue
          // in place of the bol_node flag.
          if((node.Attributes & FileAttributes.Directory ) !=0)continue;
      
          //ファイル拡張子チェック
          if(!Regex.IsMatch(node.Name,ext_pattern,RegexOptions.IgnoreCase))continue;
      
          //取得リミットをチェック
          if(_Form1.checkBox1.Checked)
          {
            int node_limit = 10000;
            string node_limit_text = _Form1.textBox1.Text;
            try
            {
              node_limit = int.Parse(node_limit_text);
            }
            catch(Exception e) 
            {
               _Form1.Invoke(new del_mes(_Form1.mes1_kansu),e.Message,2);
               _Form1.Invoke(new del_mes(_Form1.mes1_kansu),"ドライブの一括取得で取得リミット数に数値以外の文字列があるように思われます。",2);
            }
            // In the serial loop, passing the limit ends the whole loop: with a limit of 100,
            // nodes 101 and later are never looked at.
            if(count >node_limit) break;
          }
      
          long node_size =0;
          string file_Name="";
          try
          {
            file_Name = node.FullName;
            node_size = (long)node.Size;
          }

          catch(Exception e)
          {
            _Form1.Invoke(new del_mes(_Form1.mes1_kansu),e.Message,2);
          }

          //ファイルサイズが、０バイトは省く
          if(node_size ==0)continue;
          // Sizes of zero or below are skipped, as in the parallel branch.
          if(node_size<0)continue;

          files_Arraylists.Add(file_Name);
        } 
      }     
      //初期変数
      main_loop_class main_loop_class1 = new main_loop_class(_Form1);
      //SQLを納める関数
      main_loop_class1.table_insert(files_Arraylists);
    }
  }
}
