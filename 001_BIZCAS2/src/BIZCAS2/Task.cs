using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace BIZCAS2
{
    class Task
    {
        public bool interrupted = false;
        public Task()
        {

        }

        public void stop()
        {
            interrupted = true;
        }

        public void start()
        {
            Config c = new Config("bizcas.ini");
            String inputPath = rebuildPath(c.getValue("PARAMETRY_PRACY", "KATALOG_BIZERBA"));
            String outputPath = rebuildPath(c.getValue("PARAMETRY_PRACY", "KATALOG_CAS"));
            int interwal;
            while (!interrupted)
            {
                string[] files = Directory.GetFiles(inputPath);
                foreach (string file in files)
                {
                    if (!file.EndsWith("wa"))
                    {
                        continue;
                    }

                    if (interrupted) return;
                    String plikZrodlowy = file.Substring(file.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                    String logFileName = plikZrodlowy + ".log";

                    try
                    {
                        File.Delete("Solnorex.log");

                        Converter converter = new Converter(c, file, outputPath + "out.xml");
                        int iloscPozycjiWPlikuZrodlowym = converter.convert(plikZrodlowy);

                        runSolnorex(outputPath, "out.xml");

                        if (File.Exists(outputPath + logFileName))
                        {
                            String dest = rebuildPath(c.getValue("PARAMETRY_PRACY", "KATALOG_NIE_WYSLANE")) + logFileName;
                            String tmp = "";
                            try
                            {
                                tmp = getDestinationFileName(dest);
                                File.Move(outputPath + logFileName, tmp);
                            }
                            catch (DirectoryNotFoundException ex) { WriteLog(ex.Message + " [" + tmp + "]"); }
                        }

                        walidacja(c, iloscPozycjiWPlikuZrodlowym, file);

                    }
                    catch (Exception ex)
                    {
                        WriteLog("[" + file + "] " + ex.ToString() + " " + ex.Message);
                        if (File.Exists(file))
                        {
                            String dest = rebuildPath(c.getValue("PARAMETRY_PRACY", "KATALOG_NIE_WYSLANE")) + plikZrodlowy;
                            String tmp = "";
                            try
                            {
                                tmp = getDestinationFileName(dest);
                                File.Move(file, tmp);
                            }
                            catch (IOException ex2) { WriteLog(ex2.Message + " [" + tmp + "]"); }
                        }
                    }
                }
                interwal = int.Parse(c.getValue("PARAMETRY_PRACY", "INTERWAL"));
                while (interwal-- > 0 && !interrupted)
                {
                    System.Threading.Thread.Sleep(1000);
                }
            }

        }

        private string getDestinationFileName(string dest, int iterator = 0)
        {
            // jaka nazwa pliku we wskazanym katalogu powrocie
            if (iterator != 0)
            {
                String separator = Path.GetFileName(dest).Contains("(") ? "(" : ".";
                dest = dest.Substring(0, dest.LastIndexOf(separator)) + "(" + iterator + ")" + dest.Substring(dest.LastIndexOf("."));
            }
            
            if (File.Exists(dest))
            {
                return getDestinationFileName(dest, iterator + 1);
            }
            else
            {
                return dest;
            }
        }

        
            public static void WriteLog(string sMessage)
            {
                try
                {


                    using (StreamWriter m_w = new StreamWriter("./bizcas2.log", true))
                    {

                        m_w.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + "==>" + sMessage);
                        m_w.Flush();
                        m_w.Close();
                    }
                }
                catch { } // nie wywaz przy braku praw do zapisu
            }



        private string rebuildPath(string path)
        {
            if (path != null && path.ElementAt(path.Length - 1) != Path.DirectorySeparatorChar)
            {
                return path + Path.DirectorySeparatorChar;
            }
            else
            {
                return path;
            }
        }

        // metoda sprawdza czy wszystkie wartości ze źródłowego pliku wagi przeszły pomyślnie
        // jeżeli tak to plik wagi usuwa
        // jezeli nie to przenosi
        private void walidacja(Config c, int iloscPozycjiWPlikuZrodlowym, String plikZrodlowy)
        {
            String[] lines = File.ReadAllLines("Solnorex.log");
            int iloscWyslanychDanych = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].Contains("PCMArket--->PLU"))
                    iloscWyslanychDanych++;
            }

            if (iloscPozycjiWPlikuZrodlowym == iloscWyslanychDanych)
            {
                // jeżeli pozytywny przebieg

                if (c.getValue("PARAMETRY_PRACY", "KASOWANIE") == "1")
                {
                    File.Delete(plikZrodlowy);
                }
                else
                {
                    File.Delete(plikZrodlowy + "_sent");
                    File.Move(plikZrodlowy, plikZrodlowy + "_sent");
                }

            }
            else
            {
                String newFileName = rebuildPath(c.getValue("PARAMETRY_PRACY", "KATALOG_NIE_WYSLANE")) + plikZrodlowy.Substring(plikZrodlowy.LastIndexOf(Path.DirectorySeparatorChar) + 1); 
                File.Move(plikZrodlowy, newFileName); // bez metody getDestinationFile bo mam go wpliku logu
            }
        }

        // wykonuje proces solnorex.exe i czeka na zakończenie procesu
        // zwraca kod zakończenia procesu
        private int runSolnorex(string katalogSolnorex, string filenameXml)
        {
            Process cas = new Process();
            cas.StartInfo.FileName = katalogSolnorex + "SolnoRex.exe";
            cas.StartInfo.Arguments = "\"" + katalogSolnorex + filenameXml + "\"";
            cas.StartInfo.UseShellExecute = false;
            cas.StartInfo.CreateNoWindow = false;
            cas.Start();
            cas.WaitForExit();
            int status = cas.ExitCode;
            cas.Dispose();

            return status;
        }


    }


}
