using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using SolnoRex;
using SolnoRex.Models;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // SolnoRex w procesie testów, jak go uruchamia Program.Main; waga: zaślepka AxCASSCALELib (stubs/)
    public class SolnoRexTests
    {
        public static String NowyKatalog()
        {
            String katalog = Path.Combine(Path.GetTempPath(), "cas_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(katalog);
            Directory.SetCurrentDirectory(katalog);
            return katalog;
        }

        /// <summary>Zapisuje plik (null: brak pliku), uruchamia formatkę jak Program.Main, zwraca tekst okna</summary>
        static String Uruchom(String xml)
        {
            String plik = Path.GetFullPath("plik.xml");
            if (xml != null) File.WriteAllText(plik, xml);
            NewSolnoRexForm form = new NewSolnoRexForm(new[] { plik });
            form.ShowDialog();
            Assert.Equal(DialogResult.OK, form.DialogResult);
            return form.Controls["tbLog"].Text;
        }

        static String Plik(String akcja, String adres, String rekordy, String dodatki = "")
        {
            return "<CAS_POLSKA><Komunikacja><PASEKPOSTEPU>1</PASEKPOSTEPU><RODZAJWAGI>5010</RODZAJWAGI><Adres>" + adres + "</Adres><Port>20304</Port>"
                + "<AKCJA>" + akcja + "</AKCJA><TYPDANYCH>PLU</TYPDANYCH>" + dodatki + "</Komunikacja><Dane>" + rekordy + "</Dane></CAS_POLSKA>";
        }

        static String Rekord(int plu, String nazwa, int cena, String sklad = "", String kod = null)
        {
            return "<RECORD PCPLU=\"" + plu + "\" PLU=\"" + plu + "\" NAZWA01=\"" + nazwa + "\" UNITPRICE=\"" + cena + "\" ITEMCODE=\"" + (kod ?? "" + plu)
                + "\" SELLDATE=\"3\" PLUTYPE=\"1\" DirectIngredientText=\"" + sklad + "\" />";
        }

        static PLU_V05[] Waga(String adres)
        {
            String plik = "CasScale_" + adres + ".txt";
            return File.Exists(plik) ? File.ReadAllLines(plik).Select(l => new PLU_V05(l)).ToArray() : new PLU_V05[0];
        }

        [Fact]
        public void Wysylka_wysyla_kazdy_rekord_ze_skladem_w_PLU_i_loguje_PCMArket()
        {
            NowyKatalog();
            Uruchom(Plik("WYSYLKA", "127.0.0.1", Rekord(1, "Szynka", 2999, "Skład: wieprzowina") + Rekord(2, "Bułka", 59)));

            String[] log = File.ReadAllLines("Solnorex.log");
            Assert.Contains(log, l => l.EndsWith("==>PCMArket--->PLU;1;;;"));
            Assert.Contains(log, l => l.EndsWith("==>PCMArket--->PLU;2;;;"));
            PLU_V05[] waga = Waga("127.0.0.1");
            Assert.Equal(new[] { "Szynka", "Bułka" }, waga.Select(p => p.Name1.Trim()));
            Assert.Equal("0000002999", waga[0].UnitPrice);
            Assert.Equal("Skład: wieprzowina", waga[0].DirectIngredientText.Trim());
        }

        [Fact]
        public void Odbior_zapisuje_PLU_z_wagi_do_OutputFile()
        {
            NowyKatalog();
            Uruchom(Plik("WYSYLKA", "127.0.0.1", Rekord(5, "Ser żółty", 3450, "", "2900000000050") + Rekord(6, "Masło", 799)));
            Uruchom(Plik("ODBIOR", "127.0.0.1", "", "<OutputFile>odebrane.xml</OutputFile>"));

            XElement[] rekordy = XDocument.Load("odebrane.xml").Root.Element("Dane").Elements("RECORD").ToArray();
            Assert.Equal(new[] { "Ser żółty", "Masło" }, rekordy.Select(r => (String)r.Attribute("Name1")));
            Assert.Equal(new[] { "0000003450", "0000000799" }, rekordy.Select(r => (String)r.Attribute("UnitPrice")));
            Assert.Equal(new[] { "000005", "000006" }, rekordy.Select(r => (String)r.Attribute("PLU")));
            Assert.Equal(new[] { "2900000000050", "0000000000006" }, rekordy.Select(r => (String)r.Attribute("ItemCode")));
        }

        [Fact]
        public void Kasowanie_usuwa_zakres_PLU_i_sprawdza()
        {
            NowyKatalog();
            Uruchom(Plik("WYSYLKA", "127.0.0.1", Rekord(1, "Szynka", 2999) + Rekord(2, "Bułka", 59) + Rekord(9, "Chleb", 450)));
            String okno = Uruchom(Plik("KASOWANIE", "127.0.0.1", "<RECORD PLUSTART=\"1\" PLUKONIEC=\"3\" />"));

            Assert.Equal(new[] { "000009" }, Waga("127.0.0.1").Select(p => p.PLUCallNumber));
            Assert.Contains("Poprawnie zweryfikowano usunięto PLU = '1'!", okno);
            Assert.Contains("Poprawnie zweryfikowano usunięto PLU = '2'!", okno);
            Assert.Contains("Nie odnaleziono PLU = '3'!", okno);
        }

        [Theory]
        [InlineData(null, "nie istnieje!")]
        [InlineData("<CAS_POLSKA><Komunikacja>", "jest niepoprawny!")]
        [InlineData("NIEZNANE", "Nieznane polecenie.")]
        [InlineData("BRAK_ADRESU", "... błąd połaczenia")]
        public void Komunikaty_zamiast_bledow(String plik, String komunikat)
        {
            NowyKatalog();
            if (plik == "NIEZNANE") plik = Plik("ZAMIANA", "127.0.0.1", Rekord(1, "Szynka", 2999));
            if (plik == "BRAK_ADRESU") plik = Plik("WYSYLKA", "", Rekord(1, "Szynka", 2999));

            Assert.Contains(komunikat, Uruchom(plik));
            Assert.Empty(Waga("127.0.0.1"));
        }

        [Fact]
        public void Opisy_P_numeruja_sklady_z_uruchomienia_na_uruchomienie_i_zwalniaja_numer()
        {
            NowyKatalog();
            String plikOpisow = Path.Combine(Application.StartupPath, "127_0_0_2_5010.xml");
            File.Delete(plikOpisow);
            String opisy = "<OPISY>P;2;100;T;T</OPISY>";
            try
            {
                Uruchom(Plik("WYSYLKA", "127.0.0.2", Rekord(1, "Szynka", 2999, "wieprzowina") + Rekord(2, "Bułka", 59, "mąka"), opisy));
                Assert.Equal(new[] { "000001", "000002" }, Waga("127.0.0.2").Select(p => p.IngredientNo));
                Assert.Equal("", Waga("127.0.0.2")[0].DirectIngredientText.Trim());

                // PLU 1 bez składu zwalnia numer 1, który dostaje nowy PLU 3; PLU 2 zachowuje numer 2 z pliku
                Uruchom(Plik("WYSYLKA", "127.0.0.2", Rekord(1, "Szynka", 2999) + Rekord(3, "Chleb", 450, "żyto") + Rekord(2, "Bułka", 59, "mąka"), opisy));
                Assert.Equal(new[] { "000000", "000002", "000001" }, Waga("127.0.0.2").Select(p => p.IngredientNo));
                XElement[] numery = XDocument.Load(plikOpisow).Root.Element("lista").Elements("Opis").ToArray();
                Assert.Equal(new[] { "3:1", "2:2" }, numery.Select(o => o.Element("plu").Value + ":" + o.Element("numer").Value));

                // PLU 2 zwalnia numer 2, który dostaje PLU 4; ponowny PLU 2 nie ma już wolnego numeru: skład bez numeru
                Uruchom(Plik("WYSYLKA", "127.0.0.2", Rekord(2, "Bułka", 59) + Rekord(4, "Ser", 1000, "mleko") + Rekord(2, "Bułka", 59, "mąka"), opisy));
                Assert.Equal(new[] { "000000", "000002" }, Waga("127.0.0.2").Where(p => p.PLUCallNumber == "000002" || p.PLUCallNumber == "000004").Select(p => p.IngredientNo));
                Assert.Equal("mąka", Waga("127.0.0.2")[1].DirectIngredientText.Trim());
            }
            finally
            {
                File.Delete(plikOpisow);
            }
        }

        [Fact]
        public void Opisy_obcinaja_sklad_do_dlugosci()
        {
            NowyKatalog();
            Uruchom(Plik("WYSYLKA", "127.0.0.1", Rekord(1, "Szynka", 2999, "wieprzowina 90%, sól"), "<OPISY>N;0;11;F;F</OPISY>"));

            Assert.Equal("wieprzowina", Waga("127.0.0.1")[0].DirectIngredientText.Trim());
        }
    }
}
