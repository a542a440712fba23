/*
 * Tests the static list readers in defualtValue and readdata, which read files named
 * database\<name>.log from the current directory. The constructor makes the current directory a
 * new temporary folder and Dispose puts the old one back. Each test writes only the files it
 * needs, so a file that isn't written counts as missing. The expected lists show that each line
 * becomes one entry, with line endings removed and blank lines skipped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using GameFirst_IV_3;
using Xunit;

namespace GameFirst.Tests
{
    // The lists GameFirst IV reads from database\*.log in its working folder. Under Mono the Windows relative
    // paths are plain file names, so each test runs in a temporary working folder of its own.
    public class DatabaseListTests : IDisposable
    {
        /// <summary>
        /// Saved so that Dispose can restore it before deleting the folder, which keeps later code
        /// from running in a directory that no longer exists.
        /// </summary>
        private readonly string previous = Environment.CurrentDirectory;
        private readonly string work = Path.Combine(Path.GetTempPath(), "gf4-" + Guid.NewGuid().ToString("N"));

        public DatabaseListTests()
        {
            Directory.CreateDirectory(work);
            Environment.CurrentDirectory = work;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = previous;
            Directory.Delete(work, true);
        }

        [Fact]
        public void ProfileListsAreReadFromTheirOwnFiles()
        {
            // Mixes \r\n and \n endings and includes an empty line. The result is two entries with
            // no \r left in them.
            File.WriteAllText("database\\game_list.log", "game.exe;1\r\n\nsteam.exe;2\r\n");
            File.WriteAllText("database\\media_list.log", "vlc.exe;3\n");
            // Has no final newline, and the last line is still read.
            File.WriteAllText("database\\sharing_list.log", "uTorrent.exe;5");
            File.WriteAllText("database\\Userqos_list.log", "user.exe;4\r\n");
            File.WriteAllText("database\\auto_list.log", "auto.exe;1\r\n");

            Assert.Equal(new List<string> { "game.exe;1", "steam.exe;2" }, defualtValue.getgamemodeList());
            Assert.Equal(new List<string> { "vlc.exe;3" }, defualtValue.getmediamodeList());
            Assert.Equal(new List<string> { "uTorrent.exe;5" }, defualtValue.getfilemodeList());
            Assert.Equal(new List<string> { "user.exe;4" }, defualtValue.getusemodeList());
            Assert.Equal(new List<string> { "auto.exe;1" }, defualtValue.getautomodeList());
        }

        [Fact]
        public void AMissingProfileFileGivesAnEmptyList()
        {
            // None of the files exist here, so each reader must return an empty list rather than
            // throw an exception.
            Assert.Empty(defualtValue.getgamemodeList());
            Assert.Empty(defualtValue.getmediamodeList());
            Assert.Empty(defualtValue.getfilemodeList());
            Assert.Empty(defualtValue.getusemodeList());
            Assert.Empty(defualtValue.getautomodeList());
        }

        [Fact]
        public void WhitelistSkipsBlankLines()
        {
            // Blank lines appear both in the middle and at the end, and both kinds are dropped.
            File.WriteAllText("database\\white_list.log", "svchost.exe\r\n\r\nsystem\r\n\n");

            Assert.Equal(new List<string> { "svchost.exe", "system" }, readdata.getWhitelist());
        }

        [Fact]
        public void AMissingWhitelistGivesAnEmptyList()
        {
            // Runs on a task with a 5 second limit, so a reader that never returns fails the test
            // instead of hanging the whole run.
            Task<List<string>> read = Task.Run(() => readdata.getWhitelist());

            Assert.True(read.Wait(5000));
            Assert.Empty(read.Result);
        }
    }
}
