/*
 * Turns a semicolon-delimited item export into an XML job file, runs an external executable on
 * that file, then reads a log to write a result file for the items the log reports. loadConfig
 * must run first: it fills conf and the code-format positions that createXML and validate read.
 * createXML builds the records, counts the accepted items and stores one result line per item
 * index in d. createResultFile then matches log entries against d by that index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace NewPCas
{
    class PCas
    {
        /// <summary>
        /// Maps each accepted item's index (field 1) to its result line. Add throws if an index
        /// repeats.
        /// </summary>
        Dictionary<String, String> d = new Dictionary<string, string>();
        /// <summary>
        /// Pairs from the config file plus the entries unpacked from ADD_CFG. Add throws on a
        /// repeated key.
        /// </summary>
        Dictionary<String, String> conf = new Dictionary<string, string>();
        String codeType = "";
        /// <summary>
        /// Stays "1" when the config has no PLU_BAR entry.
        /// </summary>
        String pluBar = "1";
        String confPluType = null;
        String codeFormat = "";
        /// <summary>
        /// Derived from BCD_FORMAT: first and last 'S', their span, and likewise for 'G'. Example:
        /// "2GGSSSSWWWWWC" gives startS 3, endS 6, SLenght 4, startG 1 and GLenght 2.
        /// </summary>
        int startS, SLenght, endS, startG, GLenght;

        public void runSolnorex(String filenameXml)
        {
            Process process = new Process();

            process.StartInfo.FileName = "SolnoRex.exe";
            // The XML path is joined to the startup folder and wrapped in quotes so that a path
            // with spaces stays one argument.
            process.StartInfo.Arguments = "\"" + Path.Combine(Application.StartupPath, filenameXml) + "\"";
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = false;  
            process.Start();
            // Blocks until the process ends, so the caller reads the log only after the run.
            process.WaitForExit();
            process.Dispose();
        }


        public void createResultFile(String sOutFile, int iloscPozycji)
        {
            // A null or empty output name writes nothing.
            if (String.IsNullOrEmpty(sOutFile)) return;
            StringBuilder lines = new StringBuilder();

            int countE = 0;
            // Main deletes this file before the run, so it holds nothing from earlier runs.
            string[] logFile = File.ReadAllLines("Solnorex.log");
            for (int i = 0; i < logFile.Length; i++)
            {
                if (logFile[i].Contains("PCMArket--->PLU"))
                {                    
                    // The text after "==>" is split on ';' and field 1 is taken as the item index.
                    // For example "...==>X;12;..." gives "12".
                    string[] logLine = logFile[i].Substring(logFile[i].IndexOf("==>") + 3).Split(new char[1] { ';' });

                    String plu = logLine[1];
                    if (d.ContainsKey(plu))
                    {
                        lines.AppendLine(d[plu]);                        
                    }
                    // Counts every marked line, including indexes that are not in d.
                    countE++;
                }
            }
            // Writes only when the marked-line count equals the number of items sent and at least
            // one index matched, or always when no items were sent. Example: 5 sent and 4 logged
            // writes no file.
            if ((lines.Length != 0 && iloscPozycji == countE) || iloscPozycji == 0)
            {
                using (StreamWriter sw = new StreamWriter(sOutFile, false, Encoding.GetEncoding("WINDOWS-1250")))
                {
                    sw.Write(lines.ToString());
                    sw.Flush();
                    sw.Close();
                }
            }
           
        }
        public void loadConfig(String confFilename)
        {                    
                    
            // Only lines that split into exactly two parts on ';' are kept, so a value containing
            // ';' drops the whole line.
            foreach (String lConf in File.ReadAllLines(confFilename))
            {
                var p1 = lConf.Split(new char[] { ';' });
                if (p1.Length == 2)
                {
                    var key = p1[0];
                    var val = p1[1];
                    conf.Add(key, val);
                    if (key.Equals("ADD_CFG"))
                    {
                        // The ADD_CFG value is split on spaces, and each key="alnum" token becomes
                        // its own entry. For example QUANTITY3="2" DEPARTMENT="5" adds two keys.
                        // Quoted values with spaces or other symbols fail the match and are
                        // skipped.
                        var l2 = val.Split(new char[] { ' ' });
                        foreach(String line in l2)
                        {
                            Match m = Regex.Match(line, "(.*)=\"([0-9A-Za-z]+)\"");
                            if (!m.Success) continue;
                            String key2 = m.Groups[1].Value;
                            String val2 = m.Groups[2].Value;
                            conf.Add(key2, val2);
                        }
                    }
                    
                }

                
            }

            // A missing key sets codeType to null, which matches neither LONG nor SHORT.
            conf.TryGetValue("WEIGHED_ITEMS", out codeType);
            if (conf.ContainsKey("PLU_BAR")) pluBar = conf["PLU_BAR"];
            
            // Stays null when absent, which validate treats as accepting every unit.
            conf.TryGetValue("PLUTYPE", out confPluType);
            
            conf.TryGetValue("BCD_FORMAT", out codeFormat);
            startS = codeFormat.IndexOf('S');
            SLenght = codeFormat.LastIndexOf('S') - startS + 1;
            endS = codeFormat.LastIndexOf('S');

            startG = codeFormat.IndexOf('G');
            GLenght = codeFormat.LastIndexOf('G') - startG + 1;
        }


        public void addToNodeFromConf(XmlDocument xmlDoc, XmlNode parentNode, String keyConfig, String paramNode)
        {

            String value;
            // The element is added only when the config key exists.
            if (conf.TryGetValue(keyConfig, out value))
            {
                XmlNode childNode = xmlDoc.CreateElement(paramNode);
                childNode.InnerText = value;
                parentNode.AppendChild(childNode);
            }

        }
        public void addToNode(XmlDocument xmlDoc, XmlNode parentNode, String paramNode, String value)
        {
            XmlNode childNode = xmlDoc.CreateElement(paramNode);
            childNode.InnerText = value;
            parentNode.AppendChild(childNode);
        }

        public String createXML(String source, String targetXML, out int iloscPozycji)
        {
            iloscPozycji = 0;

            String outCSV = String.Empty;
            // Returns the result file path, or null when unset. Any existing file is deleted
            // first, so an earlier result is not left behind when createResultFile declines to
            // write.
            conf.TryGetValue("FILE_WYNIK_EXP", out outCSV);
            if (!String.IsNullOrEmpty(outCSV))
            {                
                File.Delete(outCSV);
            }

            XmlDocument xmlDoc = new XmlDocument();
            XmlNode startNode = xmlDoc.CreateElement("CAS_POLSKA");

            XmlNode KomNode = xmlDoc.CreateElement("Komunikacja");
            XmlNode DataNode = xmlDoc.CreateElement("Dane");

            // Connection settings go under Komunikacja, with config keys renamed to element names.
            addToNodeFromConf(xmlDoc,KomNode, "PASEKPOSTEPU", "PASEKPOSTEPU");
            
            
            XmlNode nDebugMess = xmlDoc.CreateElement("DEBUGMESS");
            nDebugMess.InnerText = "1";
            KomNode.AppendChild(nDebugMess);

            addToNodeFromConf(xmlDoc, KomNode, "CAS_SCALE_TYPE", "RODZAJWAGI");
            addToNodeFromConf(xmlDoc, KomNode, "MEDIUM", "Typ");
            addToNodeFromConf(xmlDoc, KomNode, "IP_ADDRESS", "Adres");
            addToNodeFromConf(xmlDoc, KomNode, "IP_PORT", "Port");
            addToNodeFromConf(xmlDoc, KomNode, "RS232_SPEED", "BaudRate");
            addToNodeFromConf(xmlDoc, KomNode, "DEPARTMENT", "DEPARTMENT");
                        

            String plikCas;
            // Records are built only when FILE_KASA_EXP is set. Otherwise the XML holds settings
            // only and iloscPozycji stays 0.
            if (conf.TryGetValue("FILE_KASA_EXP", out plikCas))
            {
                addToNode(xmlDoc, KomNode, "AKCJA", "WYSYLKA");
                addToNode(xmlDoc, KomNode, "TYPDANYCH", "PLU");
                                             
                string prefix = codeFormat.Substring(0, 2);

                

                String[] lines = File.ReadAllLines(plikCas, Encoding.GetEncoding("WINDOWS-1250"));

                for (int i = 0; i < lines.Length; i++)
                {
                    if (lines[i].StartsWith("PLU;"))
                    {                        
                        // Field 1 is the index, field 2 the type, field 3 the code and field 19
                        // the status.
                        var ll = lines[i].Split(new char[] { ';' });

                        String sPLU = ll[3];


                        if (!validate(ll)) continue;
                     

                        String sPLUIndex = ll[1];
                        String codeBar = "";
                        String PLUBar = "";
                        String DEPARTMENTCode = "";
                        XmlElement Record = xmlDoc.CreateElement("RECORD");
                        Record.SetAttribute("PCPLU", sPLUIndex);
                        Record.SetAttribute("PCTYPE", ll[2]);
                        Record.SetAttribute("NRPCM", sPLU);
                        Record.SetAttribute("PCSTAT", ll[19]);                        

                        // LONG codes carry '?' placeholders, so ITEMCODE is cut out by the format
                        // positions. Example: format "2GGSSSSWWWWWC" and code "2010123?????" give
                        // the S span "0123".
                        if (codeType == "LONG")
                        {
                            if (pluBar == "0")
                            {
                                codeBar = sPLU.Substring(startS, SLenght);
                                // With pluBar 0, PLU is the index zero-padded to five digits, for
                                // example "7" becomes "00007".
                                PLUBar = ll[1].PadLeft(5, '0');
                            }
                            else if (pluBar == "1")
                            {
                                PLUBar = codeBar = sPLU.Substring(startS, SLenght);                                
                            }
                            else if (pluBar == "2" && sPLU.Length >= 7)
                            {
                                // Takes five characters from position 2. With a shorter code no
                                // branch applies, codeBar stays empty and the item is skipped
                                // below.
                                PLUBar = codeBar = sPLU.Substring(2, 5);
                            }
                            else if (pluBar == "A" && codeFormat.Contains("G"))
                            {
                                // Takes from the first 'G' to the last 'S'. For the example above
                                // that gives "010123".
                                PLUBar = codeBar = sPLU.Substring(startG, endS - startG + 1);
                            }
                            else if (pluBar == "B" && codeFormat.Contains("G"))
                            {
                                // The G span becomes the department, for example "01", and the S
                                // span the code, for example "0123".
                                DEPARTMENTCode = sPLU.Substring(startG, GLenght);
                                PLUBar = codeBar = sPLU.Substring(startS, SLenght);
                            }
                        }
                        else if (codeType == "SHORT")
                        {
                            
                                // Left-pads with zeros to the S width, so "42" with SLenght 4
                                // becomes "0042". A pluBar other than 0 or 1 leaves PLUBar empty.
                                codeBar = sPLU.PadLeft(SLenght, '0');
                                if (pluBar == "0")
                                {
                                    PLUBar = ll[1];
                                }
                                else if (pluBar == "1")
                                {
                                    PLUBar = codeBar;
                                }                           
                        }
                        else
                        {
                            PLUBar = codeBar = sPLU;
                        }
                        

                        // Skips items with no code or with a placeholder left in it.
                        if(codeBar == "" || codeBar.Contains("?")) continue;

                        Record.SetAttribute("ITEMCODE", codeBar);
                        Record.SetAttribute("PLU", PLUBar);

                        String unit = ll[10];
                        String pluType =  convertToPluType(unit);



                        // Uses field 31 as the name when the line has more than 31 fields,
                        // otherwise field 4.
                        Record.SetAttribute("NAZWA01", ll.Length > 31?ll[31]:ll[4]);
                        Record.SetAttribute("UNITPRICE", ll[5]);
                        Record.SetAttribute("SELLDATE", ll[24]);
                        Record.SetAttribute("PLUTYPE", pluType);
                        Record.SetAttribute("BARCODE1", pluType);
                        int ivar;
                        int.TryParse(pluType, out ivar);
                        // LABEL is the PLU type plus 50, so type "2" gives "52". A non-numeric
                        // type parses as 0 and gives "50".
                        Record.SetAttribute("LABEL", (ivar + 50) + "");
                        if (pluType == "3")
                        {
                            String quantity3;
                            conf.TryGetValue("QUANTITY3", out quantity3);
                            // Defaults to "1" for type-3 items when the config has no QUANTITY3.
                            if (quantity3 == null) quantity3 = "1";
                            Record.SetAttribute("QUANTITY3", quantity3);
                        }
                        // Joins the non-empty fields 20, 21, 27 and 28, trimmed and separated by a
                        // space.
                        Record.SetAttribute("DirectIngredientText", concat(" ", ll[20], ll[21], ll[27], ll[28]));
                        if (DEPARTMENTCode != "")
                        {
                            Record.SetAttribute("DEPARTMENT", DEPARTMENTCode);

                        }

                        DataNode.AppendChild(Record);


                        // This result line is stored under the index, and createResultFile emits
                        // it when the log reports that index.
                        String sValue = "PLU;" + sPLUIndex + ";0;" + ll[3] + ";DOD";

                        iloscPozycji++;
                        d.Add(sPLUIndex, sValue);
                    }
                }
            }

            startNode.AppendChild(KomNode);
            startNode.AppendChild(DataNode);

            xmlDoc.AppendChild(startNode);


            xmlDoc.Save(targetXML);
          
            return outCSV;
        }

        /// <summary>
        /// Swaps unit "1" and "2" and passes any other value through. The same mapping feeds both
        /// the record and the PLUTYPE filter.
        /// </summary>
        private String convertToPluType(String unit)
        {
            if (unit == "1")
            {
                return "2";
            }
            else if (unit == "2")
            {
                return "1";
            }
            else
                return unit;
        }
      
        /// <summary>
        /// LONG accepts codes that contain '?' and start with the format's first two characters.
        /// SHORT accepts codes without '?' that are no longer than the S width, so "12345" fails
        /// with width 4. Both also require a match with PLUTYPE when it is configured. Every other
        /// case is rejected.
        /// </summary>
        private bool validate(String[] sa)
        {
            String sPLU = sa[3];
            String unit = sa[10];
            if (codeType == "LONG" &&
                    sPLU.Contains("?") &&
                    codeFormat.Substring(0, 2) == sPLU.Substring(0, 2) && (confPluType == null || confPluType == convertToPluType(unit))) return true;

            if (codeType == "SHORT" &&
                    !sPLU.Contains("?") &&
                    SLenght >= sPLU.Length &&
                        (confPluType == null || confPluType == convertToPluType(unit))) return true;

            return false;
        }

        /// <summary>
        /// Skips null or empty parts and trims the rest, with the separator placed only between
        /// appended parts. Example: ("a ", "", null, " b") gives "a b". A part of only spaces is
        /// not skipped: it adds a separator and nothing else.
        /// </summary>
        public static String concat(String separator, params String[] s)
        {

            StringBuilder buffer = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != null && s[i].Length > 0)
                {
                    if (buffer.Length > 0)
                    {
                        buffer.Append(separator);
                    }
                    buffer.Append(s[i].Trim());
                }
            }

            return buffer.ToString();
        }
    }
}
