/*
 * Record maps one item's fields to XML attributes for XmlSerializer, and Util supplies small
 * helpers. GetEcodingBlankString pads text to a byte width, measured with the encoding that
 * GetEncodeFromVersion picks. The two log writers append timestamped lines, one to the working
 * directory and one beside the executable.
 */
using System;
using System.IO;
using System.Text;
using Define;
using SolnoRex.Models;

namespace SolnoRex
{
    [Serializable]
    public class Record
    {
        [System.Xml.Serialization.XmlAttribute("PCPLU")]
        public string PCPLU {get;set;}

        [System.Xml.Serialization.XmlAttribute("NRPCM")]
        public string NRPCM {get;set;}

        [System.Xml.Serialization.XmlAttribute("PCTYPE")]
        public string PCTYPE {get;set;}

        [System.Xml.Serialization.XmlAttribute("PCSTAT")]
        public string PCSTAT {get;set;}

        /// <summary>
        /// PLU and UnitPrice are int, so their attribute text must be an integer for XmlSerializer
        /// to read the record.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("PLU")]
        public int PLU {get;set;}

        [System.Xml.Serialization.XmlAttribute("NAZWA01")]
        public string Nazwa01 {get;set;}

        [System.Xml.Serialization.XmlAttribute("NAZWA02")]
        public string Nazwa02 {get;set;}

        [System.Xml.Serialization.XmlAttribute("UNITPRICE")]
        public int UnitPrice {get;set;}

        [System.Xml.Serialization.XmlAttribute("ITEMCODE")]
        public string ItemCode {get;set;}

        [System.Xml.Serialization.XmlAttribute("GROUP")]
        public string Group {get;set;}

        [System.Xml.Serialization.XmlAttribute("DEPARTMENT")]
        public string department {get;set;}

        [System.Xml.Serialization.XmlAttribute("SELLDATE")]
        public string SELLDATE {get;set;}

        [System.Xml.Serialization.XmlAttribute("PLUTYPE")]
        public string PLUTYPE {get;set;}

        [System.Xml.Serialization.XmlAttribute("BARCODE1")]
        public string BARCODE1 {get;set;}

        [System.Xml.Serialization.XmlAttribute("LABEL")]
        public string LABEL {get;set;}

        [System.Xml.Serialization.XmlAttribute("QUANTITY3")]
        public string QUANTITY3 {get;set;}

        [System.Xml.Serialization.XmlAttribute("PLUSTART")]
        public string PLUSTART {get;set;}

        [System.Xml.Serialization.XmlAttribute("PLUKONIEC")]
        public string PLUKONIEC {get;set;}
        
        [System.Xml.Serialization.XmlAttribute("DirectIngredientText")]
        public string _DirectIngredientText { get; set; }

        /// <summary>
        /// Wraps the serialized _DirectIngredientText so readers get string.Empty instead of null.
        /// The setter stores any value, null included.
        /// </summary>
        public string DirectIngredientText
        {
            get
            {
                if (_DirectIngredientText != null)
                {
                    return _DirectIngredientText;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                _DirectIngredientText = value;
            }
        }
    }

    public static class Util
    {
		/// <summary>
		/// Appends spaces until the encoded byte count, not the character count, reaches nCount.
		/// For example, "AB" with nCount 5 gives two ASCII bytes and three spaces. Text already at
		/// or over nCount bytes comes back unchanged and is never truncated.
		/// </summary>
		public static string GetEcodingBlankString(string strData,int nCount)
		{
            string sReturn = "";
			Encoding culen = GetEncodeFromVersion();
			byte[] arraystr;
			int nLoopCount;

			arraystr = culen.GetBytes(strData);
			sReturn += strData;
			for(nLoopCount=0;nLoopCount<(nCount-arraystr.Length);nLoopCount++)
			{
				sReturn += " ";
			}
			
			return sReturn;
		}

		/// <summary>
		/// Picks code page 949 only when the last comma-separated entry of the version string
		/// equals the KOREA country code; otherwise it returns ASCII.
		/// </summary>
		public static Encoding GetEncodeFromVersion()
		{
			int nCodePage = 0;
			Encoding cEncoding = Encoding.ASCII;

			//バージョンチェック
			string strScaleVersion = "5010";
			string[] arrVersion = strScaleVersion.Split(new char[]{','});
			int nVersionCount = arrVersion.Length;
			int nLastVersion = Convert.ToInt32(arrVersion[nVersionCount-1]);
			switch(nLastVersion)
			{
				case Define.CCountry.DF_SCALE_COUNTRY_KOREA:
					nCodePage = 949;
					break;
				default:
					nCodePage = 0;
					break;
			}

			if(nCodePage == 0)
			{
				cEncoding = Encoding.ASCII;
			}
			else
			{
				cEncoding = Encoding.GetEncoding(nCodePage);
			}

			return cEncoding;
		}

		/// <summary>
		/// 画面上で発生したエラーログをファイルに書き込む
		/// </summary>
		/// <param name="sMessage">エラーメッセージ</param>
		public static void WriteLog(string sMessage)
		{
			try
			{
				// Opens the file for append, with the relative path resolved against the current
				// working directory. Any failure is swallowed, so logging never throws into the
				// caller.
				using (StreamWriter sw = new StreamWriter("./Solnorex.log",true))
				{
					sw.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + "==>" + sMessage);
					sw.Flush();
					sw.Close();
				}
			}
			catch
			{}
		}

		/// <summary>
		/// Works like WriteLog, but the caller supplies the file name and the file sits in the
		/// executable's startup folder.
		/// </summary>
		public static void WriteLogOpisPosredni(string filename,string sMessage)
		{
			try
			{
				using (StreamWriter sw = new StreamWriter(System.Windows.Forms.Application.StartupPath + "//" + filename,true))
				{
					sw.WriteLine(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + "==>" + sMessage);
					sw.Flush();
					sw.Close();
				}
			}
			catch
			{}
		}

    }
}
