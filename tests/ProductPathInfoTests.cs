/*
 * These tests check that `ProductPathInfo` takes its product fields from the running process's
 * main-module version resource and builds its registry path and common application-data path from
 * them. They also check its `MessageBox` overloads through `ShowAndClose`. That helper starts a
 * WinForms timer, opens the box, and on a tick inspects and cancels the first modal form it finds.
 */
using System.Diagnostics;
using System.Windows.Forms;
using Xunit;
using Info = ProductPathInfo.ProductPathInfo;

public class ProductPathInfoTests
{
    [Fact]
    public void ProductFieldsComeFromTheMainModuleVersionResource()
    {
        var version = Process.GetCurrentProcess().MainModule.FileVersionInfo;
        Assert.Equal(version.ProductName, Info.ProductName);
        Assert.Equal(version.ProductVersion, Info.ProductVersion);
        Assert.Equal(version.LegalCopyright, Info.ProductCopyright);
        Assert.Equal(version.CompanyName, Info.CompanyName);
        Assert.Equal(@"Software\" + version.CompanyName + @"\" + version.ProductName, Info.RegisterPath);
        Assert.EndsWith(@"\" + version.CompanyName + @"\" + version.ProductName, Info.ApplicationData);
        Assert.StartsWith(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), Info.ApplicationData);
    }

    [Fact]
    public void MessageBoxesAreCaptionedWithTheProductNameAndParentOnlyFormsShowOkWithExclamation()
    {
        using (var owner = new Form())
        {
            owner.Show();
            // A null product name is expected to give an empty caption.
            var caption = Info.ProductName ?? "";
            Assert.Equal(caption + "|OK|icon", ShowAndClose(() => Info.MessageBox(owner, "q")));
            Assert.Equal(caption + "|OK|icon", ShowAndClose(() => Info.MessageBox("q")));
            // The box is cancelled from the timer, so the OK/Cancel overload returns Cancel, and
            // this overload shows no icon.
            Assert.Equal(caption + "|Cancel,OK|", ShowAndClose(() => Assert.Equal(DialogResult.Cancel, Info.MessageBox("q", MessageBoxButtons.OKCancel))));
            Assert.Equal(caption + "|No,Yes|icon", ShowAndClose(() => Info.MessageBox("q", MessageBoxButtons.YesNo, MessageBoxIcon.Question)));
        }
    }

    // Shows a box and, once it is open, reads its caption, buttons and icon, then cancels it.
    private static string ShowAndClose(System.Action show)
    {
        string seen = null;
        // The timer ticks on the test thread while the modal box runs its message loop, which lets
        // it reach the open box.
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (Form form in Application.OpenForms)
            {
                // The non-modal owner form is skipped.
                if (!form.Modal)
                    continue;
                timer.Stop();
                var buttons = new System.Collections.Generic.List<string>();
                foreach (Control control in form.Controls)
                    if (control is Button) buttons.Add(control.Text);
                buttons.Sort();
                // Reads the form's non-public `icon_image` field. If the form type has no such
                // field, `GetField` returns null and the call throws.
                var icon = form.GetType().GetField("icon_image", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                seen = form.Text + "|" + string.Join(",", buttons) + "|" + (icon != null ? "icon" : "");
                // Setting `DialogResult` closes the modal box, so `show` returns.
                form.DialogResult = DialogResult.Cancel;
                return;
            }
        };
        timer.Start();
        show();
        // Stays null if no modal form was seen before `show` returned.
        return seen;
    }
}
