/*
 * Checks that clicking a header of the lobby's games list sorts the rows by that column's text,
 * and that a second click on the same column reverses the order.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BombTheBoats.Tests
{
    [Collection("game")]
    public class ListSortTests
    {
        [Fact]
        public void ColumnClickSortsByThatColumnAndASecondClickReverses()
        {
            using (var form = new Form_ListActiveGames())
            {
                form.Show();
                var list = Reach.Get<ListView>(form, "LV_PlayerGames");
                // Rows the form loaded on show are cleared, so only the three rows added here are
                // sorted.
                list.Items.Clear();
                list.Items.Add(new ListViewItem(new[] { "bob", "Requested", "carl", "ResponseNeeded", "14", "10" }));
                list.Items.Add(new ListViewItem(new[] { "amy", "Played", "dan", "ResponseNeeded", "12", "9" }));
                list.Items.Add(new ListViewItem(new[] { "cat", "ResponseNeeded", "abe", "Played", "10", "7" }));

                // Index 2 is the third subitem; ascending text order is expected first, then
                // descending.
                Reach.Call(form, "LV_PlayerGames_ColumnClick", list, new ColumnClickEventArgs(2));
                Assert.Equal(new[] { "abe", "carl", "dan" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));

                Reach.Call(form, "LV_PlayerGames_ColumnClick", list, new ColumnClickEventArgs(2));
                Assert.Equal(new[] { "dan", "carl", "abe" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));
            }
        }
    }
}
