/*
 * Holds the converter's settings as static fields shared by the whole process. LoadConfig fills
 * them from the SqlConverter section of an INI file under a given folder, and SaveConfig writes
 * them back through the same clsIni helper. GetInTables turns the configured table names into a
 * quoted list. Because all members share this one static state, LoadConfig should run before the
 * others read or save it.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using log4net;

namespace Converter
{
    public static class datosConversion
    {
         
        public static string SqlAddress;
        public static bool Integrated;
        public static string UserDB;
        public static string PassDB;
        public static string Database;
        public static string SQLitePath;
        public static string PassLite;
        public static string FileZip;
        public static string OnlyThisTables;
        public static bool DirectRun;
        public static string FtpFtp;
        public static string FtpUser;
        public static string FtpPwd;
        public static int FtpPort;


        /// <summary>
        /// pathIni is a base folder and the file is read from its ini subfolder, e.g. C:\App gives
        /// C:\App\ini\SqlConverter.ini.
        /// </summary>
        public static void LoadConfig(string pathIni)
        {
           
            clsIni.path = pathIni + "\\ini\\SqlConverter.ini";

            SqlAddress = clsIni.IniReadValue("SqlConverter", "SqlAddress");
            // bool.Parse throws unless the stored text is True or False in any letter case, so a
            // missing or malformed Integrated entry stops loading here and leaves the later fields
            // unread.
            Integrated = bool.Parse(clsIni.IniReadValue("SqlConverter", "Integrated"));
            UserDB = clsIni.IniReadValue("SqlConverter", "UserDB");
            PassDB = clsIni.IniReadValue("SqlConverter", "PassDB");
            Database = clsIni.IniReadValue("SqlConverter", "Database");
            SQLitePath = clsIni.IniReadValue("SqlConverter", "SQLitePath");
            FileZip = clsIni.IniReadValue("SqlConverter", "FileZip");
            OnlyThisTables = clsIni.IniReadValue("SqlConverter", "OnlyThisTables");
            PassLite = clsIni.IniReadValue("SqlConverter", "PassLite");

            FtpFtp = clsIni.IniReadValue("SqlConverter", "FTPFtp");
            FtpUser = clsIni.IniReadValue("SqlConverter", "FTPUser");
            FtpPwd = clsIni.IniReadValue("SqlConverter", "FtpPwd");
            // If the value is missing or not a number, TryParse sets FtpPort to 0.
            Int32.TryParse(clsIni.IniReadValue("SqlConverter", "FTPPort"), out FtpPort);

            // An empty PassLite is kept as null rather than as an empty string.
            if (PassLite == "")
                PassLite = null;

            // DirectRun is never read from the file, so every load resets it to false.
            DirectRun = false;
        }


        /// <summary>
        /// Sets no path itself, so it writes to whatever clsIni.path was last set, as LoadConfig
        /// does; the boolean and the number are written with ToString.
        /// </summary>
        public static void SaveConfig()
        {
            clsIni.IniWriteValue("SqlConverter", "SqlAddress", SqlAddress);
            clsIni.IniWriteValue("SqlConverter", "Integrated", Integrated.ToString());
            clsIni.IniWriteValue("SqlConverter", "UserDB", UserDB);
            clsIni.IniWriteValue("SqlConverter", "PassDB", PassDB);
            clsIni.IniWriteValue("SqlConverter", "Database", Database);
            clsIni.IniWriteValue("SqlConverter", "SQLitePath", SQLitePath);
            clsIni.IniWriteValue("SqlConverter", "FileZip",FileZip);
            clsIni.IniWriteValue("SqlConverter", "OnlyThisTables",OnlyThisTables);
            clsIni.IniWriteValue("SqlConverter", "PassLite",PassLite);
            clsIni.IniWriteValue("SqlConverter", "FTPFtp",FtpFtp);
            clsIni.IniWriteValue("SqlConverter", "FtpPwd",FtpPwd);
            clsIni.IniWriteValue("SqlConverter", "FTPUser",FtpUser);
            clsIni.IniWriteValue("SqlConverter", "FtpPort", FtpPort.ToString());
        }

        /// <summary>
        /// Builds a comma-separated list of quoted names from OnlyThisTables, doubling any single
        /// quote inside a name, e.g. A,B'C gives 'A','B''C'. Names are not trimmed, so A, B gives
        /// 'A',' B'. An empty setting returns an empty string.
        /// </summary>
        public static string GetInTables()
        {
            string tablas = ""; 

            if (OnlyThisTables != "")
            {
                string[] AllTables = OnlyThisTables.Split(',');
                foreach (string table in AllTables)
                    tablas += "'" + table.Replace("'", "''") + "',";

                // Drops the comma appended after the last name.
                tablas = tablas.Substring(0, tablas.Length - 1);
            }
            return tablas;
        }

    }


}
