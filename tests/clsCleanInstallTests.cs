/*
 * Runs three parts of clsCleanInstall against the real process list, file system and registry.
 * KillTasks must end a running qbw32.exe and leave the service user's name in taskkill.bat.
 * Cleaninstall must rename only the chosen year's folder. GetSetupVersion followed by
 * SetAutoProdProPrem or SetAutoEnt must turn the highest version key into a year. Each test sets
 * ProdYear (and Product where it is used) before the call, as frmMain does.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace QBInstallTool
{
    //Needs stubs/ first on PATH for cmd.exe and taskkill.exe (see README)
    public class clsCleanInstallTests
    {
        /// <summary>
        /// The "2019" and "19.0" forms of the same year expect the same user, so KillTasks is held
        /// to treating both forms alike.
        /// </summary>
        [Theory]
        [InlineData("2019", "QBDataServiceUser29")]
        [InlineData("19.0", "QBDataServiceUser29")]
        [InlineData("9", "QBDataServiceUser19")]
        public void KillTasksEndsTheProcessesAndNamesTheServiceUser(string prodYear, string serviceUser)
        {
            string program = Path.Combine(Path.GetTempPath(), "qbw32.exe");
            // A copy of sleep named qbw32.exe gives KillTasks a process to end that otherwise runs
            // for 60 seconds.
            File.Copy("/bin/sleep", program, true);
            Process qb = Process.Start(program, "60");
            try
            {
                //Process.Start can return before the new process bears its name
                while (File.ReadAllText("/proc/" + qb.Id + "/comm").Trim() != "qbw32.exe")
                {
                    System.Threading.Thread.Sleep(10);
                }
                clsCleanInstall cleanInstall = new clsCleanInstall();
                cleanInstall.ProdYear = prodYear;

                cleanInstall.KillTasks();

                // WaitForExit returns false if the process still runs after 5 seconds, which fails
                // the case.
                Assert.True(qb.WaitForExit(5000));
                Assert.Contains(serviceUser, File.ReadAllText(Path.Combine(Path.GetTempPath(), "taskkill.bat")));
            }
            finally
            {
                //A process left running would keep the next case from copying over its file
                if (!qb.HasExited)
                {
                    qb.Kill();
                    qb.WaitForExit();
                }
            }
        }

        [Fact]
        public void CleaninstallRenamesOnlyTheChosenYearsFolders()
        {
            string work = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // On Linux this drive-letter path is not rooted, so it is one relative folder name
            // that resolves under work once the current directory changes.
            string folder = @"C:\Program Files\Intuit\QuickBooks 2019";
            string otherYear = @"C:\Program Files\Intuit\QuickBooks 2018";
            Directory.CreateDirectory(Path.Combine(work, folder));
            Directory.CreateDirectory(Path.Combine(work, otherYear));
            string before = Environment.CurrentDirectory;
            Environment.CurrentDirectory = work;
            try
            {
                clsCleanInstall cleanInstall = new clsCleanInstall();
                cleanInstall.Product = "";
                cleanInstall.ProdYear = "2019";

                cleanInstall.Cleaninstall();

                Assert.False(Directory.Exists(folder));
                // Exactly one renamed folder, the old name plus an underscore suffix, must be
                // left.
                Assert.Single(Directory.GetDirectories(work, folder + "_*"));
                Assert.True(Directory.Exists(otherYear));
            }
            finally
            {
                Environment.CurrentDirectory = before;
                Directory.Delete(work, true);
            }
        }

        [Fact]
        public void GetSetupVersionGivesTheHighestInstalledVersionsYear()
        {
            // The false argument skips the error when the key is already missing.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Intuit\QuickBooks", false);
            clsCleanInstall cleanInstall = new clsCleanInstall();
            cleanInstall.ProdYear = "2019";

            //No such key: ProdYear stays as it was
            cleanInstall.GetSetupVersion();
            cleanInstall.SetAutoProdProPrem();
            Assert.Equal("2019", cleanInstall.ProdYear);

            // With 26.0 and 28.0 present, 28.0 is the highest, which should give "2018" and
            // "18.0".
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Intuit\QuickBooks\26.0").Close();
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Intuit\QuickBooks\28.0").Close();
            try
            {
                cleanInstall.GetSetupVersion();
                cleanInstall.SetAutoProdProPrem();
                Assert.Equal("2018", cleanInstall.ProdYear);
                // No second GetSetupVersion call is made, so the detected version must persist
                // between the two SetAuto calls.
                cleanInstall.SetAutoEnt();
                Assert.Equal("18.0", cleanInstall.ProdYear);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Intuit\QuickBooks");
            }
        }
    }
}
