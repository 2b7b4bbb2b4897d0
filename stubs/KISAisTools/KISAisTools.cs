// KISAisTools stand-in: not the repair tool. The COM tool that repairs a source database file
// can't be had here; this checks that the two files it is given exist, throwing as the tool
// would when one is missing, and repairs nothing.
using System.IO;

namespace KISAisTools
{
    public interface CAisTools
    {
        void RepairDB(string dataSource, string systemDatabase);
    }

    public class CAisToolsClass : CAisTools
    {
        public void RepairDB(string dataSource, string systemDatabase)
        {
            foreach (string file in new string[] { dataSource, systemDatabase })
                if (!File.Exists(file))
                    throw new FileNotFoundException("database file not found", file);
        }
    }
}
