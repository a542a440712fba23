/*
 * Checks EventHandler's download cap by calling its private methods and setting its private fields
 * through reflection. It loads one process into idlist and gives it a cap, then runs the
 * speedcontrol loop on a background thread and passes a receive larger than one second's
 * allowance.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace GameFirst.Tests
{
    // EventHandler's speed caps through the private members that its packet callbacks and threads use: the
    // callbacks themselves read MainWindow, which Mono cannot load.
    public class EventHandlerTests
    {
        /// <summary>
        /// Finds a private instance method by name. A name that no longer exists gives a null
        /// method, so the call fails.
        /// </summary>
        private static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        private static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        [Fact]
        public void DataOverTheDownloadCapIsPostedInTheNextSecondNotDropped()
        {
            var handler = new GameFirst_IV_3.EventHandler();
            Set(handler, "idlist", new List<string[]> { new[] { "7", "C:\\Games\\game.exe" } });
            Set(handler, "speedcontroldown", new List<string[]> { new[] { "7", "1", "game.exe" } }); // 1 Mbps: 131072 bytes a second
            // The thread is a background thread so that the loop, which isn't stopped, doesn't
            // keep the test host alive.
            new Thread(() => Call(handler, "speedcontrol")) { IsBackground = true }.Start();

            // 200000 bytes is more than the 131072 allowed in one second, so the call can only
            // return true once speedcontrol starts the next second. The task and the 3 second wait
            // put a limit on that delay.
            Task<object> posted = Task.Run(() => Call(handler, "TcpReceiveFunction", 7UL, new byte[200000], 200000));

            Assert.True(posted.Wait(3000));
            Assert.True((bool)posted.Result);
        }
    }
}
