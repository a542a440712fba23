/*
 * Runs CheckGF3.exe under mono as a child process in a fresh temporary working folder, with
 * MONO_REGISTRY_PATH pointing at a reg folder inside it, and checks whether the program keeps
 * running or exits depending on which uninstaller, install folder and uninstall key the test has
 * created. MakeUninstaller has to run before StartCheckGF3 so that the fake Setup.exe and its
 * execute bit are in place when the program starts. The fake Setup.exe writes its arguments to a
 * file named started in its working directory, which the first test reads back from the working
 * folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace GameFirst.Tests
{
    // CheckGF3.exe started under Mono in a working folder of the test's: the Windows paths are plain
    // names there, and MONO_REGISTRY_PATH points Registry.LocalMachine at a folder of the test's.
    public class CheckGF3Tests : IDisposable
    {
        /// <summary>
        /// Used in two ways: as a single folder name under the working folder, and, through
        /// RootUninstaller, as an absolute path at the file system root.
        /// </summary>
        private const string Uninstaller = "C:\\Program Files (x86)\\InstallShield Installation Information\\{0C6E32E1-31D9-49F1-B67F-2941994002D5}";
        private const string InstallFolder = "C:\\Program Files (x86)\\BRIVERIA\\ROG Game First III";
        /// <summary>
        /// Each test gets its own class instance, so each test gets its own folder, and runs cannot
        /// see one another's files.
        /// </summary>
        private readonly string work = Path.Combine(Path.GetTempPath(), "checkgf3-" + Guid.NewGuid().ToString("N"));

        public CheckGF3Tests()
        {
            // On Unix the backslashes are ordinary characters, so this creates one folder whose
            // name is the whole Windows path.
            Directory.CreateDirectory(Path.Combine(work, "C:\\Program Files (x86)"));
        }

        public void Dispose()
        {
            Directory.Delete(work, true);
            // The check is needed because only the tests that call MakeUninstaller create the root
            // folder, and ReturnsAtOnceWithoutTheUninstaller does not.
            if (Directory.Exists(RootUninstaller))
            {
                // Deletes the whole /Program Files (x86) tree, not just the uninstaller folder,
                // because MakeUninstaller created every level of it.
                Directory.Delete("/Program Files (x86)", true);
            }
        }

        private string RootUninstaller
        {
            // Substring(2) drops the drive letter and colon. The remaining backslashes become
            // slashes, which gives /Program Files (x86)/InstallShield Installation Information/
            // followed by the bracketed key name.
            get { return Uninstaller.Substring(2).Replace('\\', '/'); }
        }

        private string UninstallKey
        {
            // This path must stay under the reg folder that StartCheckGF3 passes in
            // MONO_REGISTRY_PATH, with every level in lower case, or the program won't find the
            // key.
            get { return Path.Combine(work, "reg/LocalMachine/software/wow6432node/microsoft/windows/currentversion/uninstall/{0c6e32e1-31d9-49f1-b67f-2941994002d5}"); }
        }

        private Process StartCheckGF3()
        {
            // The path is quoted because the test output folder may contain spaces.
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CheckGF3.exe") + "\"");
            start.WorkingDirectory = work;
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(work, "reg");
            return Process.Start(start);
        }

        private void MakeUninstaller()
        {
            // Through the shell, Mono runs C:\<path> as /<path> (the test runs as root, as CI does)
            Directory.CreateDirectory(Path.Combine(work, Uninstaller));
            Directory.CreateDirectory(RootUninstaller);
            // The script's output path is relative, so the file lands in the working directory
            // that the program gives the uninstaller.
            File.WriteAllText(Path.Combine(RootUninstaller, "Setup.exe"), "#!/bin/sh\necho \"$@\" > started\n");
            // The test waits for chmod to finish so that the script is executable before CheckGF3
            // is started.
            Process.Start("chmod", "+x \"" + Path.Combine(RootUninstaller, "Setup.exe") + "\"").WaitForExit();
        }

        [Fact]
        public void StartsTheUninstallerThroughTheShellAndReturnsOnceTheInstallFolderIsGone()
        {
            MakeUninstaller();
            Directory.CreateDirectory(Path.Combine(work, InstallFolder));

            using (Process checkgf3 = StartCheckGF3())
            {
                // After 4 seconds the program must still be running, because it waits for the
                // install folder to go. By then the script must have run with the argument
                // silentuninstall.
                Assert.False(checkgf3.WaitForExit(4000));
                Assert.Equal("silentuninstall", File.ReadAllText(Path.Combine(work, "started")).Trim());

                // Removing the install folder is what lets the program finish, and it gets up to
                // 20 seconds to notice.
                Directory.Delete(Path.Combine(work, InstallFolder));
                Assert.True(checkgf3.WaitForExit(20000));
            }
        }

        [Fact]
        public void KeepsWaitingWhileTheUninstallKeyIsThere()
        {
            // Mono's registry keeps a key it has opened, so the key is not removed under the running program
            MakeUninstaller();
            Directory.CreateDirectory(UninstallKey);
            // The value file uses the layout of Mono's registry files and gives the key a
            // DisplayName.
            File.WriteAllText(Path.Combine(UninstallKey, "values.xml"), "<values>\n<value name=\"DisplayName\"\ntype=\"string\">ROG GameFirst III</value>\n</values>");

            using (Process checkgf3 = StartCheckGF3())
            {
                // The program must still be running after 15 seconds. It won't exit on its own, so
                // the test kills it.
                Assert.False(checkgf3.WaitForExit(15000));
                checkgf3.Kill();
            }
        }

        [Fact]
        public void ReturnsAtOnceWithoutTheUninstaller()
        {
            // The key is present, but there is no uninstaller folder, so the program must exit
            // within 5 seconds.
            Directory.CreateDirectory(UninstallKey);

            using (Process checkgf3 = StartCheckGF3())
            {
                Assert.True(checkgf3.WaitForExit(5000));
            }
        }
    }
}
