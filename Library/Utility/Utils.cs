using System;
using System.Text;

namespace VTSoft.Utility
{
    public static class Utils
    {
        private static readonly Random random = new Random();

        /// <summary>A string of length random digits (added to URLs so that the browser does not cache them).</summary>
        public static string RandomNum(int length)
        {
            StringBuilder sb = new StringBuilder(length);
            lock (random)
                for (int i = 0; i < length; i++)
                    sb.Append(random.Next(10));
            return sb.ToString();
        }
    }
}
