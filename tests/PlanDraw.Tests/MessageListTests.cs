/*
 * MsgListHelp puts a ListBox on the given form and keeps its items keyed: adding under a known key
 * replaces that item's text in place, a new key goes to the end, and RemoveMessage drops one key
 * or, with no argument, everything. MsgCollection must keep its index order after a removal.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core.Mes.Gantt.Common;
using Xunit;

namespace PlanDraw.Tests
{
    public class MessageListTests
    {
        [Fact]
        public void MessagesAreAddedUpdatedAndRemovedByKey()
        {
            using (var form = new Form())
            {
                ListBox list = null;
                var help = new MsgListHelp(form, ref list, new Rectangle(0, 300, 400, 60));
                Assert.Contains(list, form.Controls.Cast<Control>());

                help.AddMessage("保存数据错误", "保存数据错误：1");
                help.AddMessage("提示保存", "现在正处于计划编排状态", "请及时保存", "排程提示保存");
                // The same key again updates its item, so the count stays 2 and the first item
                // shows the newer text.
                help.AddMessage("保存数据错误", "保存数据错误：2");
                Assert.Equal(2, list.Items.Count);
                Assert.Equal("保存数据错误：2", ((MessageNode)list.Items[0]).Message);

                help.RemoveMessage("保存数据错误");
                Assert.Single(list.Items);
                Assert.Equal("提示保存", ((MessageNode)list.Items[0]).Key);

                help.AddMessage("保存数据错误", "保存数据错误：3");
                // Added again after its removal, the key goes last.
                Assert.Equal("保存数据错误", ((MessageNode)list.Items[1]).Key);

                help.RemoveMessage();
                Assert.Empty(list.Items);
                help.Dispose();
            }
        }

        [Fact]
        public void RemovedMessageLeavesTheOrderByIndex()
        {
            var msgs = new MsgCollection();
            foreach (string key in new[] { "a", "b", "c" })
                msgs.Add(new MessageNode(key, key));
            // Removing b moves c down to index 1.
            msgs.Remove("b");

            var keys = new System.Collections.Generic.List<string>();
            for (int i = 0; i < msgs.Count; i++)
                keys.Add(msgs[i].Key);
            Assert.Equal(new[] { "a", "c" }, keys);
        }
    }
}
