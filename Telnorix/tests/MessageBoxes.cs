using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Telnorix.Tests
{
    /// <summary>
    /// Closes the message boxes that the code under test shows on this thread and keeps their captions,
    /// so that nothing waits for a click.
    /// </summary>
    static class MessageBoxes
    {
        public static List<string> Answered(Action run)
        {
            List<string> shown = new List<string>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                    {
                        shown.Add(box.Text);
                        box.Close();
                    }
                };
                timer.Start();
                run();
            }
            return shown;
        }
    }
}
