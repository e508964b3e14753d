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
        /// Adds the first capture group of every match of the uketori2 pattern in uketori to
        /// watashi, skipping values already present, and returns the same list. An invalid pattern
        /// is reported and the list is returned unchanged.
        /// </summary>
        public List<string> reg_chu_kan_Array(string uketori,string uketori2,List<string>watashi)
        {
            try
            {
              Regex reg = new  Regex(uketori2,RegexOptions.IgnoreCase);
              for (Match m = reg.Match(uketori) ;m.Success; m=m.NextMatch())
              {
                if(!watashi.Contains(m.Groups[1].Value)) watashi.Add(m.Groups[1].Value);
              }
            }
            catch(Exception ex)
            {
              _Form1.Invoke(new del_mes(_Form1.mes1_kansu), uketori + ":エラー：" + ex.Message,2);
            }
            return watashi;
        }
    }
}
