/*
 * Shows NewSolnoRexForm modally with the command-line arguments. The process exits with 0 when the
 * form closes with DialogResult.OK, otherwise with -1.
 */
using System;
using System.Windows.Forms;

namespace SolnoRex
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            NewSolnoRexForm form = new NewSolnoRexForm(args);
            form.ShowDialog();

            return (form.DialogResult == DialogResult.OK ? 0 : -1);
        }
    }
}
