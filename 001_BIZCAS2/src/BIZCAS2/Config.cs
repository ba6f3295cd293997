using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BIZCAS2
{
    class Config
    {
        Dictionary<String, String> d;
        String filename;
        public Config(String filename)
        {
            this.filename = filename;
            d = new Dictionary<String, string>();
            loadConfigurationFromFile();

        }

        void loadConfigurationFromFile()
        {
            String sekcja = null;
            String[] filecontent = File.ReadAllLines(filename);

            for (int i = 0; i < filecontent.Length; i++)
            {
                string line = filecontent[i];

                //ignoruj komentarze
                if (line.StartsWith(";") || line.StartsWith("##"))
                    continue;

                // znajdz sekcje
                if (line.Trim().StartsWith("[") && line.Contains("]"))
                {
                    sekcja = line.Replace("[", "").Replace("]", "");
                    continue;
                }

                // znajdz parametr 
                if (line.Contains("=") && sekcja != null)
                {
                    String key = line.Substring(0, line.IndexOf('=')).Trim();
                    String value = line.Substring(line.IndexOf('=') + 1).Trim();

                    try
                    {
                        d.Add(sekcja + "_" + key, value);
                    }
                    catch (ArgumentException)
                    {/*do nothing*/
                    }
                }
            }
        }

        public String getValue(String sekcja, String key)
        {
            String vals = null;
            d.TryGetValue(sekcja + "_" + key, out vals);
            return vals;
        }
    }
}
