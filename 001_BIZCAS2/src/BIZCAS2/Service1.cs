using System.ComponentModel;
using System.ServiceProcess;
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

        protected override void OnStart(string[] args)
        {
            Task t = new Task();
            t.start();
        }

        protected override void OnStop()
        {
        }
    }
}
