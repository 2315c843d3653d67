/*
 * Loads tube definitions from every file in a folder into a dictionary keyed by tube name, and
 * returns the names or one Tube by name. Each file is read line by line. A "[name]" line starts or
 * reopens a tube, and the "key = value" lines after it fill that tube's fields. Later lines and
 * later files overwrite earlier values for the same tube.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace XRV
{
    class TubeData
    {
        private Dictionary<string, Tube>
            tubeList;
        /// <summary>
        /// Returns the names in the dictionary's enumeration order, or an empty array when no tube
        /// was loaded.
        /// </summary>
        public string[] GetTubes()
        {
            string[] strList = new string[tubeList.Keys.Count];
            int i = 0;
            foreach (string item in tubeList.Keys)
            {
                strList[i++] = item;
            }
            return strList;
        }

        /// <summary>
        /// Throws KeyNotFoundException for a name that was not loaded.
        /// </summary>
        public Tube GetTube(string name)
        {
            return tubeList[name];
        }

        public void ParseFile(string filename)
        {
            StreamReader sr = new StreamReader(filename);

            string line = "";
            string tubename = "";
            try
            {
                line = sr.ReadLine();
                while (line != null)
                {
                    // The whole line becomes the key. A repeated identical line makes Add throw
                    // ArgumentException, which ends the reading of that file.
                    if (line.StartsWith("="))
                    {
                        tubeList.Add(line, new Tube());
                    }
                    else if (line.StartsWith("["))
                    {
                        // For example, "[Tube A]" splits into "", "Tube A" and "", so the name is
                        // "Tube A". An existing name is reused, so its fields are updated rather
                        // than reset.
                        tubename = line.Split(("[]").ToCharArray())[1];
                        if (!tubeList.ContainsKey(tubename))
                            tubeList.Add(tubename, new Tube());
                    }
                    else
                    {
                        // For example, "maxKV = 160" splits into "maxKV " and " 160". The value is
                        // trimmed of spaces and tabs, and the key is trimmed and lower-cased, so
                        // keys match in any case. Only the text between the first and second "="
                        // is used.
                        string[] substrings = line.Split(("=").ToCharArray());
                        if (substrings.Length > 1)
                        {
                            substrings[1] = substrings[1].TrimStart((" \t").ToCharArray());
                            substrings[1] = substrings[1].TrimEnd((" \t").ToCharArray());
                        }
                        // Unknown keys and blank lines have no effect. A known key with no "=", or
                        // one that comes before any bracketed name, throws and ends the reading of
                        // that file.
                        switch (substrings[0].Trim((" \t").ToCharArray()).ToLower())
                        {
                            case "bipolar":
                                // Only "yes" or "true", in any case, set bipolar, and any other
                                // value clears it.
                                if ((substrings[1].ToLower() == "yes") || (substrings[1].ToLower() == "true"))
                                {
                                    tubeList[tubename].bipolar = true;
                                }
                                else
                                {
                                    tubeList[tubename].bipolar = false;
                                }
                                break;
                            case "maxkv":
                                // Double.Parse follows the current culture's number format, and a
                                // parse failure ends the reading of this file.
                                tubeList[tubename].maxKV = Double.Parse(substrings[1]);
                                break;
                            case "maxma":
                                tubeList[tubename].maxMA = Double.Parse(substrings[1]);
                                break;
                            case "smallfocus":
                            // Each pair of keys writes the same field, so whichever appears later
                            // wins.
                            case "smallpowerlimit":
                                tubeList[tubename].smallFocus = Double.Parse(substrings[1]);
                                break;
                            case "largefocus":
                            case "largepowerlimit":
                                tubeList[tubename].largeFocus = Double.Parse(substrings[1]);
                                break;
                            case "smallmax":
                            case "smallfillimit":
                                tubeList[tubename].smallMax = Double.Parse(substrings[1]);
                                break;
                            case "largemax":
                            case "largefillimit":
                                tubeList[tubename].largeMax = Double.Parse(substrings[1]);
                                break;
                            case "smallpreheat":
                                tubeList[tubename].smallPreheat = Double.Parse(substrings[1]);
                                break;
                            case "largepreheat":
                                tubeList[tubename].largePreheat = Double.Parse(substrings[1]);
                                break;
                        }
                    }
                    line = sr.ReadLine();
                }
            }
            catch
            {
                // Any failure stops reading this file, but tubes already added are kept.
                TouchMessageBox.Prompt("Error reading tube data!", "There was a problem reading tube data file " + filename);
            }
            finally
            {
                // The reader is closed whether reading ended normally or through an error.
                sr.Close();
            }

        }

        public TubeData()
        {
            tubeList = new Dictionary<string, Tube>();
        }

        /// <summary>
        /// Parses each file in path, in the order Directory.GetFiles returns them, without
        /// searching subfolders. A missing folder leaves the list empty.
        /// </summary>
        public TubeData(string path)
        {
            tubeList = new Dictionary<string, Tube>();
            if (Directory.Exists(path))
            {
                string[] filenames = Directory.GetFiles(path);
                foreach (string filename in filenames)
                {
                    ParseFile(filename);
                }
            }
        }
    }
}
