/*
 * Converts between comma-separated text and nested string lists, with one list per line and one
 * string per cell. Reading always goes through ParseCSVLine, which is fed lines from either a file
 * on disk or a TextAsset. Writing doubles quotes and turns newlines into backslash-n, so
 * ParseCSVLine can read the text back. An editor-side helper collects .csv paths recursively to
 * feed the readers. All members are static and share no state.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text; // for stringbuilder

namespace pellaNo.Utilities
{
    public class gtCSV
    {
        /// <summary>
        /// Returns a list of filenames for all CSV files in a given path.
        /// </summary>
        public static List<string> Editor_GetCSVFilesFromPath(string path)
        {
            // Walks depth-first: files in this directory are added before those in its
            // subdirectories, and full paths are returned, not bare names.
            string[] filesInDir = System.IO.Directory.GetFiles(path);

            List<string> resultFiles = new List<string>();
            // foreach file in the current directory
            foreach (string filePath in filesInDir)
            {
                // A file named only by an extension, such as .csv, gives an empty name and is
                // skipped by the check below.
                string file = System.IO.Path.GetFileNameWithoutExtension(filePath);
                // ignore any empty files and any files which start with period.
                // This is to fix the problem with the .DS_Store file so mac devoles don't abort the process
                if (file == string.Empty || file[0] == '.')
                    continue;

                // ignore anything that isn't a csv file
                if (System.IO.Path.GetExtension(filePath) != ".csv")
                    continue;

                // The extension test is case-sensitive, so a file ending in .CSV is not collected.
                resultFiles.Add(filePath);
            }

            // recurse all files in the local directory for
            string[] directories = System.IO.Directory.GetDirectories(path);
            foreach (string directory in directories)
            {
                // Recursion has no depth limit, so each subdirectory adds every CSV file beneath
                // it.
                resultFiles.AddRange(Editor_GetCSVFilesFromPath(directory));
            }

            return resultFiles;
        }

        /// <summary>
        /// Reads the contents of a CSV file into a List Array
        /// </summary>
        public static List<List<string>> GetCSVData(string path)
        {

            // Each physical line becomes one row, so a quoted cell cannot span lines; this is why
            // the writers store newlines as the two characters backslash and n.
            string[] lines = System.IO.File.ReadAllLines(path);
            List<List<string>> strings = new List<List<string>>();

            // An empty file gives null rather than an empty list, so callers must check for null.
            if (lines.Length == 0)
            {
                gtLogger.LogError("exporters", "The file '{0}' is empty.", path);
                return null;
            }

            foreach (string line in lines)
            {
                strings.Add(ParseCSVLine(line));
            }

            return strings;
        }

        /// <summary>
        /// Reads the contents of a CSV file from a TextAsset into a List Array
        /// </summary>
        public static List<List<string>> GetCSVDataFromTextAsset(TextAsset asset)
        {
            // Null or empty text also logs and returns null. Otherwise rows are split by
            // StringReader, which accepts \n, \r\n or \r line endings.
            if (string.IsNullOrEmpty(asset.text))
            {
                gtLogger.LogError("exporters", "The file '{0}' is empty.", asset.name);
                return null;
            }

            System.IO.StringReader stringReader = new System.IO.StringReader(asset.text);
            List<List<string>> strings = new List<List<string>>();

            string line;
            while ((line = stringReader.ReadLine()) != null)
            {
                strings.Add(ParseCSVLine(line));
            }

            return strings;
        }

        /// <summary>
        /// Prepare a CSV string ready to output by joining a string list with commas and newlines
        /// </summary>
        public static string WriteCSVFromListList(List<List<string>> csvStrings)
        {
            // Example: rows [["a","","b"],["c",""]] produce "a",,"b",,\n followed by "c",,\n.
            string csvResult = string.Empty;

            for (int i = 0; i < csvStrings.Count; ++i)
            {
                string result = string.Empty;
                for (int j = 0; j < csvStrings[i].Count; ++j)
                {
                    // Empty or null cells are held back in result as bare commas. They are written
                    // only when a later non-empty cell follows, so empty cells at the end of a row
                    // are not emitted. Every row then gets one more comma before its newline.
                    if (string.IsNullOrEmpty(csvStrings[i][j]))
                    {
                        result += ",";
                    }
                    else
                    {
                        // escape the string
                        // - Wrap double quotes in a string with quotes
                        // - Wrap newly lines in a string with quotes
                        string item = "\"" + csvStrings[i][j].Replace("\\", "\\\\").Replace("\"", "\"\"").Replace("\n", "\\n") + "\",";
                        // Quotes are doubled and newlines become backslash-n, which are the forms
                        // ParseCSVLine turns back into one quote and a newline.
                        csvResult += result + item;
                        result = string.Empty;
                    }
                }
                csvResult += ",\n";
            }

            return csvResult;
        }

        /// <summary>
        /// Takes a string array and outputs a string which is formatted with a "," after each element to be be used as a single CSV column.
        /// </summary>
        public static string WriteArrayAsCsvColumn(string[] args)
        {
            // Writes the escaped values back into the caller's args array, replacing the originals
            // there.
            string result = string.Empty;
            for (int i = 0; i < args.Length; ++i)
            {
                // Example: a"b becomes a""b. An already doubled a""b is first quadrupled and then
                // collapsed back to a""b, so quotes that were doubled before are not doubled
                // again.
                if (args[i].Contains("\""))
                {
                    // Escape the double quotes for CSV library reading our CSV data.
                    args[i] = args[i].Replace("\"", "\"\"");
                    // Do not escape twice.
                    args[i] = args[i].Replace("\"\"\"\"", "\"\"");
                }

                if (args[i].Contains("\n"))
                {
                    args[i] = args[i].Replace("\n", "\\n");
                }

                // Empty strings and strings made only of quotes are written as a bare comma, which
                // reads back as an empty cell.
                if (IsQuotesOnly(args[i]))
                {
                    result += ",";
                }
                else
                {
                    result += "\"" + args[i] + "\",";
                }
            }

            return result;
        }

        /// <summary>
        /// Takes a num of arguments, returns a formatted CSV column line.
        /// </summary>
        public static string WriteCsvColumn(params string[] args)
        {
            // When called with separate arguments, the params array is new, so the in-place
            // escaping leaves the caller's variables unchanged.
            return WriteArrayAsCsvColumn(args);
        }

        /// <summary>
        /// <returns>True if the string contains nothing but ", else false.</returns>
        /// </summary>
        private static bool IsQuotesOnly(string str)
        {
            // Also returns true for the empty string, since the loop never runs.
            foreach (char c in str)
            {
                if (c != '"')
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Parses a string of CSV data into its component parts, any commas not escaped (returned as a single comma)
        /// splits the lists up before (but not including) the comma. 
        /// This allows us to perform additional operations on the commas later depending on how they are treated. 
        /// Any trailing commas (indicators of more data follow) are given an empty string at the end of the string list.
        /// </summary>
        private static List<string> ParseCSVLine(string line)
        {
            // commaEscaped tracks whether the scan is inside a quoted cell: a comma inside one is
            // kept as text, and a comma outside one ends the cell. Example: "a,b",c yields ["a,b",
            // "c"].
            List<string> result = new List<string>();
            string item = string.Empty;
            bool commaEscaped = false;

            for (int i = 0; i < line.Length; ++i)
            {
                char c = line[i];

                if (c == ',')
                {
                    // Is the comma escaped? and ignore it
                    if (commaEscaped)
                    {
                        item += c;
                    }
                    else
                    {
                        result.Add(item);
                        item = string.Empty;
                    }
                }
                // Deal with quotes being escaped
                else if (c == '"')
                {
                    // look at the next character to see if it is a comma
                    ++i;
                    // A quote also consumes the character after it. A second quote adds one
                    // literal quote. A comma either opens a quoted cell that starts with that
                    // comma or closes and ends the cell. Any other character toggles the quoted
                    // state and is kept.
                    if (i < line.Length)
                    {
                        // if the double " represents 1 " in a comma delimited string
                        if (line[i] == '"')
                        {
                            item += "\"";
                        }
                        // if the commas are escaped
                        else if (line[i] == ',')
                        {
                            // The comma has already been consumed here, so closing the cell adds
                            // it to result directly instead of waiting for the next loop step.
                            commaEscaped = !commaEscaped;
                            if (commaEscaped)
                            {
                                item += line[i];
                            }
                            else
                            {
                                result.Add(item);
                                item = string.Empty;
                            }
                        }
                        else
                        {
                            commaEscaped = !commaEscaped;
                            item += line[i];
                        }

                    }
                    else
                    {
                        // we were at the end of the string, just toggle
                        commaEscaped = !commaEscaped;
                    }
                }
                else if (c == '\\')
                {
                    // Handles special character escaping next up
                    i++;
                    if (i >= line.Length)
                    {
                        item += c;
                        break;
                    }
                    // The sequences b, f, n, r and t become control characters, and any other
                    // escaped character is kept as itself. So backslash-comma adds a comma that
                    // does not split the cell.
                    switch (line[i])
                    {
                        case ('b'): item += '\b'; break;
                        case ('f'): item += '\f'; break;
                        case ('n'): item += '\n'; break;
                        case ('r'): item += '\r'; break;
                        case ('t'): item += '\t'; break;
                        default: item += line[i]; break;
                    }
                }
                else
                {
                    item += c;
                }
            }

            // A final cell is added only when it has text or the line ends in a comma. So an empty
            // line gives an empty list, and a,b, gives ["a","b",""].
            if (item != string.Empty)
            {
                result.Add(item);
            }
            // Handles trailing comma by just add end of string as an item.
            else if (line.Length > 0 && line[line.Length - 1] == ',')
            {
                result.Add(item);
            }

            // change the special case of "" to the empty string
            for (int i = 0; i < result.Count; ++i)
            {
                // A cell made of exactly two quote characters is treated as empty.
                if (result[i] == @"""""")
                {
                    result[i] = string.Empty;
                }
            }

            return result;
        }
    }

} // pellaNo.Utilities
