/*
 * Reads decoded lines from input.txt and finds callsigns that appear nowhere in log.txt, writing
 * every input line that mentions such a callsign to uniq.txt. Each line's text after a '#' or '@'
 * is split into words, filtered by cleaning, and one word is chosen as the callsign. Lines may be
 * appended several times during the scan, so deleteDoubles must run last to remove repeats.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UniqCheck
{
    class Program
    {
        static string inputPath = getPath("input.txt");
        static string logPath = getPath("log.txt");
        static string uniqPath = getPath("uniq.txt");

        static void Main(string[] args)
        {
            Console.ForegroundColor = ConsoleColor.Green;

            // Truncates uniq.txt so the appends below start from an empty file.
            File.WriteAllText(uniqPath, "");
            var UNIQ_CALLS = 0;
            var INPUT = File.ReadAllLines(inputPath);
            var LOG = File.ReadAllLines(logPath);
            foreach (var line in INPUT)
            {
                Console.WriteLine("LINE: " + line);
                // A line containing '#' is split on '#'; '@' is tried only when there is no '#'.
                // Splitting on a character the line contains yields at least two parts, so index 1
                // below exists.
                var arrFromLine = line.Contains("#") ? line.Split('#') : new string[] { };
                if (arrFromLine.Length == 0) arrFromLine = line.Contains("@") ? line.Split('@') : new string[] { };
                if (arrFromLine.Length != 0)
                {
                    var str = arrFromLine[1];
                    if (!String.IsNullOrEmpty(str))
                    {
                        var isCQ = str.Contains(" CQ ");
                        Console.WriteLine("CQ: " + isCQ.ToString());
                        var strArr = str.Split(' ');
                        strArr = cleaning(strArr);
                        // Example: "CQ AB1CD FN20" keeps AB1CD and FN20, so CALL is AB1CD. "K1ABC
                        // W9XYZ R-15" keeps K1ABC and W9XYZ, so CALL is W9XYZ.
                        var CALL = isCQ ? (strArr.Length > 0 ? strArr[0] : "") : (strArr.Length > 1 ? strArr[1] : "");
                        Console.WriteLine("CALL: " + CALL);
                        var isFind = false;
                        foreach (var lineOfLog in LOG)
                        {
                            // Spaces around CALL stop it matching inside a longer word. An empty
                            // CALL searches for two spaces.
                            if (lineOfLog.Contains(" " + CALL + " "))
                            {
                                isFind = true;
                                break;
                            }
                        }
                        if (!isFind)
                        {
                            Console.WriteLine("FOUND UNIQ CALL: " + CALL);
                            // This is counted once per input line whose callsign is missing from
                            // the log, so a repeated callsign is counted more than once.
                            UNIQ_CALLS++;
                            var callAdd = 0;
                            // Every input line containing the callsign is appended, including
                            // lines already written for it.
                            foreach (var lineOfInput in INPUT)
                            {
                                if (lineOfInput.Contains(" " + CALL + " "))
                                {
                                    File.AppendAllText(uniqPath, lineOfInput + Environment.NewLine);
                                    callAdd++;
                                }
                            }
                            Console.WriteLine("ADD LINES: " + callAdd);
                        }
                    }
                }
                else
                {
                    Console.WriteLine("SKIP LINE");
                }
                Console.WriteLine();
            }
            deleteDoubles(uniqPath);
            Console.WriteLine("FOUND UNIQ CALLS: " + UNIQ_CALLS);

            Console.WriteLine("ALL DONE. Press Any Key");
            Console.ReadKey();
        }

        public static void deleteDoubles(string filePath)
        {
            var lines = File.ReadAllLines(filePath);
            File.WriteAllLines(filePath, lines.Distinct().ToArray());
        }

        static string[] cleaning(string[] arr)
        {
            var list = new List<string>();
            foreach (var item in arr)
            {
                // Keeps words of four or more characters that contain neither '-' nor '!'.
                if (!(item.Length >= 4 && !item.Contains("-")) || item.Contains("!")) continue;
                list.Add(item);
            }
            return list.ToArray();
        }

        static string getPath(string file)
        {
            // No separator is inserted between the base directory and the file name.
            return String.Format("{0}{1}", AppDomain.CurrentDomain.BaseDirectory, file);
        }
    }
}
