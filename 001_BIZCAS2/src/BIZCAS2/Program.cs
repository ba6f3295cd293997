using System.Configuration.Install;
using System.ServiceProcess;
using System.Windows.Forms;

namespace BIZCAS2
{
    static class Program
    {
        /// <summary>
        /// Punkt wejścia głównego aplikacji.
        /// </summary>
        static void Main(string[] args)
        {
                if (args.Length > 0 && args[0] == "/service")
                {
                    ServiceBase.Run(new Service1());
                    return;
                }
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form1());
        }
    }
}
