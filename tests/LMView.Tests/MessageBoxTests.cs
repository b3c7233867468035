using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LMView.Tests
{
    /// <summary>
    /// The program's message box (MyMessageBox), which every job uses to tell and ask the user.
    /// </summary>
    public class MessageBoxTests
    {
        [Fact]
        public void AnsweredBoxGivesTheButtonAndLeavesTheOtherWindowsUsable()
        {
            global::LMView.LMView owner = refObject.lmView;
            refObject.lmView = null;
            try
            {
                using (Form window = new Form())
                using (Timer timer = new Timer())
                {
                    window.Show();
                    timer.Interval = 100;
                    timer.Tick += (s, e) =>
                    {
                        MyMessageBox box = Application.OpenForms.OfType<MyMessageBox>().FirstOrDefault(f => f.Visible);
                        if (box == null)
                            return;
                        timer.Stop();
                        box.Controls.OfType<Button>().Single(b => b.Text == "No").PerformClick();
                    };
                    timer.Start();

                    DialogResult answer = MyMessageBox.ShowBox("Stop the batch?", "Stop Batch", MyMessageBox.MyMessageButtons.YesNo, MyMessageBox.MyMessageIcon.Question);

                    Assert.Equal(DialogResult.No, answer);
                    // Under Mono a box that is disposed instead of closed leaves the windows disabled.
                    Assert.True(window.Enabled);
                }
            }
            finally
            {
                refObject.lmView = owner;
            }
        }
    }
}
