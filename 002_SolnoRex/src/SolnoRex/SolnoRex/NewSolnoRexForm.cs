/*
 * Runs one scale job described by an XML file passed as the first command-line argument, inside a
 * window that logs progress. The constructor loads the settings into CAS and creates the CasScale
 * ActiveX control. If that fails, it registers CasScale.ocx with regsvr32 and tries again. The
 * Shown event then calls ProcessFiles, which connects, dispatches to SendPLU, ReadPLU or KasujPLU,
 * disconnects and closes the form. Each request to the control sets the shared iResult to -1,
 * sends, and pumps messages in Wait until RecvEventString stores a reply code. Upload replies also
 * fill pluReadedPLU, so only one request can be outstanding at a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AxCASSCALELib;
using System.Xml;
using SolnoRex.Models;
using System.Diagnostics;
using Define;
namespace SolnoRex
{
    /// <summary>Klasa główna do komunikacji</summary>
    public class NewSolnoRexForm : Form
    {

        #region zmienne i stałe klasy
        /// <summary>Reference to activeX object</summary>
        private AxCasScale axCasScale1;

        #endregion
        #region zmienne prywatne
        /// <summary>Odczyta plik XML do klasy CAS_POLSKA</summary>
        private CAS_POLSKA CAS;
        /// <summary>Nazwa pliku do wczytania </summary>
        private string sFileName;
        /// <summary>Status połączenia</summary>
        /// <remarks>-1:			wait for response
        /// 0:			failed
        /// 1:			connected
        /// 1xx:		info.
        /// </remarks>
        private int IsConnected = -1;
        /// <summary>Read or Write result</summary>
        /// <remarks>
        /// -1: wait for response
        /// 0: failed
        /// 1: sucess
        /// 1xx: information
        /// </remarks>
        private int iResult = -1; //-1 wait for response, 0 :failed,1:sucess, 1xx information
        /// <summary>Read PLU</summary>
        private Models.PLU_V05 pluReadedPLU = null;
        /// <summary>Controls</summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// tbLog receives the timestamped running log through WriteCenter. tbTop and tbBottom hold
        /// single-line status text that each write replaces. cpbProgress shows the percent of
        /// records handled in SendPLU.
        /// </summary>
        private TextBox tbLog;
        private TextBox tbTop;
        private TextBox tbBottom;
        private CustomProgressBar cpbProgress;
        #endregion

        #region konstruktor

        /// <summary>Konstruktor</summary>
        public NewSolnoRexForm(string[] args)
        {
            // With no argument the constructor returns before InitializeComponent. No controls are
            // created, Shown is never wired, and ProcessFiles never runs.
            if (args.Length == 0)
            {
                return;
            }
            sFileName = args[0];

            // The settings are loaded before the file-existence check. A null result is tolerated
            // here by the guard below and reported later by ProcessFiles as an invalid file.
            CAS = LoadXMLConfiguration.LoadConfigFile(sFileName);
            InitializeComponent();
            // Switches the bar from the Percentage style set in InitializeComponent to CustomText.
            this.cpbProgress.DisplayStyle = ProgressBarDisplayText.CustomText;
            this.tbBottom.Visible = false;
            this.cpbProgress.Visible = true;
            // PASEKPOSTEPU "0" runs the job minimized with no taskbar button. ProcessFiles later
            // decides which status controls are shown.
            if (CAS != null && CAS.komunikacja.PASEKPOSTEPU.ToString().Equals("0"))
            {
                this.WindowState = FormWindowState.Minimized;
                this.ShowInTaskbar = false;
            }
            // A missing file only writes the two messages and skips creating the ActiveX control.
            // ProcessFiles still runs afterwards from Shown.
            if (!System.IO.File.Exists(sFileName))
            {
                this.WriteTop("Plik nie istnieje!");                
                this.WriteCenter("Plik: '" + sFileName + "' nie istnieje!\r\n",true);
            }
            else
            {
                // If the control cannot be created, CasScale.ocx is registered from the startup
                // folder. regsvr32 runs with the runas verb, which asks Windows for elevation.
                // Creation is retried once after that process exits.
                try
                {
                    InitaxCasScaleObject();
                }
                catch (Exception)
                {//jezeli nie mozna utworzyć obiektu to próba rejestracji OCX
                    try
                    {
                        Process p = new Process();
                        p.StartInfo.Verb = "runas";
                        p.StartInfo.FileName = "regsvr32";
                        p.StartInfo.Arguments = "\"" + System.Windows.Forms.Application.StartupPath + "\\CasScale.ocx\"";
                        p.Start();
                        p.WaitForExit();
                        InitaxCasScaleObject();
                    }
                    catch (Exception)
                    {
                        // A second failure ends the message loop. Application.Exit does not leave
                        // this constructor, so the alignment lines below still run.
                        Application.Exit();
                    }
                }
                this.tbTop.TextAlign = HorizontalAlignment.Center;
                this.tbBottom.TextAlign = HorizontalAlignment.Center;
            }
            
        }

        /// <summary>
        /// Creates the wrapper and forces its handle with CreateControl so it can raise events.
        /// Both handlers are attached before any connection because ConnectScale, Wait and KasujPLU
        /// only leave their loops when StateEvent or RecvEventString updates a field.
        /// </summary>
        private void InitaxCasScaleObject()
        {
            axCasScale1 = new AxCASSCALELib.AxCasScale();
            axCasScale1.CreateControl();


            axCasScale1.DataEventEnabled = true;

            //setup event handlers
            axCasScale1.StateEvent += new AxCASSCALELib._DCasScaleEvents_StateEventEventHandler(axCasScale1_StateEvent);
            axCasScale1.RecvEventString += new AxCASSCALELib._DCasScaleEvents_RecvEventStringEventHandler(axCasScale1_RecvEventString);
            axCasScale1.BeginInit();
        }
        #endregion 
        #region metody obsługujące opercje w formatce
        /// <summary>Metoda wywoływana po załadowaniu formatki</summary>
        private void NewSolnoRexForm_Shown(object sender, EventArgs e)
        {
            // The whole job runs synchronously inside Shown, with messages pumped by
            // Application.DoEvents in the waiting loops. The form then closes with OK whatever the
            // outcome, since ProcessFiles catches its own exceptions.
            ProcessFiles();
            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
        /// <summary>Wczytuje plik XML i ładuje do klasy</summary>
        private void ProcessFiles()
        {
            // This outer try turns any exception raised outside the inner command block into a
            // single untimestamped tbLog line naming the file.
            try
            {
                if (CAS == null)
                {
                    this.WriteTop("Plik XML jest niepoprawny!");
                    this.WriteCenter("Plik: '" + sFileName + "' jest niepoprawny!\r\n", true);
                    return;
                }
                // PASEKPOSTEPU "1" shows both the status line and the progress bar. Any other
                // value keeps the status line but hides the bar.
                if (CAS.komunikacja.PASEKPOSTEPU.ToString().Equals("1"))
                {
                    this.tbBottom.Visible = true;
                    this.cpbProgress.Visible = true;
                }
                else
                {
                    this.tbBottom.Visible = true;
                    this.cpbProgress.Visible = false;
                }

                

                this.WriteBottom("Łączenie : "+CAS.komunikacja.Adres+"  : "+CAS.komunikacja.Port.ToString());
                this.WriteCenter("Connect to : " + CAS.komunikacja.Adres + "  : " + CAS.komunikacja.Port.ToString(), false);
                
                // Device id -1 and the model number from Rodzaj_Wagi are the same values used by
                // every later request and by the disconnect. The model's string form is passed as
                // the version.
                if (this.ConnectScale(CAS.komunikacja.Adres, CAS.komunikacja.Port, -1, CAS.komunikacja.Rodzaj_Wagi, CAS.komunikacja.Rodzaj_Wagi.ToString()))
                {
                    // Completes the "Connect to" log line left open above, since that call passed
                    // false for the line break.
                    this.WriteCenter("...connected!", true);
                    WriteBalloon("Nawiązano połączenie z : " + CAS.komunikacja.Adres + "  : " + CAS.komunikacja.Port.ToString(),ToolTipIcon.Info);
                    try
                    {
                        #region polecenia
                        Util.WriteLog("Start odczytu rekordów z danymi ...");

                        // Dispatch compares AKCJA and TYPDANYCH case-insensitively, and only the
                        // PLU data type is handled. Any other combination logs an unknown command
                        // but still disconnects through finally.
                        if (CAS.komunikacja.AKCJA.ToUpper().Equals("WYSYLKA") && CAS.komunikacja.TYPDANYCH.ToUpper().Equals("PLU"))
                        {
                            this.SendPLU(CAS);
                        }
                        else if (CAS.komunikacja.AKCJA.ToUpper().Equals("ODBIOR") && CAS.komunikacja.TYPDANYCH.ToUpper().Equals("PLU"))
                        {
                            this.ReadPLU(CAS);
                        }
                        else if (CAS.komunikacja.AKCJA.ToUpper().Equals("KASOWANIE") && CAS.komunikacja.TYPDANYCH.ToUpper().Equals("PLU"))
                        {
                            this.KasujPLU(CAS);
                        }
                        else
                        {
                            this.WriteCenter("Nieznane polecenie.", true);
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        WriteCenter(ex.Message, true);
                        Util.WriteLog(ex.Message);
                    }
                    finally
                    {
                      
                        // Disconnect errors are swallowed so the closing log line, status text and
                        // balloon call are always reached.
                        try
                        {
                            this.axCasScale1.DisconnectOneEx(CAS.komunikacja.Adres, -1);
                        }
                        catch { }
                        Util.WriteLog("Koniec komunikacji ...");
                        this.tbBottom.Text = "Koniec połączenia : " + CAS.komunikacja.Adres + "  : " + CAS.komunikacja.Port.ToString();
                        WriteBalloon("Zakończono połączenie z : " + CAS.komunikacja.Adres + "  : " + CAS.komunikacja.Port.ToString(), ToolTipIcon.Info); 
                    }
                }
                else
                {
                   
                    // Reached when ConnectionEx3 refused the request or the state event reported
                    // anything but DF_STATE_CONNECT. The AppendText below finishes the open
                    // "Connect to" line without a timestamp.
                    this.tbBottom.Text = "Nie nawiązano połączenia : " + CAS.komunikacja.Adres + "  : " + CAS.komunikacja.Port.ToString();
                    tbLog.AppendText("... błąd połaczenia\r\n");
                    WriteBalloon("Błąd nawiązywania połączenie z : " + CAS.komunikacja.Adres + "  : " + CAS.komunikacja.Port.ToString(), ToolTipIcon.Error);
                    Util.WriteLog("============================================");
                    Util.WriteLog("========  BŁĄD  BŁĄD BŁĄD ==================");
                    Util.WriteLog("============================================");
                    Util.WriteLog("problem z polaczeniem [AddProcConnection]");
                    Util.WriteLog("End of PLU sending");
                    Util.WriteLog("Koniec komunikacji ...");
                    Util.WriteLog("PCMArket---> ");

                }
                // The star line separates runs in the log and is written on both the connected and
                // failed paths.
                WriteStarLine();
            }
            catch (Exception e)
            {
                // AppendText bypasses WriteCenter, so this error line gets no timestamp prefix.
                this.tbLog.AppendText("Plik: '" + sFileName + "': " + e.Message + "\r\n");
            }
        }

        #region polcenia
        /// <summary>Metoda wysyłająca informacje do sklencza</summary>
        private void SendPLU(CAS_POLSKA CAS)
        {
            // i is the 1-based record position used for the progress percent and passed to
            // BuildPLUString. The post-increment in that call advances it once per record.
            int i = 1;
            int iError = 0;
            int iSended = 0;
            cpbProgress.Value = 0;
            cpbProgress.Maximum = 100;
            // Both maps are keyed by record and hold the exact message that was sent. Sended is
            // handed to walidacja at the end.
            Dictionary<Record, string> Sended = new Dictionary<Record, string>();
            Dictionary<Record, string> Errors = new Dictionary<Record, string>();
            DateTime sendStart = DateTime.Now;
            Util.WriteLog("Start of PLU sending : " + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
            Util.WriteLog("PLIK [CASTCPIP.DLL] WERSJA : 1.0 Data Modyfikacji : [ 7- 1-15]");
            string sCom = "Komunikacja : " + CAS.komunikacja.Adres+" na port : "+CAS.komunikacja.Port.ToString();
            int iProcent = 0;


            // Opisy holds five ';'-separated settings: "P" enables the intermediate-description
            // mode, followed by the maximum description count and maximum length. The last two are
            // "T" flags for logging count and length overflows. For "P;200;300;T;N" the mode is on
            // with 200 numbers and 300 characters, and only count overflows are logged. Any other
            // field count keeps the defaults: mode off and no length limit.
            string opis = CAS.komunikacja.Opisy;
            var opisArray = opis?.Split(';');
            bool opisyPosrednie = false;
            var maxIloscOpisow = 0;
            var maxDlugoscOpisu = -1;
            var logujPrzekroczenieIlosci = false;
            var logujPrzekroczenieDlugosci = false;
            if (opisArray != null)
            {
                if (opisArray != null && opisArray.Length == 5)
                {
                    opisyPosrednie = opisArray[0] == "P";
                    maxIloscOpisow = int.Parse(opisArray[1]);

                    maxDlugoscOpisu = int.Parse(opisArray[2]);
                    logujPrzekroczenieIlosci = (opisArray[3] == "T");
                    logujPrzekroczenieDlugosci = (opisArray[4] == "T");
                }

            }

            // The manager exists only in the intermediate mode. It is keyed by scale address and
            // RODZAJWAGI, loaded before the loop and saved after it.
            OpisyPosrednieManager opisyPosrednieManager = null;
            if(opisyPosrednie)
            {
                opisyPosrednieManager = new OpisyPosrednieManager(CAS.komunikacja.Adres,CAS.komunikacja.RODZAJWAGI,maxIloscOpisow,maxDlugoscOpisu);
                opisyPosrednieManager.load();
            }

            foreach (Record r in CAS.@record)
            {
                

                // The percent includes the current record, so with 3 records it goes 33, 66, 100.
                // The bar and status line change only when that integer changes.
                iProcent = (int)((double)i / CAS.@record.Length * 100);

                WriteTop("Wysyłanie towarów : " + i);

                if (cpbProgress.Value != iProcent)
                {
                    cpbProgress.Value = iProcent;
                    WriteBottom(sCom + " postęp : [" + iProcent + "%]");
                }
                // Lets the window repaint and handle events between records, because this loop
                // runs on the UI thread.
                Application.DoEvents();

                this.WriteCenter("Wysyłanie: ", false);
                this.WriteCenter(" [" +r.PLU + "] ", false);
                this.WriteCenter(r.Nazwa01+": ",false);
                

               
                // numer stays 0 unless the intermediate mode assigns a description number. -1
                // marks a failed assignment and is turned into 0 when the PLU message is built.
                int numer = 0;
                if(opisyPosrednie)
                {
                    // A record with text reuses the number already mapped to its PLU when isExists
                    // returns more than 0. Otherwise getNumer supplies a new one and the mapping
                    // is added. -1 from getNumer is the count overflow, optionally logged to
                    // PlikZrodlowy plus ".log".
                    if (r.DirectIngredientText.Length > 0)
                    {
                        numer = opisyPosrednieManager.isExists("" + r.PLU);
                        if(!(numer > 0))
                        {
                            numer = opisyPosrednieManager.getNumer("" + r.PLU);
                            if (numer != -1)
                                opisyPosrednieManager.add("" + r.PLU, numer);
                            else
                            {
                                if (logujPrzekroczenieIlosci)
                                {   
                                    Util.WriteLogOpisPosredni(CAS.komunikacja.PlikZrodlowy+".log","PRZEKROCZONA MAX ILOSC REKORDOW PLU:" + r.PLU);
                                }
                            }
                                
                        }

                            
                        // The text is cut to maxDlugoscOpisu when a limit is set (-1 means none).
                        // It is then sent as an ingredient record under that number before the PLU
                        // message that carries the number.
                        if (numer != -1)
                        {
                            string opisString = r.DirectIngredientText;
                            if (maxDlugoscOpisu != -1 && opisString.Length > maxDlugoscOpisu)
                            {
                                opisString = opisString.Substring(0, maxDlugoscOpisu);
                                if(logujPrzekroczenieDlugosci)
                                {
                                    Util.WriteLogOpisPosredni(CAS.komunikacja.PlikZrodlowy + ".log","PRZEKROCZONA MAX DLUGOSC OPISU PLU: "+r.PLU+", OPIS: "+r.DirectIngredientText);
                                }
                                    
                            }
        
                            sendIngredient(numer, opisString);
                        }


                    }
                    else
                    {
                        // A record whose text is now empty but still has a number gets "-" written
                        // to that ingredient number. The mapping for that number is then removed,
                        // and numer stays 0 for the PLU.
                        if (r.DirectIngredientText.Length == 0 && opisyPosrednieManager.isExists("" + r.PLU) > 0)
                        {

                            var numerDoUsuniecia = opisyPosrednieManager.isExists("" + r.PLU);
                            sendIngredient(numerDoUsuniecia, "-");
                            opisyPosrednieManager.remove(numerDoUsuniecia);
                        }
                    }


                }
                else
                {
                    
                    // Without the intermediate mode the truncation is stored back on the record,
                    // because BuildPLUString reads r.DirectIngredientText for its
                    // direct-ingredient field.
                    string opisString = r.DirectIngredientText;
                    if (maxDlugoscOpisu != -1 && opisString.Length > maxDlugoscOpisu)
                    {
                        opisString = opisString.Substring(0, maxDlugoscOpisu);
                        if (logujPrzekroczenieDlugosci)
                        {
                            Util.WriteLogOpisPosredni(CAS.komunikacja.PlikZrodlowy + ".log", "PRZEKROCZONA MAX DLUGOSC OPISU PLU: " + r.PLU + ", OPIS: " + r.DirectIngredientText);
                        }
                        r.DirectIngredientText = opisString;

                    }
                  
                }



                // A number of -1 is sent as 0, the same value as no linked description.
                string sMessage = this.BuildPLUString(CAS, i++, r, numer == -1 ? 0 : numer);
                int iReturn = this.SendDataString(CAS, sMessage);

                WriteCenter(iReturn == 1 ? "WYSŁANO" : "BŁĄD", true);
                Util.WriteLog(r.PLU + "." + r.Nazwa01 );

                // Only a SendDataString result of 1 counts as sent, meaning the call was accepted
                // and the reply was DF_RECV_SUCCESS. Every other result counts as an error.
                if (iReturn == 1)
                {
                    Util.WriteLog("PCMArket--->" + "PLU;" + r.PCPLU + ";" + r.PCTYPE + ";" + r.NRPCM + ";" + r.PCSTAT);
                    iSended++;
                    Sended.Add(r, sMessage);
                }
                else
                {
                    iError++;
                    Errors.Add(r, sMessage);
                }
            }
            // Reached only when the loop completes; an exception inside the loop leaves the
            // mapping unsaved.
            if(opisyPosrednieManager != null)
            {
                opisyPosrednieManager.save();
            }
            // Elapsed time is written as two-digit hours, minutes and seconds taken from the
            // TimeSpan components.
            TimeSpan sendTimeSpan = DateTime.Now - sendStart;
            Util.WriteLog("End of PLU sending : " + sendTimeSpan.Hours.ToString("00") + ":" + sendTimeSpan.Minutes.ToString("00") + ":" + sendTimeSpan.Seconds.ToString("00"));
            WriteCenter("Liczba towarów w pliku: " + CAS.@record.Length.ToString(), true);
            WriteCenter("Wysłano: " + iSended.ToString(), true);
            WriteCenter("Błędy: " + iError.ToString(), true);

            walidacja(CAS, Sended);
        }

        private void walidacja(CAS_POLSKA CAS, Dictionary<Record, string> Sended)
        {
        }
        /// <summary>Metoda odczytuje dane z klasy XML</summary>
        private void ReadPLU(CAS_POLSKA CAS)
        {
            Util.WriteLog("PLIK [CASTCPIP.DLL] WERSJA : 1.0 Data Modyfikacji : [ 7- 1-15]");
            Util.WriteLog("- nawiazano polaczenie z waga...");
            // Builds an output document that copies the input's Komunikacja settings, but with
            // AKCJA set to "WYSYLKA" instead of the input action.
            XmlDocument outputXML = new XmlDocument();
            XmlElement outputXMLcas = outputXML.CreateElement("CAS_POLSKA");
            outputXML.AppendChild(outputXMLcas);
            XmlElement outputXMLkomunikacja = outputXML.CreateElement("Komunikacja");


            XmlElement outputXMLtyp = outputXML.CreateElement("Typ");
            outputXMLtyp.InnerText = CAS.komunikacja.Typ;
            outputXMLkomunikacja.AppendChild(outputXMLtyp);

            XmlElement outputXMLadres = outputXML.CreateElement("Adres");
            outputXMLadres.InnerText = CAS.komunikacja.Adres;
            outputXMLkomunikacja.AppendChild(outputXMLadres);

            XmlElement outputXMLport = outputXML.CreateElement("Port");
            outputXMLport.InnerText = CAS.komunikacja.Port.ToString();
            outputXMLkomunikacja.AppendChild(outputXMLport);


            XmlElement outputXMLBaudRate = outputXML.CreateElement("BaudRate");
            outputXMLBaudRate.InnerText = CAS.komunikacja.BaudRate.ToString();
            outputXMLkomunikacja.AppendChild(outputXMLBaudRate);


            XmlElement outputXMLInterval = outputXML.CreateElement("Interval");
            outputXMLInterval.InnerText = CAS.komunikacja.Interval.ToString();
            outputXMLkomunikacja.AppendChild(outputXMLInterval);


            XmlElement outputXMLRetry = outputXML.CreateElement("Retry");
            outputXMLRetry.InnerText = CAS.komunikacja.Retry.ToString();
            outputXMLkomunikacja.AppendChild(outputXMLRetry);

            XmlElement outputXMLTYPWAGI = outputXML.CreateElement("TYPWAGI");
            outputXMLTYPWAGI.InnerText = CAS.komunikacja.TYPWAGI.ToString();
            outputXMLkomunikacja.AppendChild(outputXMLTYPWAGI);

            XmlElement outputXMLRODZAJWAGI = outputXML.CreateElement("RODZAJWAGI");
            outputXMLRODZAJWAGI.InnerText = CAS.komunikacja.RODZAJWAGI.ToString();
            outputXMLkomunikacja.AppendChild(outputXMLRODZAJWAGI);


            XmlElement outputXMLPASEKPOSTEPU = outputXML.CreateElement("PASEKPOSTEPU");
            outputXMLPASEKPOSTEPU.InnerText = CAS.komunikacja.PASEKPOSTEPU.ToString();
            outputXMLkomunikacja.AppendChild(outputXMLPASEKPOSTEPU);


            XmlElement outputXMLDEBUGMESS = outputXML.CreateElement("DEBUGMESS");
            outputXMLDEBUGMESS.InnerText = CAS.komunikacja.DEBUGMESS.ToString();
            outputXMLkomunikacja.AppendChild(outputXMLDEBUGMESS);


            XmlElement outputXMLAKCJA = outputXML.CreateElement("AKCJA");
            outputXMLAKCJA.InnerText = "WYSYLKA";
            outputXMLkomunikacja.AppendChild(outputXMLAKCJA);


            XmlElement outputXMLTYPDANYCH = outputXML.CreateElement("TYPDANYCH");
            outputXMLTYPDANYCH.InnerText = CAS.komunikacja.TYPDANYCH.ToString();
            outputXMLkomunikacja.AppendChild(outputXMLTYPDANYCH);

            // The settings element is attached after its children are filled. Dane follows it and
            // becomes the parent of each RECORD.
            outputXMLcas.AppendChild(outputXMLkomunikacja);


            XmlElement outputXMLdane = outputXML.CreateElement("Dane");
            outputXMLcas.AppendChild(outputXMLdane);


            // Requests records 1 to 999 one at a time as six-digit numbers, so 7 is sent as
            // "000007". iResult and pluReadedPLU are cleared first so a reply to an earlier
            // request cannot be taken for this one.
            for (int numberToPlu = 1; numberToPlu < 1000; numberToPlu++)
            {
                iResult = -1;
                this.pluReadedPLU = null;
                WriteCenter("Pobieranie towaru id = " + numberToPlu, false);
                axCasScale1.SendDataString(CAS.komunikacja.Adres,
                    -1, CAS.komunikacja.Rodzaj_Wagi,
                    CAS.komunikacja.Rodzaj_Wagi.ToString(),
                    CCommon.DF_ACTION_UPLOAD,
                    CCommon.DF_DATA_PLU_V05, string.Format("{0:000000}", numberToPlu));
                // Wait returns once RecvEventString stores a code. For upload replies the handler
                // has already parsed the data into pluReadedPLU by then.
                Wait(10);

                if (iResult == CCommon.DF_RECV_SUCCESS)
                {
                    WriteCenter("...odebrano!", false);
                    if (pluReadedPLU != null)
                    {
                        Util.WriteLog("Odczyt danych : " + pluReadedPLU.Name1 + "............Status [  0]===" + numberToPlu.ToString());
                        Util.WriteLog("Oddczytano pozycje :" + pluReadedPLU.Name1);
                        WriteCenter("...Pobrano: " + pluReadedPLU.Name1, true);
                        //dodawanie danych do pliku XML
                        XmlElement outputXMLRECORD = outputXML.CreateElement("RECORD");
                        // Each returned field is trimmed and written as an attribute. TotalWeight
                        // and FixWeight are both taken from FixedWeight, and TotalPrice from
                        // FixedPriceFlag.
                        outputXMLRECORD.SetAttribute("Depart", pluReadedPLU.Department.Trim());
                        outputXMLRECORD.SetAttribute("PLU", pluReadedPLU.PLUCallNumber.Trim());
                        outputXMLRECORD.SetAttribute("PLUType", pluReadedPLU.PLUType.Trim());
                        outputXMLRECORD.SetAttribute("Name1", pluReadedPLU.Name1.Trim());
                        outputXMLRECORD.SetAttribute("Name2", pluReadedPLU.Name2.Trim());
                        outputXMLRECORD.SetAttribute("Name3", pluReadedPLU.Name3.Trim());
                        outputXMLRECORD.SetAttribute("Group", pluReadedPLU.GroupNumber.Trim());
                        outputXMLRECORD.SetAttribute("Label1", pluReadedPLU.LabelNumer.Trim());
                        outputXMLRECORD.SetAttribute("WeightUnit", pluReadedPLU.UnitWeight.Trim());
                        outputXMLRECORD.SetAttribute("FixWeight", pluReadedPLU.FixedWeight.Trim());
                        outputXMLRECORD.SetAttribute("Prefix", pluReadedPLU.Prefix.Trim());
                        outputXMLRECORD.SetAttribute("ItemCode", pluReadedPLU.ItemCode.Trim());
                        outputXMLRECORD.SetAttribute("UnitPrice", pluReadedPLU.UnitPrice.Trim());
                        outputXMLRECORD.SetAttribute("SpecialPrice", pluReadedPLU.SpecialPrice.Trim());
                        outputXMLRECORD.SetAttribute("TaxNo", pluReadedPLU.TaxNo.Trim());
                        outputXMLRECORD.SetAttribute("Tare", pluReadedPLU.TareWeight.Trim());
                        outputXMLRECORD.SetAttribute("TareNo", pluReadedPLU.TareNumber.Trim());
                        outputXMLRECORD.SetAttribute("PerTare", pluReadedPLU.PercentTare.Trim());
                        outputXMLRECORD.SetAttribute("TareLimit", pluReadedPLU.TarePercentLimit.Trim());
                        outputXMLRECORD.SetAttribute("Barcode1", pluReadedPLU.BarcodeNo1.Trim());
                        outputXMLRECORD.SetAttribute("Barcode2", pluReadedPLU.BarcodeNo2.Trim());
                        outputXMLRECORD.SetAttribute("Picture", pluReadedPLU.LogoImageNo.Trim());
                        outputXMLRECORD.SetAttribute("ProduceDate", pluReadedPLU.ProductionDate.Trim());
                        outputXMLRECORD.SetAttribute("PackDate", pluReadedPLU.PackedDate.Trim());
                        outputXMLRECORD.SetAttribute("PackTime", pluReadedPLU.PackedTime.Trim());
                        outputXMLRECORD.SetAttribute("SellDate", pluReadedPLU.SaleByDate.Trim());
                        outputXMLRECORD.SetAttribute("SellTime", pluReadedPLU.SaleByTime.Trim());
                        outputXMLRECORD.SetAttribute("CookDate", pluReadedPLU.CookByDate.Trim());
                        outputXMLRECORD.SetAttribute("Ingredient", pluReadedPLU.DirectIngredientText.Trim());
                        outputXMLRECORD.SetAttribute("Traceability", pluReadedPLU.TraceabilityNo.Trim());
                        outputXMLRECORD.SetAttribute("Bonus", pluReadedPLU.Bonus.Trim());
                        outputXMLRECORD.SetAttribute("Nutrifact", pluReadedPLU.NutritionFactorNo.Trim());
                        outputXMLRECORD.SetAttribute("SaleMSG", pluReadedPLU.LabelMessageNo.Trim());
                        outputXMLRECORD.SetAttribute("RefPLUDept", pluReadedPLU.ReferenceDept.Trim());
                        outputXMLRECORD.SetAttribute("RefPLUNo", pluReadedPLU.ReferencePLU.Trim());
                        outputXMLRECORD.SetAttribute("CouplePLUDept", pluReadedPLU.CoupledDept.Trim());
                        outputXMLRECORD.SetAttribute("CouplePLUNo", pluReadedPLU.CoupledPLU.Trim());
                        outputXMLRECORD.SetAttribute("LinkPLUCount", pluReadedPLU.LinkPLUCount.Trim());
                        outputXMLRECORD.SetAttribute("LinkPLUDept1", pluReadedPLU.LinkDept1.Trim());
                        outputXMLRECORD.SetAttribute("LinkPLUNo1", pluReadedPLU.LinkPLU1.Trim());
                        outputXMLRECORD.SetAttribute("LinkPLUDept2", pluReadedPLU.LinkDept2.Trim());
                        outputXMLRECORD.SetAttribute("LinkPLUNo2", pluReadedPLU.LinkPLU2.Trim());
                        outputXMLRECORD.SetAttribute("TotalPrice", pluReadedPLU.FixedPriceFlag.Trim());
                        outputXMLRECORD.SetAttribute("TotalWeight", pluReadedPLU.FixedWeight.Trim());
                        outputXMLdane.AppendChild(outputXMLRECORD);

                    }
                }

                // End-of-data from the scale stops the scan early. Any other non-success code just
                // skips that number.
                if (iResult == CCommon.DF_ERROR_ENDOFDATA)
                {
                    break;
                }

            }

            // Saving happens only after the loop. A timeout exception from Wait propagates to
            // ProcessFiles, and no file is written.
            outputXML.Save(CAS.komunikacja.OutputFile);
        }
        private void KasujPLU(CAS_POLSKA CAS)
        {
            foreach (Record r in CAS.@record)
            {
                int iStart = 0;
                int iStop = 0;
                // Only records where both PLUSTART and PLUKONIEC parse as integers define a range,
                // inclusive at both ends. Other records are ignored, and a start above the end
                // deletes nothing.
                if ((r.PLUSTART != null) && int.TryParse(r.PLUSTART, out iStart) && (r.PLUKONIEC != null) && int.TryParse(r.PLUKONIEC, out iStop))
                {
                    for (int iId = iStart; iId <= iStop; iId++)
                    {
                        // The number is padded to 13 digits here, but FindPLU keeps only the last
                        // six, so 42 is searched as "000042".
                        String plu = iId.ToString().PadLeft(13, '0');
                        // Each lookup scans the scale's records from 1. Together with the
                        // verification lookup below, a range of n numbers can cost up to 2n full
                        // scans.
                        PLU_V05 znalezionyPLU = FindPLU(CAS, plu);
                        if (znalezionyPLU != null)
                        {
                            iResult = -1;
                            // The delete key is the six-digit number followed by the four-digit
                            // PLU_V05_DEFAULTS.Department, not the record's own department. Number
                            // 42 with department 1 gives "0000420001".
                            axCasScale1.SendDataString(CAS.komunikacja.Adres,
                            -1, CAS.komunikacja.Rodzaj_Wagi,
                            CAS.komunikacja.Rodzaj_Wagi.ToString(),
                            CCommon.DF_ACTION_DELETE,
                            CCommon.DF_DATA_PLU_V05,
                            string.Format("{0:000000}", iId) + string.Format("{0:0000}", PLU_V05_DEFAULTS.Department)
                            );
                            while (iResult == -1)
                            {
                                Wait(10);
                            }
                            Wait(10);

                            if (iResult == CCommon.DF_RECV_SUCCESS)
                            {

                                WriteCenter("Usunięto PLU = '" + iId + "'!", true);
                                Util.WriteLog("==>Usuwam pozycje : " + iId.ToString() + "--> skasowano <--");
                                // A second lookup checks the delete. Not finding the PLU any more
                                // is reported as a verified removal, finding it as a failed one.
                                znalezionyPLU = FindPLU(CAS, plu);
                                if (znalezionyPLU == null)
                                {
                                    WriteCenter("Poprawnie zweryfikowano usunięto PLU = '" + iId + "'!", true);
                                }
                                else
                                {
                                    WriteCenter("Niepoprawnie zweryfikowano usunięto PLU = '" + iId + "'!", true);
                                }
                            }
                            else
                            {
                                Util.WriteLog("Bład usuwania PLU = '" + iId + "'!");
                                WriteCenter("Bład usuwania PLU = '" + iId + "'!", true);
                            }
                        }
                        else
                        {
                            WriteCenter("Nie odnaleziono PLU = '" + iId + "'!", true);
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Sends one ingredient record to the CAS field's scale address. The message is the
        /// six-digit number followed by the text passed through Util.GetEcodingBlankString with
        /// width 1300, so number 5 starts with "000005". The reply code stays in iResult and is not
        /// returned to the caller.
        /// </summary>
        private void sendIngredient(int nIngredientNo, string info) {

            string sMessage = string.Format("{0:000000}", nIngredientNo);
            sMessage += Util.GetEcodingBlankString(info, 1300);

            iResult = -1;
                axCasScale1.SendDataString(CAS.komunikacja.Adres,
                    -1, CAS.komunikacja.Rodzaj_Wagi,
                    CAS.komunikacja.Rodzaj_Wagi.ToString(),
                    CCommon.DF_ACTION_DOWNLOAD,
                    CCommon.DF_DATA_INGREDIENT, 
                    sMessage);
             Wait(10);

        }

        /// <summary>Szuka numeru PLU</summary>
        private PLU_V05 FindPLU(CAS_POLSKA CAS, string sItemCode)
        {
            // Normalizes the code to exactly six characters. Shorter codes get leading zeros and
            // longer ones keep their last six, so "42" and "0000000000042" both become "000042".
            int lenit = sItemCode.Length;
            for (; lenit < 6; lenit++)
            {
                sItemCode = "0" + sItemCode;
            }
            if (sItemCode.Length > 6)
                sItemCode = sItemCode.Substring(sItemCode.Length - 6, 6);


            // This scan from record 1 has no upper bound. It ends only on a PLUCallNumber match,
            // an end-of-data reply, or a timeout exception from Wait.
            for (int iId = 1; ; iId++)
            {
                iResult = -1;
                this.pluReadedPLU = null;

                this.axCasScale1.SendDataString(CAS.komunikacja.Adres,
                    -1, CAS.komunikacja.Rodzaj_Wagi,
                    CAS.komunikacja.Rodzaj_Wagi.ToString(),
                    CCommon.DF_ACTION_UPLOAD,
                    CCommon.DF_DATA_PLU_V05, string.Format("{0:000000}", iId));
                Wait(10);


                if (iResult == CCommon.DF_RECV_SUCCESS)
                {
                    if (pluReadedPLU != null)
                    {
                        if (pluReadedPLU.PLUCallNumber.Equals(sItemCode))
                        {
                            return pluReadedPLU;
                        }
                    }

                }
                if (iResult == CCommon.DF_ERROR_ENDOFDATA)
                {

                    return null;
                }
            }
        }
        #endregion

        #region metody przekazujące żądania do obiektu COM
        /// <summary>Metoda wywoływana podczas łączenia się z OCX na potrzeby komunikacji</summary>
        /// <param name="iPort">The i port.</param>
        /// <param name="nID">The n ID.</param>
        /// <param name="nModel">The n model.</param>
        /// <param name="strVersion">The string version.</param>
        /// <returns></returns>
       private bool ConnectScale(string sIP, int iPort, short nID, int nModel, string strVersion)
        {
            // A return of 1 only means ConnectionEx3 accepted the request. The actual connection
            // state arrives later through StateEvent.
            int iReturn = this.axCasScale1.ConnectionEx3(sIP, iPort, nID, nModel, strVersion, 97);
            

            if (iReturn == 1)
            {
                // IsConnected starts at -1 and is written only by axCasScale1_StateEvent. This
                // loop has no time limit, and nothing resets the field to -1 before it.
                while (IsConnected == -1)
                {
                    Application.DoEvents();
                }
                // Any state other than DF_STATE_CONNECT, including informational codes, counts as
                // failure.
                return (IsConnected == CCommon.DF_STATE_CONNECT);
            }
            else
            {
               
                return false;
            }
        }
        /// <summary>Wysyła komunikat do wagi, zwraca 1 przy powodzeniu</summary>
        private int SendDataString(CAS_POLSKA CAS, string sMessage)
        {
            // Returns 1 only when the control accepted the call and the reply was DF_RECV_SUCCESS,
            // and 0 for any other reply. If the call itself did not return 1, that value is passed
            // back unchanged without waiting.
            iResult = -1;
            int iReturn = axCasScale1.SendDataString(CAS.komunikacja.Adres,
                -1, CAS.komunikacja.Rodzaj_Wagi,
                CAS.komunikacja.Rodzaj_Wagi.ToString(),
                CCommon.DF_ACTION_DOWNLOAD,
                CCommon.DF_DATA_PLU_V05, sMessage);
            if (iReturn == 1)
            {
                Wait(10);
                iReturn = ((iResult == CCommon.DF_RECV_SUCCESS) ? 1 : 0);
            }
            return iReturn;
        }
        #endregion

        #region eventy obsługujące odpowiedzi z OCX
        /// <summary>Eventy zwracają info z OCX</summary>
        private void axCasScale1_RecvEventString(object sender, AxCASSCALELib._DCasScaleEvents_RecvEventStringEvent e)
        {
            // Storing e.iResult is what ends Wait and the loop in KasujPLU. Upload replies are
            // then parsed in the same call, so pluReadedPLU is set before the waiting code
            // resumes. Other reply types only set the code.
            this.iResult = e.iResult;
            switch (e.iTransType)
            {
                case CCommon.DF_ACTION_UPLOAD:
                    this.UploadProcess(e);
                    break;
            }
        }
        private void axCasScale1_StateEvent(object sender, AxCASSCALELib._DCasScaleEvents_StateEventEvent e)
        {
            // Every state event overwrites IsConnected, which ends the wait in ConnectScale.
            this.IsConnected = e.iState;
        }

        #endregion

        #region obsługa odpowiedzi z obiektu OCX
        /// <summary>Obsługuje eventy z activeX</summary>
        private int UploadProcess(AxCASSCALELib._DCasScaleEvents_RecvEventStringEvent e)
        {
            // The local iResult shadows the field and is returned unchanged, so the method always
            // returns 0. V02 and V05 replies are both parsed as PLU_V05, and only on
            // DF_RECV_SUCCESS.
            int iResult = 0;

            switch (e.iDataType)
            {
                case CCommon.DF_DATA_PLU_V02:
                case CCommon.DF_DATA_PLU_V05:
                    {
                        switch (e.iResult)
                        {
                            case CCommon.DF_RECV_SUCCESS:
                                this.pluReadedPLU = new Models.PLU_V05(e.sData);
                                break;
                        }

                    }
                    break;

                default:
                    break;
            }
            return iResult;
        }
        #endregion

        #region metody pomocnicze
        /// <summary>Tworzy linię w akceptowalnej postaci, która zostanie wepchnięta do serila</summary>
        private string BuildPLUString(CAS_POLSKA cas, int iNo, Record r, int ingredientNumber)
        {
            // Builds the fixed-width PLU download message field by field. Widening, narrowing or
            // dropping any field shifts every field after it.
            string sReturn = "";
            StringBuilder sb = new StringBuilder();
            string departmentFallBackFromCasXml = cas.komunikacja.DEPARTMENT;

            // The department comes from the record, then from the DEPARTMENT setting, otherwise
            // "0001". Each is left-padded to four characters, so "12" becomes "0012".
            if (r.department != null && r.department.Length > 0)
            {
                sb.Append(r.department.PadLeft(4, '0'));
            }
            else if (departmentFallBackFromCasXml != null && departmentFallBackFromCasXml.Length > 0)
            {
                sb.Append(departmentFallBackFromCasXml.PadLeft(4, '0'));
            }else{
                sb.Append("0001");                    
            }

            //6		Department(depatment no.)		문자			N		0001 ~ 4000																TIBSDDPF
            sReturn = string.Format("{0:000000}", r.PLU);
            sb.Append(sReturn);//PLU		6		PLU Number(발행코드)		문자			N		000001 ~ 999999																TIBSDDPF
            // The PLU type is left-padded to two characters, so "1" gives "01". "01" is used when
            // it is missing.
            sb.Append(r.PLUTYPE != null ? r.PLUTYPE.PadLeft(2, '0') : "01");//PLUTYPE	2		0 Weight/count, 1-Weight, 2-Count, 3-Count(4 digits out)		문자			N		00: Weight and count item, 01 : Weight item, 02: Count item	TIBNSDAT
            sb.Append("01");//BYWEIGHT		2		Sales method		문자			N		00: weight, 01 : by fraction of weight, 02 : by ...(count)		TIBNSDAT

            sReturn = string.Format("{0:0000000000}", r.UnitPrice);
            sb.Append(sReturn);//UNITPRICE			10		Unit price(단가, 실중량/소수점)		문자			N		1 ~ 99,999,999,999		TIBSDDPF
            sb.Append("0000");//SPPRICE			4		Special Price(by time)		문자			N		0 ~ 9,999		TIBSDDPF
            sReturn = string.Empty;
            // The item code is left-padded with zeros to 13 characters, so "12345" becomes
            // "0000000012345". A longer code is appended as is and lengthens the message.
            for (int reti = 0; reti + r.ItemCode.Length < 13; reti++)
            {
                sReturn += "0";
            }
            sReturn += r.ItemCode;
            sb.Append(sReturn);//ITEMCODE		13		Item Code(상품코드)		문자			N		123456789012 ~ 123456789012/123456789013 ~ 999999999999																TIBNSDAT
            sb.Append("0000");//	TAXNO		4		Tax No.		문자			N		0 ~ 20																TIBSDDPF
            sb.Append("0000000000");//	HEIGHT		4		Height		문자			 			TIBNSDAT
            // Compares the unpadded PLUTYPE: "1" gives 0 and "2" gives 1. Otherwise a non-null
            // QUANTITY3 other than "0" is used. The result is padded to six digits, so QUANTITY3
            // "14" gives "000014".
            string packagetime = "0";
            if (r.PLUTYPE == "1")
                packagetime = "0";
            else if (r.PLUTYPE == "2")
                packagetime = "1";
            else if (r.QUANTITY3 != null && r.QUANTITY3 != "0")
                packagetime = r.QUANTITY3;

            sb.Append(packagetime.PadLeft(6, '0'));//PACKAGETIME		6		유통기한(소비기한, 단위:days)		문자 			N		0~99999		TIBSDDPF
            sb.Append("00");//TIMETAMP		2		시간포맷		문자			N		00:Not UsedruleType선택사용, 01(3%규칙),02(4%규칙), 03(7%규칙), 04(Time), 05(n배경과), 06(상품별 경과비율), 10(예상중량), 11(월별경과비율), 12(계절경과비율) TIBNSDAT
            sb.Append(r.SELLDATE.ToString().PadLeft(6, '0'));//SELLDATE		6		Sell date		문자			By time		Null Moment of preparation		System(Reserved)
            sb.Append("000000");//SELLTIME		6		Sell time		문자			By time		Null Moment of preparation		System(Reserved)
            sb.Append("000000");//PACKTIME		6		Package time		문자			By time		Null Moment of preparation		System(Reserved)
            sb.Append("000000");//COOKTIME		6		Cook time		문자			By time		Null Moment of preparation		System(Reserved)
            sb.Append("000000");//COOLTIME		6		Cool time		문자			By time		Null Moment of preparation		System(Reserved)

            // Carries the number that sendIngredient wrote for this PLU, or 0 when none is linked.
            sb.Append(string.Format("{0:000000}", ingredientNumber));//커스텀성분카운터																																TIBNSDAT
            sb.Append("00");//ALLERGY		2		알러지번호		문자																		TIBNSDAT
            sb.Append("000000");//REFERENCEPLU		6		Ref. PLU No.		문자			N		000000 ~ 999999		TIBNSDAT
            sb.Append("000000");//PLURECIPE		6		PLU Recipe No.		문자			N		000000 ~ 999999		TIBNSDAT
            sb.Append("0000");//COUPLEPLU	4		Couple PLU No.		문자			N		0 ~ 9999		TIBNSDAT
            sb.Append(r.LABEL != null ? r.LABEL.PadLeft(4, '0') : "0000");//LABEL		4		Label No.		문자			N		0 ~ 9999		TIBSDDPF
            sb.Append("0000");//MESSAGE		4		영양정보(Nutrition)인식번호																TIBSDDPF
            sb.Append(r.BARCODE1 != null ? r.BARCODE1.PadLeft(4, '0') : "0000");// BARCODE1 barcode no., 5		4		Barcode no.		문자			N		0 ~ 9999	TIBSDDPF
            sb.Append("0000");//BARCODE2		4		Barcode #2		문자			N		0 ~ 9999		TIBSDDPF
            sb.Append("0000");//TRACECODE		4		TRACEABLITY No.		문자			N		0 ~ 9999, Ingredient #		TIBSDDPF
            sb.Append("0000000900");//CONVEYORBELT		10		분류코드		문자			N		0 ~ 9999		TIBNSDAT
            sb.Append("0000000000");//	FIXEDWEIGHT		10		Fixed Weight(고정중량)		문자			N		Null Non-use		TIBNSDAT
            sb.Append("00");//	HIGHLIMIT		2		상한%		문자			N		00 ~ 99		TIBNSDAT
            sb.Append("00");//	LOWLIMIT		2		하한%		문자			N		00 ~ 99		TIBNSDAT
            sb.Append("00");//	OPTION		2		선택사항																	TIBNSDAT
            sb.Append("00");//	POINT		2		Reserved 1		문자			N		선택사항		TIBNSDAT
            sb.Append("00");//	ADDCODE		2		추가코드 

            sb.Append(Util.GetEcodingBlankString("", 8));
            sb.Append("00");//	COATING		2		코팅카운터		문자			N		0 ~ 99		TIBNSDAT
            sb.Append("00");//	BRANDPRICE		2		브랜드프라이스 여부																TIBNSDAT
            sb.Append("00");//	UNITTIME		2		Reserved 2																	TIBNSDAT
            sb.Append("00");//	PACKAGE		2		Reserved 3										TIBNSDAT
            sb.Append("00");//	INSTRUCTION		2		Reserved 4														TIBNSDAT
            sb.Append("00");//	INGREDIENT		2		Reserved 5		문자			N		0 ~ 99		TIBNSDAT
            sb.Append("00");//	BONUS		2		발행제한		문자			N		0 ~ 99		TIBNSDAT
            sb.Append("00");
            // Nazwa01 and Nazwa02 fill the first two 55-wide name slots, with null treated as
            // empty. The remaining six slots are blank.
            sb.Append(Util.GetEcodingBlankString(r.Nazwa01 == null ? "":r.Nazwa01, 55));
            sb.Append(Util.GetEcodingBlankString(r.Nazwa02 == null ? "":r.Nazwa02, 55) );
            sb.Append(Util.GetEcodingBlankString("", 55));
            sb.Append(Util.GetEcodingBlankString("", 55));
            sb.Append(Util.GetEcodingBlankString("", 55));
            sb.Append(Util.GetEcodingBlankString("", 55));
            sb.Append(Util.GetEcodingBlankString("", 55));
            sb.Append(Util.GetEcodingBlankString("", 55));
            sb.Append("00");// NAMECOUNTER		2		Countable name 변경횟수		문자			N		0 ~ 9		TIBNSDAT


            // Direct ingredient text fills the 300-wide field only for the DF_SCALE_CL5000JR model
            // with no linked ingredient number; otherwise the field is blank. The model is read
            // from the CAS field, not the cas parameter.
            if (ingredientNumber == 0 && CAS.komunikacja.Rodzaj_Wagi == CCommon.DF_SCALE_CL5000JR)
            {
                //Directingredient		300		직접성분																	TIBSDDPF
                sb.Append(Util.GetEcodingBlankString(r.DirectIngredientText, 300));
            }
            else
            {
                sb.Append(Util.GetEcodingBlankString("", 300));
            }
            sb.Append(Util.GetEcodingBlankString("", 50));//	RECIPE		50		Recipe text																TIBSDDPF
            sb.Append(Util.GetEcodingBlankString("", 10));//COUNTRYOFORIGIN	10		Country of Origin(생산국가)																	TIBSDDPF
            sb.Append("00");//	REFERENCEDEP		2		Ref. Depart. No.		문자			N		0001 ~ 4000		TIBNSDAT
            sb.Append("00000");//	COUPLEDEP		5		Couple Depart. No.		문자			N		1 ~ 4000		TIBNSDAT
            sb.Append("00000");//	DEPARTMENT_LINK_PLU1	5		Link Depart 1. No.		문자			N		1 ~ 4000		TIBNSDAT
            sb.Append("000000");//	LINK1_PLUNO		6		Link PLU 1. No.		문자			N		000001 ~ 999999		TIBNSDAT
            sb.Append("000000");//	DEPARTMENT_LINK_PLU2	6		Link Depart 2. No.						N		0001 ~ 4000		TIBNSDAT
            sb.Append("0000");//	LINK2_PLUNO		4		Link PLU 2. No.		문자			N		000001 ~ 999999		TIBNSDAT
            sb.Append("000000");//	NAVINFO_DEPARTMENT		6		Nav. Information Depart. No.		문자			N		0001 ~ 4000		TIBNSDAT
            sb.Append("0000");//	NAVINFO_NO		4		NAV_INFORMATION No.						N		000001 ~ 999999		TIBNSDAT
            sb.Append("000000");//	HDRINFO_DEPARTMENT		6		Header Department No.						N				TIBNSDAT
            sb.Append("00");
            sb.Append("0000");
            sb.Append("000000");
            sb.Append("0000");
            sb.Append("000000");//	HDRINFO_NO		6		Header No.						N		000001 ~ 999999		TIBNSDAT

            return sb.ToString();
        }
        /// <summary>
        /// Wait
        /// </summary>
        /// <param name="timeout">The timeout.</param>
        private void Wait(int timeout=10)
        {
            // Pumps messages until a handler replaces the -1 in iResult, so callers must set -1
            // before sending or Wait returns at once. It throws "Timeout..." when (now -
            // start).Seconds exceeds timeout, about 11 seconds with the default 10.
            DateTime sTime = DateTime.Now;
            while (iResult == -1)
            {
                Application.DoEvents();
                
                if ((DateTime.Now - sTime).Seconds > timeout)
                {
                    throw new Exception("Timeout...");
                }
            }
        }
        /// <summary>Obsługa writerów</summary>
        private void WriteTop(string sText)
        {
            this.tbTop.Text = (sText);
        }
        private void WriteBottom(string sText)
        {
            this.tbBottom.Text = (sText);
        }
        private void WriteCenter(string sText, bool bAddNewLine)
        {

            // A timestamp prefix is added only at the start of a line, when the log is empty or
            // ends with '\n'. Several calls with bAddNewLine false therefore build one stamped
            // line, as SendPLU does with "Wysyłanie: ", the PLU, the name and the result.
            if ((tbLog.Text.Length == 0) || (tbLog.Text[tbLog.Text.Length - 1] == '\n'))
                tbLog.AppendText("[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "]: ");
            tbLog.AppendText(sText);
            if (bAddNewLine)
                tbLog.AppendText("\r\n");
        }
        private void WriteStarLine()
        {

            this.WriteCenter("", true);
            this.WriteCenter("", true);
            this.WriteCenter("", true);
            this.WriteCenter("**************************************", true);
            this.WriteCenter("", true);
            this.WriteCenter("", true);
            this.WriteCenter("", true);
        }
        #endregion

        #region metody obsługujące ikonę w prawym dolnym rogu ekranu

        /// <summary>Wyświetla propylistę jak klikniesz w ikonę</summary>
        private void WriteBalloon(string sText,ToolTipIcon icon=ToolTipIcon.None)
        {
            if (sText.Trim().Length > 0)
            {
               
            }
        }
        /// <summary>Chowa okno do ikony w prawym dolnym rogu jak okno jest widoczne</summary>
        private void ni_DoubleClick(object sender, EventArgs e)
        {
            // Each double-click flips the window between visible and hidden.
            this.Visible = !this.Visible;
        }
        #endregion

        #region wygenerowany kod inicjalizujący form
        /// <summary>Dispose</summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container when present. base.Dispose then disposes the
            // controls held in Controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the log box between the top status box and the bottom status box, with the
        /// progress bar docked at the bottom. It also wires Shown to NewSolnoRexForm_Shown, which
        /// starts the job.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewSolnoRexForm));
            this.tbLog = new System.Windows.Forms.TextBox();
            this.tbTop = new System.Windows.Forms.TextBox();
            this.tbBottom = new System.Windows.Forms.TextBox();
            this.cpbProgress = new SolnoRex.CustomProgressBar();
            this.SuspendLayout();
            // 
            // tbLog
            // 
            this.tbLog.BackColor = System.Drawing.Color.LemonChiffon;
            this.tbLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbLog.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbLog.Location = new System.Drawing.Point(0, 20);
            this.tbLog.Multiline = true;
            this.tbLog.Name = "tbLog";
            this.tbLog.ReadOnly = true;
            this.tbLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbLog.Size = new System.Drawing.Size(711, 276);
            this.tbLog.TabIndex = 0;
            // 
            // tbTop
            // 
            this.tbTop.BackColor = System.Drawing.Color.LightGreen;
            this.tbTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbTop.Location = new System.Drawing.Point(0, 0);
            this.tbTop.Name = "tbTop";
            this.tbTop.ReadOnly = true;
            this.tbTop.Size = new System.Drawing.Size(711, 20);
            this.tbTop.TabIndex = 1;
            // 
            // tbBottom
            // 
            this.tbBottom.BackColor = System.Drawing.Color.LightGreen;
            this.tbBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tbBottom.Location = new System.Drawing.Point(0, 296);
            this.tbBottom.Name = "tbBottom";
            this.tbBottom.ReadOnly = true;
            this.tbBottom.Size = new System.Drawing.Size(711, 20);
            this.tbBottom.TabIndex = 2;
            // 
            // cpbProgress
            // 
            this.cpbProgress.BackColor = System.Drawing.Color.LightGreen;
            this.cpbProgress.CustomText = null;
            this.cpbProgress.DisplayStyle = SolnoRex.ProgressBarDisplayText.Percentage;
            this.cpbProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cpbProgress.ForeColor = System.Drawing.Color.Black;
            this.cpbProgress.Location = new System.Drawing.Point(0, 316);
            this.cpbProgress.Name = "cpbProgress";
            this.cpbProgress.Size = new System.Drawing.Size(711, 23);
            this.cpbProgress.TabIndex = 3;
            // 
            // NewSolnoRexForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(711, 339);
            this.Controls.Add(this.tbLog);
            this.Controls.Add(this.tbBottom);
            this.Controls.Add(this.tbTop);
            this.Controls.Add(this.cpbProgress);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewSolnoRexForm";
            this.ShowInTaskbar = false;
            this.Text = "SolnoRex v2.0";
            this.Shown += new System.EventHandler(this.NewSolnoRexForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
