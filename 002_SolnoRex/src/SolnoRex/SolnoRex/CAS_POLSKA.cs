using System;
using System.Xml;
using System.Xml.Serialization;

namespace SolnoRex
{
    /// <summary>Plik XML dla SolnoRex: Komunikacja + Dane/RECORD</summary>
    [Serializable]
    [XmlRoot("CAS_POLSKA")]
    public class CAS_POLSKA
    {
        [XmlElement("Komunikacja")]
        public Komunikacja komunikacja { get; set; }

        [XmlArray("Dane")]
        [XmlArrayItem("RECORD")]
        public Record[] @record { get; set; }
    }

    /// <summary>Parametry połączenia z wagą i polecenie</summary>
    [Serializable]
    public class Komunikacja
    {
        public string Typ { get; set; }
        public string Adres { get; set; }
        public int Port { get; set; }
        public int BaudRate { get; set; }
        public int Interval { get; set; }
        public int Retry { get; set; }
        public int TYPWAGI { get; set; }
        public string RODZAJWAGI { get; set; }
        public int PASEKPOSTEPU { get; set; }
        public int DEBUGMESS { get; set; }
        public string AKCJA { get; set; }
        public string TYPDANYCH { get; set; }
        public string DEPARTMENT { get; set; }

        [XmlElement("OPISY")]
        public string Opisy { get; set; }

        [XmlElement("PLIK_ZRODLOWY")]
        public string PlikZrodlowy { get; set; }

        /// <summary>Plik wynikowy dla AKCJA=ODBIOR</summary>
        public string OutputFile { get; set; }

        /// <summary>RODZAJWAGI jako liczba (model wagi, np. 5010)</summary>
        [XmlIgnore]
        public int Rodzaj_Wagi
        {
            get
            {
                int rodzaj = 0;
                int.TryParse(RODZAJWAGI, out rodzaj);
                return rodzaj;
            }
        }
    }

    public static class LoadXMLConfiguration
    {
        /// <summary>Wczytuje plik XML, null gdy pliku nie ma lub jest niepoprawny</summary>
        public static CAS_POLSKA LoadConfigFile(string sFileName)
        {
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(CAS_POLSKA));
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (XmlReader xr = XmlReader.Create(sFileName, settings))
                {
                    return (CAS_POLSKA)xs.Deserialize(xr);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
