/*
 * Checks the form just after it is shown: visible, with an icon, the default tree style and the
 * link text. Also checks that the tree preview label follows each chosen style for today's date.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace PhotosTool.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_ShowsFormWithDefaultTreeStyleAndSiteLink()
        {
            FormHost.Run(host =>
            {
                Assert.True(host.Form.Visible);
                Assert.NotNull(host.Form.Icon);
                Assert.Equal("年-月-日期", host.Find<ComboBox>("cbTreeType").Text);
                Assert.StartsWith("改进建议", host.Find<LinkLabel>("llblSite").Text);
            });
        }

        [Fact]
        public void TreeStyle_PreviewShowsTodayInChosenLayout()
        {
            DateTime now = DateTime.Now;
            // Date parts come from DateTime.Now without padding, so month 7 prints as 7, unlike
            // the padded folders the sort writes. Levels are joined with \n and indented with
            // full-width spaces.
            string[] expected =
            {
                now.Year + "\n　└" + now.Year + "_" + now.Month + "_" + now.Day,
                now.Year + "\n　└" + now.Month + "\n　　└" + now.Year + "_" + now.Month + "_" + now.Day,
                now.Year + "\n　└" + now.Month + "\n　　└" + now.Day,
            };
            FormHost.Run(host =>
            {
                ComboBox style = host.Find<ComboBox>("cbTreeType");
                Label preview = host.Find<Label>("lblTreeShow");
                // Before any selection is made, the preview already shows style 1, the default.
                Assert.Equal(expected[1], preview.Text);
                for (int i = 0; i < expected.Length; i++)
                {
                    style.SelectedIndex = i;
                    Assert.Equal(expected[i], preview.Text);
                }
            });
        }
    }
}
