namespace AnPregeoMngr
{
    using System.Data.SQLite;
    using System.IO;

    /// <summary>
    /// One row of the arch2 table, as the archive grid binds it.
    /// </summary>
    public class TableArch2
    {
        public int IDLibretto { get; set; }
        public int Anno { get; set; }
        public string Protocollo { get; set; }
        public string Stato { get; set; }
        public string Diagnostici { get; set; }
        public string dat { get; set; }
        public string agg { get; set; }

        /// <summary>
        /// Creates an empty archive at csPathFile from arch2.sql, shipped beside this assembly.
        /// </summary>
        public static void CreateArchive(string csPathFile)
        {
            string csSchema = File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(TableArch2).Assembly.Location), "arch2.sql"));
            using (SQLiteConnection cConn = new SQLiteConnection("Data Source=" + csPathFile))
            {
                cConn.Open();
                using (SQLiteCommand cCommand = new SQLiteCommand(csSchema, cConn))
                {
                    cCommand.ExecuteNonQuery();
                }
            }
        }
    }
}
