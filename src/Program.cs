/*
 * Shows a read-only text box in a window, sends each typed character through Com as one byte, and
 * stops Com once the window closes.
 */
using System;
using System.Windows.Forms;

namespace Client
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            var textBox = new TextBox { ReadOnly = true };
            var com = new Com(textBox);
            textBox.KeyPress += (sender, e) => com.SendData(new[] { (byte) e.KeyChar });
            com.Start();
            Application.Run(new Form { Text = "Client", Controls = { textBox } });
            com.Stop();
        }
    }
}
