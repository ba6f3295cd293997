using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace BIZCAS2
{
    class Converter
    {
        private Config conf;
        private String inFileName;
        private String outFileName;
        public Converter(Config c, String inFileName, String outFileName)
        {
            this.inFileName = inFileName;
            this.outFileName = outFileName;
            this.conf = c;
        }

        static void ConvertAnsiToUTF8(string inputFilePath, string outputFilePath)
        {
            // Read from file as ANSI (or whatever type it is) 
            string contents = File.ReadAllText(inputFilePath, Encoding.Default);

            contents = contents.Replace("&", "&amp;");

            // Save to file as UTF-8
            File.WriteAllText(outputFilePath, contents, Encoding.UTF8);
        }

        public int convert(String nazwaPlikuZrodlowego)
        {

            int rows = 0;
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode casPolska = xmlDoc.CreateElement("CAS_POLSKA");
            XmlNode execNode = xmlDoc.CreateElement("Komunikacja");
            XmlNode dataNode = xmlDoc.CreateElement("Dane");
         
            addToNode(xmlDoc, execNode, "PASEKPOSTEPU", getValue("PARAMETRY_PRACY", "WIDOCZNY", "0"));

            XmlNode debugmessNode = xmlDoc.CreateElement("DEBUGMESS");
            debugmessNode.InnerText = "1";
            execNode.AppendChild(debugmessNode);

            // domyslny nr wagi
            String nrVirtualWeigh = "1";
            String department = "1";

            XmlDocument xml2 = new XmlDocument();
            xml2.XmlResolver = null;

            String fileTmp = inFileName + "_";

            try
            {
                ConvertAnsiToUTF8(inFileName, fileTmp);
                xml2.Load(fileTmp);
                XmlNode sendto = xml2.DocumentElement.SelectSingleNode("SEND_TO/WAGA");
                if (sendto != null)
                {
                    nrVirtualWeigh = sendto["NUMER"].InnerText;
                    department = sendto["SEKCJA"].InnerText;
                }

                addToNode(xmlDoc, execNode, "RODZAJWAGI", getValue("WAGA_RODZAJ_WAGI", nrVirtualWeigh, ""));                   
                addToNode(xmlDoc, execNode, "Typ", getValue("KOMUNIKACJA", "TYP", "TCPIP"));
                addToNode(xmlDoc, execNode, "Adres", getValue("WAGA_NUMER_IP", nrVirtualWeigh, ""));
                addToNode(xmlDoc, execNode, "Port", getValue("WAGA_NUMER_PORT", nrVirtualWeigh, "20304"));
                addToNode(xmlDoc, execNode, "BaudRate", "19200");

                addToNode(xmlDoc, execNode, "DEPARTMENT", department);
                addToNode(xmlDoc, execNode, "AKCJA", "WYSYLKA");
                addToNode(xmlDoc, execNode, "TYPDANYCH", "PLU");
                addToNode(xmlDoc, execNode, "PLIK_ZRODLOWY", nazwaPlikuZrodlowego);
                addToNode(xmlDoc, execNode, "OPISY", getValue("WAGA_OPISY", nrVirtualWeigh, ""));

                XmlNode daneNode = xml2.DocumentElement.SelectSingleNode("DANE");

                string[] maps = getValue("MAPOWANIE", "PLU", "PLU").Replace("PLU", "").Split(new string[] { "-" }, StringSplitOptions.None);
                int plusFrom = -1;
                int plusTo = -1;
                if (maps.Length == 2)
                {
                    int.TryParse(maps[0], out plusFrom);
                    plusFrom--;
                    int.TryParse(maps[1], out plusTo);
                }

                String pattern = @"(.*)[ ]+[A-Za-z]";// stosowane żeby obciąć niepotrzebne dane z końca

                Regex reg = new Regex(pattern);

                if (daneNode != null)
                {
                    foreach (XmlNode dat in daneNode.ChildNodes)
                    {
                        String part1 = dat[getValue("MAPOWANIE", "NAZWA01", "NAZWA")].InnerText.Replace("\"", "");
                        String part2 = dat[getValue("MAPOWANIE", "NAZWA02", "KRNAZWA")].InnerText.Replace("\"", "");
                        Match match = reg.Match(part2);
                        if (match.Success)
                        {
                            part2 = match.Groups[1].Value.TrimEnd();
                        }
                        String eAN_Code = dat[getValue("MAPOWANIE", "ITEMCODE", "EAN")].InnerText;
                        String price1 = dat[getValue("MAPOWANIE", "UNITPRICE", "CENADET")].InnerText.Replace(".", "");
                        String sellDate = dat[getValue("MAPOWANIE", "SELLDATE", "SPOZYC_DO")].InnerText;
                        String Skladniki = "";
                        if (dat[getValue("MAPOWANIE", "SKLAD", "SKLADNIKI")] != null)
                        {
                            Skladniki = dat[getValue("MAPOWANIE", "SKLAD", "SKLADNIKI")].InnerText.Replace("\"", "");
                        }
                        String plu_co = dat[getValue("MAPOWANIE", "PLUTYPE", "TYP_KODU_WAGOWEGO")].InnerText;

                        String label = dat[getValue("MAPOWANIE", "LABEL1", "TYP_KODU_WAGOWEGO")].InnerText;
                        String barcode = dat[getValue("MAPOWANIE", "BARCODE1", "TYP_KODU_WAGOWEGO")].InnerText;

                        XmlElement rec = xmlDoc.CreateElement("RECORD");
                        rec.SetAttribute("ITEMCODE", eAN_Code);

                        String plu = dat["PLU"].InnerText;
                        if (plusFrom != -1 && plusTo != -1)
                        {
                            plu = plu.Substring(plusFrom, plusTo - plusFrom);
                        }

                        rec.SetAttribute("PLU", plu);
                        rec.SetAttribute("NAZWA01", part1);
                        rec.SetAttribute("NAZWA02", part2);
                        rec.SetAttribute("UNITPRICE", price1);
                        rec.SetAttribute("SELLDATE", sellDate);
                        rec.SetAttribute("PLUTYPE", plu_co);
                        rec.SetAttribute("BARCODE1", barcode);


                        // jeżeli towar ze stałą wagą
                        if (plu_co == "3")
                        {
                            String QUANTITY3 = getValue("PARAMETRY_PRACY", "QUANTITY3", null);
                            if (QUANTITY3 != null)
                            {
                                rec.SetAttribute("QUANTITY3", QUANTITY3);
                            }
                        }

                        int label_int = 0;
                        int.TryParse(label, out label_int);
                        rec.SetAttribute("LABEL", "" + (label_int + 50));

                        rec.SetAttribute("DirectIngredientText", Skladniki);

                        dataNode.AppendChild(rec);
                        rows++;
                    }
                }
            }
            finally
            {
                File.Delete(fileTmp);
            }

            casPolska.AppendChild(execNode);
            casPolska.AppendChild(dataNode);
            xmlDoc.AppendChild(casPolska);
            xmlDoc.Save(outFileName);
            return rows;

        }

        public void addToNode(XmlDocument xmlDoc, XmlNode parentNode, String paramNode, String value)
        {
            XmlNode paramComp = xmlDoc.CreateElement(paramNode);
            paramComp.InnerText = value;
            parentNode.AppendChild(paramComp);
        }

        // pobiera wartość parametru z pliku ustawień
        // jezeli parametru nie ma w pliku ustawien przypisuje wartość domyślną
        public String getValue(String sekcja, String key, String domyslna)
        {

            String ret = conf.getValue(sekcja, key);
            if (ret == null)
                ret = domyslna;
            return ret;
        }
    }
}
