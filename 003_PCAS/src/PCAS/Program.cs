/*
 * Entry point: stops after a fixed cut-off date. Otherwise, given one existing config file path,
 * it loads the config, writes the XML job, runs the external program on it and writes the result
 * file.
 */
using System;
using System.IO;
namespace NewPCas
{
    class Program
    {
        static void Main(string[] args)
        {
            if (DateTime.Today > DateTime.Parse("2016-08-31"))
            {
                Console.WriteLine("Demo version has expired...");

                return;
            }
            if (args.Length == 1 && File.Exists(args[0]))
            {
                
                string t = "PCasPLU2.xml";


                File.Delete("Solnorex.log");
                PCas p = new PCas();
                p.loadConfig(args[0]);
                int iloscPozycji = 0;
                String plik2 = p.createXML(args[0], t, out iloscPozycji);
                p.runSolnorex(t);

                p.createResultFile(plik2, iloscPozycji);
            }

        }
    }
}
