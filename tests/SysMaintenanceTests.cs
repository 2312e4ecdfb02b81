/*
 * Drives the system maintenance pages through a logged-in Site session and checks both the
 * returned HTML and, through Db, the rows the pages wrote.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace FabricErp.Tests
{
    public class SysMaintenanceTests
    {
        [Fact]
        public void DropDownValueIsAddedFilteredAndEdited()
        {
            // A fresh random name per run keeps this test's rows apart from earlier runs and from
            // other tests.
            string name = "f" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site site = new Site();
            site.Login("admin", "admin");
            site.Get("Module/SysMaintenance/DropDownFiled.aspx");
            site.Post(new Dictionary<string, string> { { "txtBDD_DropFiledName", name }, { "txtBDD_DropFiledValue", "红" }, { "txtBDD_IsOrder", "1" } }, "btnAdd");
            // Filtering by a different name must hide the new row; the next filter, by the exact
            // name, must show it with its value.
            site.Post(new Dictionary<string, string> { { "txtBDD_DropFiledName", "other" + name } }, "btnSelect");
            Assert.DoesNotContain("<td>" + name + "</td>", site.Html);
            site.Post(new Dictionary<string, string> { { "txtBDD_DropFiledName", name } }, "btnSelect");
            Assert.Contains("<td>红</td>", site.Html);

            // The edit link is read from the rendered list, where the ampersand is HTML-encoded as
            // &amp;.
            string id = Regex.Match(site.Html, "OPPO=edit&amp;BDD_DropFiledID=(\\d+)").Groups[1].Value;
            site.Get("Module/SysMaintenance/DropDownFiled.aspx?OPPO=edit&BDD_DropFiledID=" + id);
            Assert.Contains("value=\"红\"", site.Html);
            // The same btnAdd button saves the edit, so the count check below proves the row was
            // updated in place, not added again.
            site.Post(new Dictionary<string, string> { { "txtBDD_DropFiledValue", "蓝" } }, "btnAdd");
            Assert.Equal("蓝", Db.Scalar("select BDD_DropFiledValue from B_DropDownFiled where BDD_DropFiledID=@id", "@id", id));
            Assert.Equal(1L, Convert.ToInt64(Db.Scalar("select count(*) from B_DropDownFiled where BDD_DropFiledName=@n", "@n", name)));
        }

        [Fact]
        public void SortOrderThatIsNotANumberIsRefused()
        {
            string name = "f" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Site site = new Site();
            site.Login("admin", "admin");
            site.Get("Module/SysMaintenance/DropDownFiled.aspx");
            // A sort order that is not a number must raise the alert and write no row.
            site.Post(new Dictionary<string, string> { { "txtBDD_DropFiledName", name }, { "txtBDD_DropFiledValue", "红" }, { "txtBDD_IsOrder", "第一" } }, "btnAdd");
            Assert.Contains("alert('请输入排序')", site.Html);
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("select count(*) from B_DropDownFiled where BDD_DropFiledName=@n", "@n", name)));
        }

        [Fact]
        public void BackupPageSaysThisEditionHasNoBackup()
        {
            Site site = new Site();
            site.Login("admin", "admin");
            site.Get("Module/SysMaintenance/SystemBackup.aspx");
            // The page must answer with this text at its very start and declare utf-8 in its
            // Content-Type.
            Assert.StartsWith("免费版无此功能", site.Html);
            Assert.Equal("utf-8", site.Charset);
        }

        [Fact]
        public void StatePageShowsHowLongTheServerHasRun()
        {
            Site site = new Site();
            site.Login("admin", "admin");
            site.Get("Module/SysMaintenance/SystemState.aspx");
            // Uptime is shown as days, hours, minutes and seconds, each a number followed by its
            // unit.
            Assert.Matches("\\d+天\\d+小时\\d+分钟\\d+秒", site.Html);
        }
    }
}
