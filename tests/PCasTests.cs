using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using NewPCas;
using Xunit;

namespace Tests
{
    // PCAS za sprawdzeniem daty wersji demo: PCas wywoływany jak w Program.Main
    public class PCasTests
    {
        static String katalog;

        static String Konfiguracja(params String[] linie)
        {
            katalog = SolnoRexTests.NowyKatalog();
            String plik = Path.Combine(katalog, "pcas.cfg");
            File.WriteAllLines(plik, new[] { "FILE_KASA_EXP;" + Path.Combine(katalog, "kasa.txt"), "FILE_WYNIK_EXP;" + Path.Combine(katalog, "wynik.txt"),
                "IP_ADDRESS;127.0.0.9", "IP_PORT;20304", "CAS_SCALE_TYPE;5010", "ADD_CFG; PASEKPOSTEPU=\"1\"  DEPARTMENT=\"1\"" }.Concat(linie));
            return plik;
        }

        /// <summary>Linia PLU eksportu kasy: 1 indeks, 3 kod, 4 nazwa, 5 cena, 10 jednostka, 19 status, 20 skład, 24 data</summary>
        static String Linia(String indeks, String kod, String jednostka, String nazwa = "Ser")
        {
            String[] p = new String[29];
            p[0] = "PLU"; p[1] = indeks; p[2] = "0"; p[3] = kod; p[4] = nazwa; p[5] = "1250"; p[10] = jednostka; p[19] = "A"; p[20] = "mleko"; p[24] = "5";
            return String.Join(";", p.Select(s => s ?? ""));
        }

        static XElement[] Konwertuj(PCas p, String konfiguracja, params String[] eksport)
        {
            File.WriteAllLines(Path.Combine(katalog, "kasa.txt"), eksport, Encoding.GetEncoding("WINDOWS-1250"));
            p.loadConfig(konfiguracja);
            int ilosc;
            p.createXML(konfiguracja, "PCasPLU2.xml", out ilosc);
            XElement[] rekordy = XDocument.Load("PCasPLU2.xml").Root.Element("Dane").Elements("RECORD").ToArray();
            Assert.Equal(rekordy.Length, ilosc);
            return rekordy;
        }

        [Theory]
        [InlineData(null)]
        [InlineData("katalog ze spacją")]
        public void Eksport_kasy_trafia_na_wage_a_wynik_do_FILE_WYNIK_EXP(String podkatalog)
        {
            String konfiguracja = Konfiguracja("WEIGHED_ITEMS;SHORT", "BCD_FORMAT;SSSSSS", "PLU_BAR;1");
            String xml = podkatalog == null ? "PCasPLU2.xml" : Directory.CreateDirectory(Path.Combine(katalog, podkatalog)).FullName + "/PCasPLU2.xml";
            File.WriteAllLines(Path.Combine(katalog, "kasa.txt"), new[] { "NAG;1", Linia("11", "123", "2", "Żółty ser"), Linia("12", "124", "1", "Bułka") },
                Encoding.GetEncoding("WINDOWS-1250"));
            String bin = AppDomain.CurrentDomain.BaseDirectory;
            Directory.SetCurrentDirectory(bin);
            try
            {
                File.Delete("Solnorex.log");
                PCas p = new PCas();
                p.loadConfig(konfiguracja);
                int iloscPozycji = 0;
                String plik2 = p.createXML(konfiguracja, xml, out iloscPozycji);
                p.runSolnorex(xml);
                p.createResultFile(plik2, iloscPozycji);

                Assert.Equal(new[] { "PLU;11;0;123;DOD", "PLU;12;0;124;DOD" }, File.ReadAllLines(Path.Combine(katalog, "wynik.txt")));
                Assert.Equal(new[] { "Żółty ser", "Bułka" }, File.ReadAllLines("CasScale_127.0.0.9.txt").Select(l => new SolnoRex.Models.PLU_V05(l).Name1.Trim()));
            }
            finally
            {
                foreach (String plik in new[] { "Solnorex.log", "PCasPLU2.xml", "CasScale_127.0.0.9.txt" }) File.Delete(plik);
            }
        }

        [Theory]
        [InlineData("0", "3456", "00042", null)]
        [InlineData("1", "3456", "3456", null)]
        [InlineData(null, "3456", "3456", null)]
        [InlineData("2", "01345", "01345", null)]
        [InlineData("A", "013456", "013456", null)]
        [InlineData("B", "3456", "3456", "01")]
        public void LONG_wedlug_PLU_BAR(String pluBar, String itemcode, String plu, String department)
        {
            String konfiguracja = Konfiguracja("WEIGHED_ITEMS;LONG", "BCD_FORMAT;28GGSSSSWWWWC", pluBar == null ? "" : "PLU_BAR;" + pluBar);

            XElement[] r = Konwertuj(new PCas(), konfiguracja, Linia("42", "28013456?????", "2"), Linia("43", "27013456?????", "2"), Linia("44", "2801345678901", "2"));

            Assert.Single(r);
            Assert.Equal(itemcode, (String)r[0].Attribute("ITEMCODE"));
            Assert.Equal(plu, (String)r[0].Attribute("PLU"));
            Assert.Equal(department, (String)r[0].Attribute("DEPARTMENT"));
        }

        [Fact]
        public void SHORT_odrzucone_linie_i_QUANTITY3_dla_typu_3()
        {
            String konfiguracja = Konfiguracja("WEIGHED_ITEMS;SHORT", "BCD_FORMAT;SSSSSS", "PLU_BAR;0", "QUANTITY3;4");

            XElement[] r = Konwertuj(new PCas(), konfiguracja, Linia("1", "123", "2"), Linia("2", "1234567", "2"), Linia("3", "12?", "2"), Linia("4", "77", "3"));

            Assert.Equal(new[] { "000123", "000077" }, r.Select(e => (String)e.Attribute("ITEMCODE")));
            Assert.Equal(new[] { "1", "4" }, r.Select(e => (String)e.Attribute("PLU")));
            Assert.Equal(new[] { "1", "3" }, r.Select(e => (String)e.Attribute("PLUTYPE")));
            Assert.Equal(new[] { "51", "53" }, r.Select(e => (String)e.Attribute("LABEL")));
            Assert.Equal(new[] { null, "4" }, r.Select(e => (String)e.Attribute("QUANTITY3")));
        }

        [Fact]
        public void PLUTYPE_przepuszcza_tylko_swoj_typ()
        {
            String konfiguracja = Konfiguracja("WEIGHED_ITEMS;SHORT", "BCD_FORMAT;SSSSSS", "PLU_BAR;1", "PLUTYPE;2");

            XElement[] r = Konwertuj(new PCas(), konfiguracja, Linia("1", "123", "2"), Linia("2", "124", "1"));

            Assert.Equal(new[] { "000124" }, r.Select(e => (String)e.Attribute("PLU")));
        }

        [Fact]
        public void Brak_wyniku_gdy_wyslano_mniej_niz_przekonwertowano()
        {
            String konfiguracja = Konfiguracja("WEIGHED_ITEMS;SHORT", "BCD_FORMAT;SSSSSS", "PLU_BAR;1");
            PCas p = new PCas();
            Konwertuj(p, konfiguracja, Linia("11", "123", "2"), Linia("12", "124", "2"));
            File.WriteAllLines("Solnorex.log", new[] { "10.12.2026 10:00:00==>PCMArket--->PLU;11;0;123;A" });

            p.createResultFile(Path.Combine(katalog, "wynik.txt"), 2);

            Assert.False(File.Exists(Path.Combine(katalog, "wynik.txt")));
        }
    }
}
