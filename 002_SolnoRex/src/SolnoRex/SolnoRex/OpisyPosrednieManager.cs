/*
 * Assigns PLU strings to numbered slots 1 to maxIloscOpisow and persists them as XML beside the
 * executable. The plu array (slot to PLU) and mapper (PLU to slot) are kept in step by add, remove
 * and load. load must run before save, because save copies ip from the OpisyInfo that load sets.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace SolnoRex
{
    class OpisyPosrednieManager
    {
        private string adres;
        private string typWagi;
        private string nazwaPliku;

        ///存在的信息
        private OpisyInfo oi;

        ///最大字符串长度
        private int maxDlugoscOpisu;

        ///支持最大个数
        private int maxIloscOpisow;

        ///配置历史列表
        private string[] plu;

        ///PLU nr匹配     
        private Dictionary<string, int> mapper = new Dictionary<string, int>();

        public OpisyPosrednieManager(string adres, string typWagi, int maxIloscOpisow, int maxDlugoscOpisu)
        {
            this.maxIloscOpisow = maxIloscOpisow;
            this.maxDlugoscOpisu = maxDlugoscOpisu;
            // Dots in the address become underscores, so "a.b" with type "T" gives the file
            // a_b_T.xml in the startup folder.
            this.nazwaPliku = Application.StartupPath + "//" + adres.Replace('.', '_') + "_" + typWagi + ".xml";
            plu = new string[maxIloscOpisow];
        }

        ///根据编号获得要设置的胡列号码
        public int getNumer(string pluNumber)
        {
            int numer = -1;
            if (mapper.TryGetValue(pluNumber, out numer)) return numer;  //已经存在，返回。
            else
            {   //如果不存在，需要遍历返回
                numer = -1;
                // For an unmapped PLU, returns the first free slot as a 1-based number, where null
                // or "" means free, or -1 when every slot is taken. For example, slots {"A", "",
                // null} give 2. The slot is not reserved until add is called.
                for (int i = 0; i < plu.Length; i++)
                {
                    if (plu[i] == null || plu[i] == "")
                    {
                        numer = i + 1;
                        break;
                    }
                }
                return numer;
            }
        }   ///不存在返回-1

        public int isExists(string pluNumber)
        {
            int numer = 0;
            // TryGetValue leaves numer at 0 on a miss, and slots start at 1, so 0 means not
            // assigned.
            mapper.TryGetValue(pluNumber, out numer);
            return numer;
        }   ///不存在返回0

        public bool add(string pluNumber, int numer)
        {
            // numer must be at least 1, since it indexes plu at numer - 1. The slot is
            // overwritten, and mapper.Add throws if pluNumber is already mapped.
            if (numer > plu.Length) return false;
            plu[numer - 1] = pluNumber;
            mapper.Add(pluNumber, numer);
            return true;
        }

        public void remove(int numer)
        {
            if (numer > plu.Length) return;
            // The slot must hold a PLU, since a null entry would be passed to Dictionary.Remove.
            // Setting it to "" marks it free again.
            mapper.Remove(plu[numer - 1]);
            plu[numer - 1] = "";
        }

        public void load()
        {
            if (System.IO.File.Exists(nazwaPliku))
            {
                XmlSerializer xs = new XmlSerializer(typeof(OpisyInfo));
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (StreamReader sr = new StreamReader(nazwaPliku))
                using (XmlReader xr = XmlReader.Create(sr, settings))
                {
                    oi = (OpisyInfo)xs.Deserialize(xr);
                }
                foreach (Opis op in oi.lista)
                {
                    // mapper is never cleared, so a second load on one instance repeats keys and
                    // Dictionary.Add throws. Entries numbered beyond capacity enter mapper but not
                    // plu, and save, which rebuilds from plu, drops them.
                    mapper.Add(op.plu, op.numer);
                    if (op.numer <= plu.Length)
                    {
                        plu[op.numer - 1] = op.plu;
                    }
                }
            }
            else
            {
                oi = new OpisyInfo();
            }
        }

        public void save()
        {
            OpisyInfo oNewInfo = new OpisyInfo();
            for (int i = 0; i < plu.Length; i++)
            {
                if (plu[i] != null && plu[i] != "")
                {
                    Opis o = new Opis(plu[i], i + 1);
                    oNewInfo.addOpis(o);
                }
            }
            oNewInfo.ip = oi.ip;
            StreamWriter sw = new StreamWriter(this.nazwaPliku);
            XmlSerializer xs = new XmlSerializer(typeof(OpisyInfo));
            xs.Serialize(sw, oNewInfo);
            sw.Flush();
            sw.Close();

        }


    }
}
