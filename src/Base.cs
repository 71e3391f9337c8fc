/*
 * Decides whether an update file holds tool content, OBD content or neither by counting text lines
 * on each side of a separator line. chkContent opens, reads and closes the file itself, and
 * reports a failed open through msg rather than an exception.
 */
namespace UpdatePlatform
{
    using System;
    using System.IO;

    internal class Base
    {
        public Base() { }
        public enum FwContent
        {
            NONE = 0,
            TOOL = 1,
            OBD = 2,
            BOTH = 3
        }

        /// <summary>
        /// Lines before the first separator count as tool lines, later ones as OBD lines, and
        /// separator lines are never counted. Example: 1200 tool and 300 OBD lines gives TOOL,
        /// since 300 &lt; 480, while fewer than 1000 tool lines gives NONE.
        /// </summary>
        public Base.FwContent chkContent(string filename, out string msg)
        {
            bool beginUpdate = true;
            uint toolFwCnt = 0;
            uint obdCnt = 0;

            string sLine = ""; // current line
            string separator = "0E0000000000000000000000000000000000000000000000000000000000000000000000";
            StreamReader ts = null;

            msg = "";

            try
            { ts = File.OpenText(filename); }
            catch
            {
                msg = "File open error. Please download an update file from the website and try again.";
                return Base.FwContent.NONE;
            }


            toolFwCnt = 0;
            obdCnt = 0;
            while ((sLine = ts.ReadLine()) != null)
            {
                // Index 0 means the line starts with the separator.
                if (sLine.IndexOf(separator) == 0)
                {
                    beginUpdate = false;
                    continue;
                }
                else if (beginUpdate)
                {
                    toolFwCnt++;
                }
                else
                    obdCnt++;
            }
            ts.Close();

            if (toolFwCnt < 1000)
            {
                msg = "File content error.\r\nPlease download an update file from the website and try again.";
                return Base.FwContent.NONE;
            }
            else if (obdCnt < 480)
            {
                msg = "The update file does not contain OBD update content.\r\nIt can not update an OBD module!";
                return Base.FwContent.TOOL;
            }
            return Base.FwContent.BOTH;
        }
    }
}
