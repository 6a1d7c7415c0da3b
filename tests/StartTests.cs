/*
 * Checks the main window at start-up: its title for a new form, the order of the top-level menus,
 * the Help entries, and the preview submenu under Actions, which lists browsers read from the
 * machine registry. The second test deletes the registry's start-menu browser list, builds the
 * window, and then writes the one browser entry back in a finally block so that later tests find
 * it again.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace FormBuilder.Tests
{
    public class StartTests
    {
        [Fact]
        public void mainWindowStartsWithNewFormMenusAndRegistryBrowser()
        {
            TestSupport.freshUserDir();
            TestSupport.sta(() =>
            {
                FormMain form = new FormMain();
                Assert.Equal("MeldeRen Web Form Builder - new form", form.Text);
                MenuStrip menu = form.MainMenuStrip;
                // The index casts below depend on this order: Actions is index 2 and Help is index
                // 5.
                Assert.Equal(new[] { "&File", "&Edit", "&Actions", "&View", "&Tools", "&Help" },
                             menu.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
                ToolStripMenuItem help = (ToolStripMenuItem)menu.Items[5];
                Assert.Equal("Web Form Builder Help", help.DropDownItems[0].Text);
                // Index 1 of the Help menu is skipped and not checked.
                Assert.Equal("About Web Form Builder", help.DropDownItems[2].Text);
                // The fourth entry (index 3) under Actions is the preview submenu, whose items are
                // the names of registered browsers.
                ToolStripMenuItem preview = (ToolStripMenuItem)((ToolStripMenuItem)menu.Items[2]).DropDownItems[3];
                Assert.Contains("Chromium", preview.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                form.Close();
                form.Dispose();
            });
        }

        [Fact]
        public void mainWindowStartsWithNoBrowsersWhenTheRegistryListsNone()
        {
            const string key = @"HKEY_LOCAL_MACHINE\SOFTWARE\Clients\StartMenuInternet\Chromium";
            // The command is read before the tree is deleted because the deletion removes it. The
            // third argument makes the read return null when the value is missing.
            string chromium = (string)Registry.GetValue(key + @"\shell\open\command", "", null);
            // Deleting the whole StartMenuInternet tree leaves no registered browser at all, not
            // only the one checked below.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Clients\StartMenuInternet");
            try
            {
                TestSupport.freshUserDir();
                TestSupport.sta(() =>
                {
                    FormMain form = new FormMain();
                    ToolStripMenuItem preview = (ToolStripMenuItem)((ToolStripMenuItem)form.MainMenuStrip.Items[2]).DropDownItems[3];
                    Assert.DoesNotContain("Chromium", preview.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                    form.Close();
                });
            }
            finally
            {
                // The default value, the open command and the icon are written back from the saved
                // command even when an assertion failed.
                Registry.SetValue(key, "", "Chromium");
                Registry.SetValue(key + @"\shell\open\command", "", chromium);
                Registry.SetValue(key + @"\DefaultIcon", "", chromium);
            }
        }
    }
}
