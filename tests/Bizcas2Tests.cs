using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using BIZCAS2;
using Xunit;

namespace Tests
{
    // BIZCAS2: Task jak go uruchamia Form1 (wątek) i Service1 (mono-service), SolnoRex.exe uruchamiany naprawdę
    public class Bizcas2Tests
    {
        static readonly String bin = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>katalogCas: dowiązanie do bin\ o tej nazwie jako KATALOG_CAS (null: bin\)</summary>
        static String Katalog(String kasowanie, String dodatki = "", String katalogCas = null)
        {
            String katalog = SolnoRexTests.NowyKatalog();
            Directory.CreateDirectory("bizerba");
            Directory.CreateDirectory("nie_wyslane");
            if (katalogCas != null) Process.Start("ln", "-s \"" + bin + "\" \"" + katalogCas + "\"").WaitForExit();
            File.WriteAllText("bizcas.ini", "[PARAMETRY_PRACY]\nKATALOG_BIZERBA=bizerba\nKATALOG_CAS=" + (katalogCas == null ? bin : Path.Combine(katalog, katalogCas)) + "\nKATALOG_NIE_WYSLANE=nie_wyslane\n"
                + "INTERWAL=1\nKASOWANIE=" + kasowanie + "\n" + dodatki + "[WAGA_NUMER_IP]\n1=127.0.0.1\n[WAGA_RODZAJ_WAGI]\n1=5010\n");
            return katalog;
        }

        static String Towar(String plu, String nazwa, String sklad = null, String krnazwa = "TOWAR KG", String typ = "1")
        {
            return "<TOWAR><PLU>" + plu + "</PLU><NAZWA>" + nazwa + "</NAZWA><KRNAZWA>" + krnazwa + "</KRNAZWA><EAN>20" + plu + "</EAN><CENADET>12.50</CENADET>"
                + "<SPOZYC_DO>7</SPOZYC_DO>" + (sklad == null ? "" : "<SKLADNIKI>" + sklad + "</SKLADNIKI>") + "<TYP_KODU_WAGOWEGO>" + typ + "</TYP_KODU_WAGOWEGO></TOWAR>";
        }

        static void PlikBizerba(String nazwa, String towary)
        {
            File.WriteAllText(Path.Combine("bizerba", nazwa), "<?xml version=\"1.0\"?><BIZERBA><DANE>" + towary + "</DANE></BIZERBA>");
        }

        static void Czekaj(Func<bool> warunek)
        {
            for (int i = 0; i < 600 && !warunek(); i++) Thread.Sleep(100);
            Assert.True(warunek());
        }

        static String[] NazwyNaWadze()
        {
            return File.ReadAllLines("CasScale_127.0.0.1.txt").Select(l => new SolnoRex.Models.PLU_V05(l).Name1.Trim()).ToArray();
        }

        /// <summary>Jak Form1: Task.start w osobnym wątku, zamknięcie: stop i Join</summary>
        static void ObserwujDo(Func<bool> warunek)
        {
            BIZCAS2.Task t = new BIZCAS2.Task();
            Thread thr = new Thread(t.start);
            thr.Start();
            try
            {
                Czekaj(warunek);
            }
            finally
            {
                t.stop();
                thr.Join();
            }
        }

