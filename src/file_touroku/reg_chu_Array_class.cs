using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Security.AccessControl;


namespace file_touroku
{
    public class reg_chu_Array_class
    {
        delegate void del_mes(string mes_del, int select);
        Form1 _Form1;
        public reg_chu_Array_class(Form1 form1)
        {
            _Form1 = form1;
        }

        /// <summary>
        /// Adds the first capture group of every match of the reg_st pattern in text to
        /// str_list, skipping values already present, and returns the same list. An invalid pattern
        /// is reported and the list is returned unchanged.
        /// </summary>
        public List<string> reg_chu_kan_Array(string text,string reg_st,List<string> str_list)
        {
            try
            {
              Regex reg = new  Regex(reg_st,RegexOptions.IgnoreCase);
              for (Match m = reg.Match(text) ;m.Success; m=m.NextMatch())
              {
                if(!str_list.Contains(m.Groups[1].Value)) str_list.Add(m.Groups[1].Value);
              }
            }
            catch(Exception ex)
            {
              _Form1.Invoke(new del_mes(_Form1.mes1_kansu), text + ":エラー：" + ex.Message,2);
            }
            return str_list;
        }
    }
}
