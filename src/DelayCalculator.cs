using System;
using System.Collections.Generic;
using System.Linq;

namespace Timing
{
    public static class DelayCalculator
    {
        /// <summary>The part numbers the part list offers.</summary>
        public static readonly string[] PartNumbers = { "VFD32032-A", "VFD32032-B", "VFD32032-C" };

        /// <summary>The number the digits in the text make: "COM3" gives 3, "" gives 0.</summary>
        public static int ParseInt(string text)
        {
            string digits = new string(text.Where(char.IsDigit).ToArray());
            return digits == "" ? 0 : int.Parse(digits);
        }

        /// <summary>
        /// Hex digit pairs with one separator character after each: "1B 40" and "1B-40" give
        /// 0x1B, 0x40. An odd last digit is dropped.
        /// </summary>
        public static byte[] HexToBytes(string hex)
        {
            List<byte> bytes = new List<byte>();
            for (int i = 0; i + 1 < hex.Length; i += 3) bytes.Add(Convert.ToByte(hex.Substring(i, 2), 16));
            return bytes.ToArray();
        }

        /// <summary>The milliseconds of a script's "P ms" line.</summary>
        public static int ParseDelay(string line)
        {
            return ParseInt(line);
        }

        /// <summary>The part number itself when it is known, else "".</summary>
        public static string FindPartNumber(string partNumber)
        {
            return PartNumbers.Contains(partNumber) ? partNumber : "";
        }

        /// <summary>The first known part number inside the text, else "".</summary>
        public static string MatchPartNumber(string text)
        {
            return PartNumbers.FirstOrDefault(text.Contains) ?? "";
        }
    }
}