        [Theory]
        [InlineData("0", null)]
        [InlineData("1", null)]
        [InlineData("0", "cas ze spacją")]
        public void Program_w_zasobniku_wysyla_pliki_Bizerba_do_wagi(String kasowanie, String katalogCas)
        {
            Katalog(kasowanie, "", katalogCas);
            PlikBizerba("a.wa", Towar("101", "Szynka", "wieprzowina, sól"));
            PlikBizerba("b.wa", Towar("102", "Kiełbasa & boczek") + Towar("103", "Pasztet"));

            ObserwujDo(() => Directory.GetFiles("bizerba").Length == (kasowanie == "1" ? 0 : 2) && !File.Exists("bizerba/b.wa"));

            if (kasowanie == "0") Assert.Equal(new[] { "a.wa_sent", "b.wa_sent" }, Directory.GetFiles("bizerba").Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal(new[] { "Kiełbasa & boczek", "Pasztet", "Szynka" }, NazwyNaWadze().OrderBy(n => n));
            Assert.Contains("wieprzowina, sól", File.ReadAllText("CasScale_127.0.0.1.txt"));
            Assert.Empty(Directory.GetFiles("nie_wyslane"));
        }

        [Fact]
        public void Pliki_niewyslane_trafiaja_do_KATALOG_NIE_WYSLANE_a_obserwacja_trwa()
        {
            Katalog("0");
            File.WriteAllText("bizerba/1zly.wa", "to nie jest XML");
            PlikBizerba("2bez_ean.wa", Towar("104", "Boczek").Replace("<EAN>20104</EAN>", ""));
            PlikBizerba("3dobry.wa", Towar("105", "Salceson"));

            ObserwujDo(() => File.Exists("bizerba/3dobry.wa_sent"));

            Assert.Equal(new[] { "1zly.wa", "2bez_ean.wa" }, Directory.GetFiles("nie_wyslane").Select(Path.GetFileName).OrderBy(n => n));
            String log = File.ReadAllText("bizcas2.log");
            Assert.Contains("[bizerba" + Path.DirectorySeparatorChar + "1zly.wa] System.Xml.XmlException", log);
            Assert.Contains("[bizerba" + Path.DirectorySeparatorChar + "2bez_ean.wa] System.NullReferenceException", log);
            Assert.Equal(new[] { "Salceson" }, NazwyNaWadze());
        }

        [Fact]
        public void Usluga_pod_mono_service_wysyla_pliki_bez_okna()
        {
            String katalog = Katalog("0");
            PlikBizerba("a.wa", Towar("106", "Schab", "wieprzowina"));
            Process usluga = Process.Start(new ProcessStartInfo("mono-service", "--no-daemon -d:" + katalog + " -l:" + katalog + "/bizcas2.lock "
                + Path.Combine(bin, "BIZCAS2.exe") + " /service") { UseShellExecute = false });
            try
            {
                Czekaj(() => File.Exists("bizerba/a.wa_sent"));
                // SIGTERM: mono-service woła OnStop tylko wtedy, gdy OnStart się zakończył
                Process.Start("kill", "-TERM " + usluga.Id).WaitForExit();
                Assert.True(usluga.WaitForExit(30000));
                Assert.Equal(0, usluga.ExitCode);
            }
            finally
            {
                if (!usluga.HasExited) usluga.Kill();
            }
            Assert.Equal(new[] { "Schab" }, NazwyNaWadze());
        }

        [Fact]
        public void Config_sekcje_komentarze_i_pierwszy_z_dwoch_kluczy()
        {
            SolnoRexTests.NowyKatalog();
            File.WriteAllText("c.ini", "KLUCZ=bez sekcji\n[A]\n;KLUCZ=komentarz\n##KLUCZ=komentarz\nKLUCZ = 1\nKLUCZ=2\n[B]\nKLUCZ=3\n");
            Config c = new Config("c.ini");

            Assert.Equal("1", c.getValue("A", "KLUCZ"));
            Assert.Equal("3", c.getValue("B", "KLUCZ"));
            Assert.Null(c.getValue("C", "KLUCZ"));
        }

        [Fact]
        public void Converter_mapowanie_PLU_etykieta_QUANTITY3_i_obciecie_KRNAZWA()
        {
            SolnoRexTests.NowyKatalog();
            Directory.CreateDirectory("bizerba");
            File.WriteAllText("bizcas.ini", "[PARAMETRY_PRACY]\nQUANTITY3=4\n[MAPOWANIE]\nPLU=PLU3-6\n[WAGA_NUMER_IP]\n1=127.0.0.1\n");
            PlikBizerba("a.wa", Towar("9912345", "Szynka", null, "SZYNKA WIEJSKA KG", "2") + Towar("9967890", "Pasztet", null, "PASZTET", "3"));

            int ilosc = new Converter(new Config("bizcas.ini"), "bizerba/a.wa", "out.xml").convert("a.wa");

            Assert.Equal(2, ilosc);
            XElement[] r = XDocument.Load("out.xml").Root.Element("Dane").Elements("RECORD").ToArray();
            Assert.Equal(new[] { "1234", "6789" }, r.Select(e => (String)e.Attribute("PLU")));
            Assert.Equal(new[] { "52", "53" }, r.Select(e => (String)e.Attribute("LABEL")));
            Assert.Equal(new[] { null, "4" }, r.Select(e => (String)e.Attribute("QUANTITY3")));
            Assert.Equal(new[] { "SZYNKA WIEJSKA", "PASZTET" }, r.Select(e => (String)e.Attribute("NAZWA02")));
        }
    }
}
