using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using QuareTix;
using TalveRel;
using Xunit;

namespace Desktop.Tests
{
    public class UiThemeTests
    {
        // The theme whitens only forms whose direct base type is Form, as the suite's forms are.
        class ThemedForm : Form { }

        [Fact]
        public void ThemeStylesTheGridAndButtonsButNotTheFilterBarsOwnButtons()
        {
            using (ThemedForm form = new ThemedForm())
            {
                Panel panel = new Panel { Dock = DockStyle.Fill };
                DataGridView grid = new DataGridView { Dock = DockStyle.Fill };
                grid.Columns.Add("Name", "Name");
                Button save = new Button { Text = "Save" };
                DataGridViewAutoFilter bar = new DataGridViewAutoFilter { Dock = DockStyle.Top };
                panel.Controls.Add(grid);
                form.Controls.Add(panel);
                form.Controls.Add(save);
                form.Controls.Add(bar);
                form.Show();

                ARCOSUITheme.ResetFormControlValues(form);

                Assert.Equal(Color.White, form.BackColor);
                Assert.Equal(Color.White, panel.BackColor);
                Assert.Equal(Color.White, grid.ColumnHeadersDefaultCellStyle.BackColor);
                Assert.Same(ARCOSUITheme._FontSmall, grid.Font);
                Assert.Equal(Color.SteelBlue, save.BackColor);
                Assert.Equal(Color.White, save.ForeColor);
                Assert.Equal(FlatStyle.Flat, save.FlatStyle);
                Button options = (Button)bar.Controls.Find("btnOptions", false).Single();
                Assert.NotEqual(Color.SteelBlue, options.BackColor);
            }
        }

        [Fact]
        public void CaptionsAndGridHeadersAreTranslatedFromTheResourceFile()
        {
            string resx = Path.Combine(Path.GetTempPath(), "h16theme-" + Path.GetRandomFileName() + ".resx");
            using (ResXResourceWriter writer = new ResXResourceWriter(resx))
            {
                writer.AddResource("Name", "Nom");
                writer.AddResource("Save", "Enregistrer");
            }
            try
            {
                using (ThemedForm form = new ThemedForm())
                {
                    DataGridView grid = new DataGridView();
                    grid.Columns.Add("Name", "Name");
                    grid.Columns.Add("City", "City");
                    Button save = new Button { Text = "Save " };
                    form.Controls.Add(grid);
                    form.Controls.Add(save);
                    ARCOSUITheme._ResxFile = resx;
                    ARCOSUITheme.resxSet = null;

                    ARCOSUITheme.CultureWiseTextSetting(form);

                    Assert.Equal(new[] { "Nom", "City" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                    Assert.Equal("Enregistrer", save.Text);
                    Assert.Equal("Record Count", ARCOSUITheme.GetString("Record Count"));
                }
            }
            finally
            {
                ARCOSUITheme._ResxFile = null;
                ARCOSUITheme.resxSet = null;
                File.Delete(resx);
            }
        }
    }
}
