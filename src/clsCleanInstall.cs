using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System;

namespace QBInstallTool
{
    class clsCleanInstall
    {
        public string Product = "";
        public string ProdYear = "";
        /// <summary>
        /// Major version 6 and above take the Vista-style paths in Cleaninstall; below 6 takes the
        /// Documents and Settings paths.
        /// </summary>
        int osMajor = System.Environment.OSVersion.Version.Major;
        /// <summary>
        /// Cleaninstall builds profile paths from this logged-on user.
        /// </summary>
        string user = System.Environment.UserName;
        private string setupVersion = "";
        private string setupVersionEnt = "";
        string rename = DateTime.Now.ToString("_MM.dd.hh.mm");
        string folder1 = "";
        string folder2 = "";
        string folder3 = "";
        string folder4 = "";
        string renamefolder1 = "";
        string renamefolder2 = "";
        string renamefolder3 = "";
        string renamefolder4 = "";

        //Get Setup Version (highest installed version, e.g. "29.0" gives "29")
        public void GetSetupVersion()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Intuit\QuickBooks");
            //Leave both versions as they are when nothing is installed
            if (key != null)
            {
                //Versions are two digits and a point ("17.0" to "29.0"), so they sort as text
                string[] versions = key.GetSubKeyNames();
                Array.Sort(versions);
                if (versions.Length > 0)
                {
                    setupVersion = versions[versions.Length - 1].Substring(0, 2);
                    setupVersionEnt = setupVersion;
                }
                key.Close();
            }
        }
        //Set Auto Prod (Pro and Premier)
        public void SetAutoProdProPrem()
        {
            //Check for version 2019
            if (setupVersion == "29")
            {
                ProdYear = "2019";
            }
            //Check for version 2018
            if (setupVersion == "28")
            {
                ProdYear = "2018";
            }
            //Check for version 2017
            if (setupVersion == "27")
            {
                ProdYear = "2017";
            }
            //Check for version 2016
            if (setupVersion == "26")
            {
                ProdYear = "2016";
            }
            //Check for version 2015
            if (setupVersion == "25")
            {
                ProdYear = "2015";
            }
            //Check for version 2014
            if (setupVersion == "24")
            {
                ProdYear = "2014";
            }
            //Check for version 2013
            if (setupVersion == "23")
            {
                ProdYear = "2013";
            }
            //Check for version 2012
            if (setupVersion == "22")
            {
                ProdYear = "2012";
            }
            //Check for version 2011
            if (setupVersion == "21")
            {
                ProdYear = "2011";
            }
            //Check for version 2010
            if (setupVersion == "20")
            {
                ProdYear = "2010";
            }
            //Check for version 2009
            if (setupVersion == "19")
            {
                ProdYear = "2009";
            }
            //Check for version 2008
            if (setupVersion == "18")
            {
                ProdYear = "2008";
            }
            //Check for version 2007
            if (setupVersion == "17")
            {
                ProdYear = "2007";
            }
        }
        //Set Auto Prod (Ent)
        public void SetAutoEnt()
        {
            //Check for version 2019
            if (setupVersionEnt == "29")
            {
                ProdYear = "19.0";
            }
            //Check for version 2018
            if (setupVersionEnt == "28")
            {
                ProdYear = "18.0";
            }
            //Check for version 2017
            if (setupVersionEnt == "27")
            {
                ProdYear = "17.0";
            }
            //Check for version 2016
            if (setupVersionEnt == "26")
            {
                ProdYear = "16.0";
            }
            //Check for version 2015
            if (setupVersionEnt == "25")
            {
                ProdYear = "15.0";
            }
            //Check for version 2014
            if (setupVersionEnt == "24")
            {
                ProdYear = "14.0";
            }
            //Check for version 2013
            if (setupVersionEnt == "23")
            {
                ProdYear = "13.0";
            }
            //Check for version 2012
            if (setupVersionEnt == "22")
            {
                ProdYear = "12.0";
            }
            //Check for version 2011
            if (setupVersionEnt == "21")
            {
                ProdYear = "11.0";
            }
            //Check for version 2010
            if (setupVersionEnt == "20")
            {
                ProdYear = "10.0";
            }
            //Check for version 2009
            if (setupVersionEnt == "19")
            {
                ProdYear = "9";
            }
            //Check for version 2008
            if (setupVersionEnt == "18")
            {
                ProdYear = "8";
            }
            //Check for version 2007
            if (setupVersionEnt == "17")
            {
                ProdYear = "7";
            }
        }
        public void KillTasks()
        {
            //Calculate active user profile
            string num = "";
            // A dotted ProdYear comes from SetAutoEnt, so its first two characters are the year;
            // otherwise the last two characters are taken, or the whole of the Enterprise values
            // "9", "8" and "7".
            if (ProdYear.Contains("."))
            {
                num = ProdYear.Substring(0, 2);
            }
            else
            {
                num = ProdYear.Substring(Math.Max(0, ProdYear.Length - 2));
            }
            // Adds 10 to the year to form the service account suffix: ProdYear "2019" gives num
            // "19" and value 29, "19.0" gives the same and "9" gives 19; an empty ProdYear makes
            // int.Parse throw before any process is killed.
            int value = int.Parse(num) + 10;
            string serviceUser = "QBDataServiceUser" + value;

            //Auto killtask
            string filename = Path.GetTempPath() + "taskkill.bat";
            // Deletes any leftover batch file so that only this run's commands execute.
            if (File.Exists(filename))
            {
                File.Delete(filename);
            }
            using (StreamWriter writer = new StreamWriter(filename))
            {
                writer.WriteLine("taskkill.exe /IM qbw32.exe /F " + //QB
                   "\r\ntaskkill.exe /IM qbupdate.exe /F " +
                   "\r\ntaskkill.exe /IM QBCFMonitorService.exe /F" + //Services
                   "\r\ntaskkill.exe /IM QBUpdateService.exe /F" +
                   "\r\ntaskkill.exe /IM IntuitUpdateService.exe /F" +
                   "\r\ntaskkill.exe /IM QBDBMgr.exe /F" + //QBDB
                   "\r\ntaskkill.exe /IM QBDBMgrN.exe /F" +
                   "\r\ntaskkill.exe /IM QBSEVNT10R.exe /F" +
                   "\r\ntaskkill.exe /IM QBWebConnector.exe /F" + //QBWC
                   "\r\ntaskkill.exe /IM QuickBooksMessaging.exe /F" + //QBM
                   "\r\ntaskkill.exe /IM QBIDPservice.exe /F" + //QB IDP
                   "\r\ntaskkill.exe /IM IntuitDataProtect.exe /F" +
                   "\r\ntaskkill.exe /IM IntuitSyncManager.exe /F" +
                   "\r\ntaskkill.exe /FI \"imagename eq QBDBMgrN.exe\" /FI \"username eq " + serviceUser + "\" /F"); //QBDBMgrN (for active user only)
                writer.Close();
            }
            // Runs the batch file through cmd without a window and blocks until every taskkill has
            // finished, so the folders are no longer held open when Cleaninstall renames them. The
            // exit code is not checked, so a failed kill still lets the renames go ahead.
            ProcessStartInfo startInfo = new ProcessStartInfo("cmd.exe", "/c " + filename);
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = false;
            Process process = Process.Start(startInfo);
            process.WaitForExit();  // Waits here for the process to exit.
            process.Close();
        }
        //Clean Install
        public void Cleaninstall()
        {
            //OS (Vista and Higher)
            string path1, path2, path3, path4, path5, path6, path7;
            // The two branches never both run, so folder4 stays empty on older systems and shows
            // as a blank line in the message.
            if (osMajor >= 6)
            {
                // Each path is the folder name followed by Product, a space, then ProdYear, so
                // both must be set before this runs.
                path1 = @"C:\ProgramData\Intuit\QuickBooks" + Product + " " + ProdYear;
                path2 = @"C:\Users\" + user + @"\AppData\Local\Intuit\QuickBooks" + Product + " " + ProdYear;
                path3 = @"C:\Program Files\Intuit\QuickBooks" + Product + " " + ProdYear;
                path4 = @"C:\Program Files (x86)\Intuit\QuickBooks" + Product + " " + ProdYear;

                //Check folder 1
                if (Directory.Exists(path1))
                {
                    // The original and renamed paths are stored only when the folder exists, so
                    // the message lists just the folders that were actually moved.
                    folder1 = path1;
                    renamefolder1 = folder1 + rename;
                    // Renaming rather than deleting keeps the old data recoverable. If this Move
                    // throws, for example because a file is still locked, the folders after it are
                    // not processed and the message is never shown.
                    System.IO.Directory.Move(path1, path1 + rename);
                }
                //Check folder 2
                if (Directory.Exists(path2))
                {
                    folder2 = path2;
                    renamefolder2 = folder2 + rename;
                    System.IO.Directory.Move(path2, path2 + rename);
                }
                //Check folder 3
                if (Directory.Exists(path3))
                {
                    folder3 = path3;
                    renamefolder3 = folder3 + rename;
                    System.IO.Directory.Move(path3, path3 + rename);
                }
                //Check folder 4
                if (Directory.Exists(path4))
                {
                    folder4 = path4;
                    renamefolder4 = folder4 + rename;
                    System.IO.Directory.Move(path4, path4 + rename);
                }

            }
            //OS (XP and Lower)
            if (osMajor < 6)
            {
                path5 = @"C:\Documents and Settings\" + user + @"\Local Settings\Application Data\Intuit\QuickBooks" + Product + " " + ProdYear;
                path6 = @"C:\Program Files\Intuit\QuickBooks" + Product + " " + ProdYear;
                path7 = @"C:\Documents and Settings\All Users\Application Data\Intuit\QuickBooks" + Product + " " + ProdYear;

                //For XP only
                //Check folder 1
                if (Directory.Exists(path5))
                {
                    folder1 = path5;
                    renamefolder1 = folder1 + rename;
                    System.IO.Directory.Move(path5, path5 + rename);
                }
                //Check folder 2
                if (Directory.Exists(path6))
                {
                    folder2 = path6;
                    renamefolder2 = folder2 + rename;
                    System.IO.Directory.Move(path6, path6 + rename);
                }
                //Check folder 3
                if (Directory.Exists(path7))
                {
                    folder3 = path7;
                    renamefolder3 = folder3 + rename;
                    System.IO.Directory.Move(path7, path7 + rename);
                }

            }

        }
        /// <summary>
        /// The order matters: the processes must be stopped before their folders can be renamed.
        /// </summary>
        public void RunManualCleanInstall()
        {
            //Kill QB tasks
            KillTasks();
            //Clean Install
            Cleaninstall();
            //Pop up window showing where the folders where found and renamed to
            MessageBox.Show("The following folders have been located: \n" + folder1 + "\n" + folder2 + "\n" + folder3 + "\n" + folder4
                + "\n\nAnd have been renamed to:\n" + renamefolder1 + "\n" + renamefolder2 + "\n" + renamefolder3 + "\n" + renamefolder4
                + "\n\nPlease install your copy of QuickBooks to the default location");
            // Closes the tool once the user has dismissed the message.
            Application.Exit();

        }

    }

}
