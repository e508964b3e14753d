/*
 * Returns the first capture group of the last match of a case-insensitive pattern in the text, or
 * an empty string when nothing matches; an invalid pattern is reported to Form1 and also gives "".
 */
using Microsoft.VisualBasic;
using System;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Security.AccessControl;


namespace file_touroku
{
    public class reg_chu_st_class
    {
        delegate void del_mes(string mes_del, int select);
        Form1 _Form1;

        public reg_chu_st_class(Form1 form1)
        {
            _Form1 = form1;
        }

        public string reg_chu_kan(string text,string reg_st)
        {
            string string_return="";
            try
            {
              Regex reg = new  Regex(reg_st,RegexOptions.IgnoreCase);
              for (Match m = reg.Match(text) ;m.Success; m=m.NextMatch())
              {
                // Each match overwrites the previous one, so for the text "a1b2" with the pattern
                // "([0-9])" the method returns "2".
                string_return =m.Groups[1].Value;
              }
            }
            catch(Exception e)
            {
               _Form1.Invoke(new del_mes(_Form1.mes1_kansu),e.Message,2);
            }

            return(string_return);
        }
    }
}
