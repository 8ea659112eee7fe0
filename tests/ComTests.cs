/*
 * Tests Com over two linked pseudo-terminals, COM1 and device, driving the device end as a file;
 * each test starts a fresh Com after a pause for the links, and Dispose stops it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Client
{
    public class ComTests : IDisposable
    {
        private Process socat = Process.Start("socat", "pty,link=COM1 pty,rawer,link=device");
        private TextBox textBox = new TextBox();
        private Com com;
        public ComTests()
        {
            Thread.Sleep(500);
            com = new Com(textBox);
            com.Start();
        }

        public void Dispose()
        {
            com.Stop();
            socat.Kill();
        }

        [Fact]
        public void ShowsEachLine()
        {
            // The trailing "thr" has no newline yet, so the box shows the last complete line until
            // the next chunk finishes it.
            Receive("one\ntwo\nthr");
            Assert.Equal("two", textBox.Text);
            Receive("ee\n");
            Assert.Equal("three", textBox.Text);
        }

        [Fact]
        public void SendsUntilStopped()
        {
            var sent = new byte[3];
            com.SendData(new byte[] { 65, 66 });
            // Read returns how many bytes it actually read, so only those are decoded, not the
            // unused third slot.
            Assert.Equal("AB", Encoding.ASCII.GetString(sent, 0, File.OpenRead("device").Read(sent, 0, 3)));
            com.Stop();
            Assert.Throws<InvalidOperationException>(() => com.SendData(sent));
        }

        // Mono never raises DataReceived.
        private void Receive(string text)
        {
            File.WriteAllText("device", text);
            Thread.Sleep(99);
            // Both handler arguments are passed as null.
            typeof(Com).GetMethod("received", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(com, new object[2]);
        }
    }
}
