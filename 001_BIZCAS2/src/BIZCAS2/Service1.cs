using System.ComponentModel;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;

namespace BIZCAS2
{
    public class Service1 : ServiceBase
    {
        protected override void Dispose(bool disposing) { if (disposing && (components != null)) { components.Dispose();  } base.Dispose(disposing);  }
        private System.ComponentModel.IContainer components = null;
        public Service1() { InitializeComponent(); }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "bizcas2";
        }

        private Task t;
        private Thread thr;

        protected override void OnStart(string[] args)
        {
            t = new Task();
            thr = new Thread(t.start);
            thr.Start();
        }

        protected override void OnStop()
        {
            t.stop();
            thr.Join();
        }
    }
}
