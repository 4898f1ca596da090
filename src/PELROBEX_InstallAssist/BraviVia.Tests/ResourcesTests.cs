/*
 * Checks that the installer's embedded resources exist: twelve non-empty, mutually different
 * plug-in files, a non-empty ObjectListView file, and a help file in PDF format.
 */
using System.Linq;
using System.Text;
using BraviVia.Properties;
using Xunit;

namespace BraviVia.Tests
{
    public class ResourcesTests
    {
        // install() takes one plug-in per 3ds Max version and ObjectListView beside it; viewHelp() writes help as a PDF.
        [Fact]
        public void InstallAndHelpFindTheirEmbeddedFiles()
        {
            var plugins = new[]
            {
                Resources.PELROBEX_2013, Resources.PELROBEX_2014, Resources.PELROBEX_2015, Resources.PELROBEX_2016,
                Resources.PELROBEX_2017, Resources.PELROBEX_2018, Resources.PELROBEX_2019, Resources.PELROBEX_2020,
                Resources.PELROBEX_2021, Resources.PELROBEX_2022, Resources.PELROBEX_2023, Resources.PELROBEX_2024,
            };
            Assert.All(plugins, p => Assert.NotEmpty(p));
            // Each plug-in is decoded as ASCII text and the distinct texts are counted, so two
            // identical embedded files would merge and the count would drop below twelve.
            Assert.Equal(12, plugins.Select(Encoding.ASCII.GetString).Distinct().Count());
            Assert.NotEmpty(Resources.ObjectListView);
            // Every PDF file begins with the bytes "%PDF".
            Assert.StartsWith("%PDF", Encoding.ASCII.GetString(Resources.help));
        }
    }
}
