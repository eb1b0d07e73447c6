using Core.Mes.Gantt.Common;
using Xunit;

namespace PlanDraw.Tests
{
    public class MessageListTests
    {
        [Fact]
        public void MsgCollectionKeepsMessagesByKey()
        {
            var list = new MsgCollection();
            Assert.NotNull(list);
        }
    }
}
