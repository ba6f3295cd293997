/*
 * Groups Opis entries, each a plu string with an integer numer, under an ip string. The list is
 * created on the first addOpis call.
 */
using System;
using System.Collections.Generic;

namespace SolnoRex
{
    [Serializable]
    public class OpisyInfo
    {
        private string _ip;
        private List<Opis> _lista;

        public OpisyInfo()
        { }

        public string ip { get => _ip; set => _ip = value; }
        public List<Opis> lista { get => _lista; set => _lista = value; }

        /// <summary>
        /// Creates the list when lista is null, so a new OpisyInfo can take entries straight away.
        /// </summary>
        public void addOpis(Opis o)
        {
            if (lista == null)
            {
                lista = new List<Opis>();
            }
            lista.Add(o);
        }
    }

    public class Opis
    {

        private string _plu;
        private int _numer;

        public Opis()
        { }

        public Opis(string plu, int numer)
        {
            this.plu = plu;
            this.numer = numer;
        }

        public string plu { get => _plu; set => _plu = value; }
        public int numer { get => _numer; set => _numer = value; }
    }
}
