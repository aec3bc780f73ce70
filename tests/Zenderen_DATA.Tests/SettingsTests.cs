/*
 * Tests the settings dialog by scripting its modal windows from a timer, since ShowDialog blocks
 * the test until the dialog closes. Drive starts the timer and opens a dialog, and while that
 * dialog's message loop runs, each new modal form gets the next step that Choose supplies. Each
 * test keeps the stored font and language and puts them back in finally, because the tests write
 * to the real user settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using Zenderen.Zenderen_DATA;
using Zenderen.Zenderen_DATA.GUI;

namespace Zenderen.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// The font the tests pick; assertions compare its Name and its 14-point size.
        /// </summary>
        static readonly Font serif = new Font(FontFamily.GenericSerif, 14f);

        // Runs open(); each modal dialog that comes up gets the next step, as a user's clicks.
        static void Drive(Action open, params Action<Form>[] steps)
        {
            int next = 0;
            Form last = null;
            // A Windows Forms timer ticks on the UI thread, so its ticks run inside the modal loop
            // of the dialog that open() shows; disposing it once open() returns stops further
            // ticks.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    if (Application.OpenForms.Count == 0) return;
                    Form top = Application.OpenForms[Application.OpenForms.Count - 1];
                    // Because last is tracked, a form gets only one step however many ticks pass
                    // while it stays on top.
                    if (!top.Modal || top == last) return;
                    last = top;
                    // Once the steps are used up, any further modal form is closed so open() can
                    // return.
                    if (next == steps.Length) { top.Close(); return; }
                    Action<Form> step = steps[next++];
                    // BeginInvoke lets the tick handler return before the step runs, so a step
                    // that opens another modal dialog does not block inside the handler.
                    top.BeginInvoke((Action)(() => step(top)));
                };
                timer.Start();
                open();
            }
        }

        // Chooses Russian and the serif font in the font dialog; the last step closes the form.
        static Action<Form>[] Choose(string closeButton)
        {
            return new Action<Form>[] {
                f => {
                    Probe.Get<ComboBox>(f, "comboLanguage").SelectedIndex = 0;
                    Probe.Get<FontDialog>(f, "fontDialog").Font = serif;
                    Probe.Get<Button>(f, "buttonFont").PerformClick();
                },
                f => f.AcceptButton.PerformClick(),
                f => Probe.Get<Button>(f, closeButton).PerformClick() };
        }

        [Fact]
        public void OkChangesMainFontAtOnceAndSavesFontAndLanguage()
        {
            Font font = Settings.Default.appfont;
            string lang = Settings.Default.lang;
            // Starting from English means a saved Russian value can only have been written by the
            // dialog.
            Settings.Default.lang = "en-US";
            try
            {
                using (FormMain main = new FormMain())
                {
                    // OK must change the main form's font right away, checked while the form is
                    // still alive.
                    Drive(() => Probe.Get<ToolStripButton>(main, "buttonSettings").PerformClick(), Choose("buttonOK"));
                    Assert.Equal(serif.Name, main.Font.Name);
                    Assert.Equal(14f, main.Font.SizeInPoints);
                }
                // Read back from the saved user file, as the next start does.
                Settings.Default.Reload();
                Assert.Equal(serif.Name, Settings.Default.appfont.Name);
                Assert.Equal(14f, Settings.Default.appfont.SizeInPoints);
                Assert.Equal("ru-RU", Settings.Default.lang);
            }
            finally
            {
                Settings.Default.appfont = font;
                Settings.Default.lang = lang;
                Settings.Default.Save();
            }
        }

        [Fact]
        public void CancelSavesNothing()
        {
            Font font = Settings.Default.appfont;
            string lang = Settings.Default.lang;
            Settings.Default.lang = "en-US";
            try
            {
                using (FormSettings form = new FormSettings(SystemFonts.DialogFont))
                {
                    DialogResult result = DialogResult.None;
                    Drive(() => result = form.ShowDialog(), Choose("buttonCancel"));
                    Assert.Equal(DialogResult.Cancel, result);
                }
                // Same, not Equal: the stored font must still be the very object read before the
                // dialog ran.
                Assert.Same(font, Settings.Default.appfont);
                Assert.Equal("en-US", Settings.Default.lang);
            }
            finally
            {
                // Cancel saved nothing, so only the in-memory language set above needs undoing.
                Settings.Default.lang = lang;
            }
        }
    }
}
