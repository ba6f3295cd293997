// STAND-IN, not the real driver. AxCASSCALELib.AxCasScale is the ActiveX control (CasScale.ocx) that talks
// to a CAS scale over TCP/IP. This plain class only lets SolnoRex run without a scale: it acts as a scale's
// PLU memory, kept in the file CasScale_<address>.txt in the working folder (one record a line), and answers
// with the codes of Define.CCommon. Only the members that SolnoRex calls are here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace AxCASSCALELib
{
    public delegate void _DCasScaleEvents_StateEventEventHandler(object sender, _DCasScaleEvents_StateEventEvent e);
    public delegate void _DCasScaleEvents_RecvEventStringEventHandler(object sender, _DCasScaleEvents_RecvEventStringEvent e);

    public class _DCasScaleEvents_StateEventEvent
    {
        public int iState;
        public _DCasScaleEvents_StateEventEvent(int iState)
        {
            this.iState = iState;
        }
    }

    public class _DCasScaleEvents_RecvEventStringEvent
    {
        public int iTransType;
        public int iDataType;
        public int iResult;
        public string sData;
        public _DCasScaleEvents_RecvEventStringEvent(int iTransType, int iDataType, int iResult, string sData)
        {
            this.iTransType = iTransType;
            this.iDataType = iDataType;
            this.iResult = iResult;
            this.sData = sData;
        }
    }

    public class AxCasScale
    {
        public bool DataEventEnabled { get; set; }
        public event _DCasScaleEvents_StateEventEventHandler StateEvent;
        public event _DCasScaleEvents_RecvEventStringEventHandler RecvEventString;

        public void CreateControl() { }
        public void BeginInit() { }

        /// <summary>Połączenie: zdarzenie 1 (DF_STATE_CONNECT), 20 (DF_STATE_CONNERROR) przy pustym adresie</summary>
        public int ConnectionEx3(string sIP, int iPort, short nID, int nModel, string strVersion, int nDataVersion)
        {
            StateEvent?.Invoke(this, new _DCasScaleEvents_StateEventEvent(String.IsNullOrEmpty(sIP) ? 20 : 1));
            return 1;
        }

        public int DisconnectOneEx(string sIP, short nID)
        {
            return 1;
        }

        /// <summary>3: zapis (97 PLU, 20 skład), 2: N-ty rekord PLU, 4: kasowanie PLU (PLU, potem dział)</summary>
        public int SendDataString(string sIP, short nID, int nModel, string strVersion, int nTransType, int nDataType, string sData)
        {
            String plik = "CasScale_" + sIP + ".txt";
            List<String> pamiec = File.Exists(plik) ? new List<String>(File.ReadAllLines(plik, Encoding.UTF8)) : new List<String>();
            int iResult = 1001;
            String sOdpowiedz = sData;
            if (nTransType == 3 && nDataType == 97)
            {
                int i = pamiec.FindIndex(p => p.StartsWith(sData.Substring(0, 10)));
                if (i < 0) pamiec.Add(sData); else pamiec[i] = sData;
                File.WriteAllLines(plik, pamiec, Encoding.UTF8);
            }
            else if (nTransType == 2)
            {
                int n = int.Parse(sData);
                if (n <= pamiec.Count) sOdpowiedz = pamiec[n - 1]; else iResult = 99;
            }
            else if (nTransType == 4)
            {
                int i = pamiec.FindIndex(p => p.StartsWith(sData.Substring(6, 4) + sData.Substring(0, 6)));
                if (i < 0) iResult = 1002; else pamiec.RemoveAt(i);
                File.WriteAllLines(plik, pamiec, Encoding.UTF8);
            }
            RecvEventString?.Invoke(this, new _DCasScaleEvents_RecvEventStringEvent(nTransType, nDataType, iResult, sOdpowiedz));
            return 1;
        }
    }
}
