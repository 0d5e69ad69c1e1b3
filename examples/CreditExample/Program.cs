using System;
using System.Windows.Forms;
using SlothLib.Control.Credit;

namespace CreditExample
{
    /// <summary>
    /// Shows the Yahoo! JAPAN credit control on a form of its own.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Form form = new Form();
            form.Text = "CreditExample";
            form.Controls.Add(new YahooJpWebServiceCredit());
            Application.Run(form);
        }
    }
}
